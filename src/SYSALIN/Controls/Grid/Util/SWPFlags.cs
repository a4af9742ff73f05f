/*
 * Each member is a separate bit, so members combine; SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER = 0x7.
 */
using System;


namespace SYSALIN.Controls.Grid.Util
{
	[Flags]
	public enum SWPFlags
	{
		SWP_NOSIZE = (0x0001),
		SWP_NOMOVE = (0x0002),
		SWP_NOZORDER = (0x0004),
		SWP_NOREDRAW = (0x0008),
		SWP_NOACTIVATE = (0x0010),
		SWP_FRAMECHANGED = (0x0020),
	}
}
