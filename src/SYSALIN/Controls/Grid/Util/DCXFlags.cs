/*
 * Bit flags stored as long; they combine with OR, e.g. DCX_WINDOW | DCX_CACHE = 3.
 */
using System;

namespace SYSALIN.Controls.Grid.Util
{
	[Flags]
	public enum DCXFlags : long
	{
		DCX_WINDOW = 0x00000001,
		DCX_CACHE = 0x00000002,
		DCX_CLIPSIBLINGS = 0x00000010,
	}
}
