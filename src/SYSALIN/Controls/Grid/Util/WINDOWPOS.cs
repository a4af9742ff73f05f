// Stand-in for a Win32 struct of the missing tree-list grid control (it is not in the tree), which
// NCCALCSIZE_PARAMS refers to. Nothing uses it.
using System;

namespace SYSALIN.Controls.Grid.Util
{
	/// <summary>
	/// The Win32 window position: handles, position, size and SWP flags, in that order.
	/// </summary>
	public struct WINDOWPOS
	{
		public IntPtr hwnd;
		public IntPtr hwndInsertAfter;
		public int x;
		public int y;
		public int cx;
		public int cy;
		public uint flags;
	}
}
