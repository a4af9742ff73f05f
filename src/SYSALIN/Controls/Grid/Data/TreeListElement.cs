// Stand-in for the missing tree-list grid control (it is not in the tree): only the names that the
// grid's interfaces and delegates here refer to, so that they compile. Nothing uses them.
namespace SYSALIN.Controls.Grid.Data
{
    /// <summary>
    /// A part of the grid that can be hit, selected or painted.
    /// </summary>
    public class TreeListElement
    {
    }
}
