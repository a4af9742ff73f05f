// Stand-in for a Win32 struct of the missing tree-list grid control (it is not in the tree), which
// NCCALCSIZE_PARAMS refers to. Nothing uses it.
namespace SYSALIN.Controls.Grid.Util
{
	/// <summary>
	/// A Win32 rectangle: left, top, right, bottom in that order.
	/// </summary>
	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}
}
