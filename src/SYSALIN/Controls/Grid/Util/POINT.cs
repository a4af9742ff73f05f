/*
 * A pair of integer coordinates, x then y, used as MINMAXINFO's field type.
 */
namespace SYSALIN.Controls.Grid.Util
{
	public struct POINT
	{
		public int x;
		public int y;
	} ;
}
