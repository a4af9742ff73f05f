/*
 * Three RECT values followed by a WINDOWPOS, kept in declaration order.
 */
using System;


namespace SYSALIN.Controls.Grid.Util
{
	public struct NCCALCSIZE_PARAMS
	{
		public RECT rect0;
		public RECT rect1;
		public RECT rect2;
		public WINDOWPOS IntPtr;
	}
}
