/*
 * Five POINT fields in a fixed order, as in the Win32 MINMAXINFO structure.
 */
namespace SYSALIN.Controls.Grid.Util
{
	public struct MINMAXINFO
	{
		public POINT ptReserved;

		public POINT ptMaxSize;

		public POINT ptMaxPosition;

		public POINT ptMinTrackSize;

		public POINT ptMaxTrackSize;
	}
}
