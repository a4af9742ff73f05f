/*
 * Declares IFilterControl, which Initialize binds to one column of a TreeListView, and three
 * option enums: FilterMode, EnFiltermode and the two-state SearchState. All of them are implicitly
 * numbered from 0.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;

using SYSALIN.Controls.Grid.Common;
using SYSALIN.Controls.Grid.Data;
using SYSALIN.Controls.Grid.Summary;
using SYSALIN.Controls.Grid.Buttons;
using SYSALIN.Controls.Grid.Filter;
using SYSALIN.Controls.Grid.Events;
using SYSALIN.Controls.Grid.Container;
using SYSALIN.Controls.Grid.Editor;

using System.Diagnostics;

namespace SYSALIN.Controls.Grid.Filter
{
    public interface IFilterControl
    {
        void Initialize(TreeListView treeList, TreeListColumn column);
    }

    public enum FilterMode
    {
        GlobalWins,
        GlobalAndColumn
    }

    public enum EnFiltermode { Filter, FilterAndTrace, Trace}

    public enum SearchState
    {
        Search,
        Searching
    }
}
