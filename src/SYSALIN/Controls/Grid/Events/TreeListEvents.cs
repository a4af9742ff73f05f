/*
 * Event delegate types for the grid, each in the (sender, args) shape with a grid-specific
 * argument class. Row add and remove take RowCancelEventArgs, selection-change-before takes
 * TreeListElementCancelEventArgs, and expansion takes RowExpandEventArgs. Display, data-bound,
 * click and selection-change-after handlers take plain row or element args.
 */
using SYSALIN.Controls.Grid.Data;

namespace SYSALIN.Controls.Grid.Events
{
    /// <summary>
    /// Takes the same CellCancelEventArgs as BeforeCellValueChangeEventHandler, so one handler
    /// method can serve both events.
    /// </summary>
    public delegate void AfterCellValueChangeEventHandler(object sender, CellCancelEventArgs e);
    public delegate void AfterRowDisplayEventHandler(object sender, RowEventArgs e);
    public delegate void AfterSelectionChangeEventHandler(object sender, TreeListElementEventArgs e);
    public delegate void BeforeCellValueChangeEventHandler(object sender, CellCancelEventArgs e);
    public delegate void BeforeRowAddEventHandler(object sender, RowCancelEventArgs e);
    public delegate void BeforeRowDisplayEventHandler(object sender, RowEventArgs e);
    public delegate void BeforeRowExpandEventHandler(object sender, RowExpandEventArgs e);
    public delegate void BeforeRowRemoveEventHandler(object sender, RowCancelEventArgs e);
    public delegate void BeforeSelectionChangeEventHandler(object sender, TreeListElementCancelEventArgs e);
    public delegate void ClickEventHandler(object sender, TreeListElementEventArgs e);
    public delegate void ColumnFilterInitializedEventHandler(object sender, ColumnFilterEventArgs e);
    public delegate void DataBindingCompleteEventHandler(object sender, TreeListBindingCompleteEventArgs e);
    public delegate void DoubleClickEventHandler(object sender, TreeListElementEventArgs e);
    public delegate void EditorInitializedEventHandler(object sender, EditorEventArgs e);
    public delegate void ElementEventHandler(object sender, TreeListElementEventArgs e);
    public delegate void RowDataBoundEventHandler(object sender, RowEventArgs e);
    public delegate void RowDetailsPaintEventHandler(object sender, RowDetailsEventArgs e);
}
