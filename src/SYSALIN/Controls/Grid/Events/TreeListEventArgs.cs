// Stand-in for the missing tree-list grid control (it is not in the tree): only the names that the
// grid's interfaces and delegates here refer to, so that they compile. Nothing uses them.
using System;
using System.ComponentModel;

namespace SYSALIN.Controls.Grid.Events
{
    /// <summary>
    /// The event data of the grid's delegates in TreeListEvents.cs.
    /// </summary>
    public class TreeListElementEventArgs : EventArgs
    {
    }

    public class TreeListElementCancelEventArgs : CancelEventArgs
    {
    }

    public class CellCancelEventArgs : CancelEventArgs
    {
    }

    public class RowEventArgs : EventArgs
    {
    }

    public class RowCancelEventArgs : CancelEventArgs
    {
    }

    public class RowExpandEventArgs : EventArgs
    {
    }

    public class RowDetailsEventArgs : EventArgs
    {
    }

    public class ColumnFilterEventArgs : EventArgs
    {
    }

    public class TreeListBindingCompleteEventArgs : EventArgs
    {
    }

    public class EditorEventArgs : EventArgs
    {
    }
}
