/*
 * IHeaderElement's IsHeaderSelected is hidden from the property grid and kept out of
 * designer-generated code. IDataElement maps an element to its TreeListRow, and
 * TreeListElementType names the grid's parts.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;

namespace SYSALIN.Controls.Grid.Data
{
    public interface IHeaderElement
    {
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        bool IsHeaderSelected { get; set; }
    }

    public interface IDataElement
    {
        TreeListRow GetRow();
    }

    public enum TreeListElementType
    {
        None,
        Row,
        ColumnHeader,
        RowHeader,
        Group,
        GroupHeader,
        HorizontalScrollBar,
        VerticalScrollBar,
        RowColumnHeader,
        RowDetailsExpansionIndicator
    }
}
