/*
 * Column chooser contract: Create takes the TreeListView, and GetColumnInfos returns a list of
 * ColumnInfo.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SYSALIN.Controls.Common;
using SYSALIN.Controls.Grid.Summary;
using SYSALIN.Controls.Grid.ScrollBar;

namespace SYSALIN.Controls.Grid.Columns
{
    public interface IColumnChooser
    {
        void Create(TreeListView treeListView);
        IList<ColumnInfo> GetColumnInfos();
    }
}
