/*
 * Selection by none, whole row or single cell. None is 0.
 */
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;

namespace SYSALIN.Controls.Grid.Data
{
    public enum SelectionType
    {
        None,
        Row,
        Cell
    }
}
