// Stand-in for a Win32 struct of the missing tree-list grid control (it is not in the tree), which
// NCCALCSIZE_PARAMS refers to. Nothing uses it.
namespace SYSALIN.Controls.Grid.Util
{
	/// <summary>
	/// The Win32 window position.
	/// </summary>
	public struct WINDOWPOS
	{
	}
}
