// Stand-in for the missing tree-list grid control (it is not in the tree): only the names that the
// grid's interfaces and delegates here refer to, so that they compile. Nothing uses them.
namespace SYSALIN.Controls.Grid.Columns
{
    /// <summary>
    /// What a column chooser lists for one column.
    /// </summary>
    public class ColumnInfo
    {
    }
}
