// Stand-in for the missing tree-list grid control (it is not in the tree): only the names that the
// grid's interfaces and delegates here refer to, so that they compile. Nothing uses them.
namespace SYSALIN.Controls.Grid.DropDown
{
    /// <summary>
    /// What a drop-down list hands its host when an entry is chosen.
    /// </summary>
    public class DropDownSelection
    {
    }
}
