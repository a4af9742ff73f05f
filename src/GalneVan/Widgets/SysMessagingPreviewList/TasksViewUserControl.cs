/*
 * Shows a list of tasks in a virtual-mode grid, under a title strip with a label and an icon, and
 * reports row clicks to listeners through events. The constructor builds one grid column per
 * column of a schema DataTable, and AssignDataTable hands row data to the grid, whose cached table
 * m_dtCacheSource holds each row's "Select All" flag. When that column is visible, Load lays a
 * header check box over the grid. The header box, row additions and mouse clicks then keep box and
 * flags in step: checked when every row is flagged, unchecked when none is, indeterminate
 * otherwise. ProcessChkedChange makes m_CkBox_CheckedChanged skip its next run, so the header can
 * change state without rewriting every row. AssignDataTable, UpdateTasksViewUserCtrl and
 * ClearTasksViewUserCtrl re-run themselves on the grid's thread when called from another thread.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using GalneVan.Tools.AlvaVan;
using GalneVan.Tools.SysDataGridView;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    public class TasksViewUserControl : MVPUserControlView
    { 
        /// <summary>
        /// Raised with the value of a row's "Tag" cell when a row is clicked, when row 0 is added,
        /// or when a column header is clicked.
        /// </summary>
        public delegate void GetTaskObject(Object p_TaskObj);
        public event GetTaskObject eGetTaskObject;

        /// <summary>
        /// Raised with the box's Checked value when the user clicks the header box. A row click
        /// also raises it, with true when it flags the first row or the last unflagged row, and
        /// with false when it clears the last flagged row.
        /// </summary>
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;

        /// <summary>
        /// Raised on a right click over a data row, after that row has become the selected one;
        /// carries the row's "Tag" value and the hit row and column indexes.
        /// </summary>
        public delegate void del_RightClick(Object p_MailId, int RowIndex, int ColumnIndex);
        public event del_RightClick evt_RightClick;

        /// <summary>
        /// Signatures used to re-run the matching public method on the grid's thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Clear();
        private delegate void m_Refresh();

        /// <summary>
        /// Header check box laid over the grid; it stays null when the "Select All" column is
        /// hidden, which AssignDataTable, ClearTasksViewUserCtrl and RowsAdded test for.
        /// </summary>
        private CheckBox m_CkBox = null;
        /// <summary>
        /// Last header value given to CheckCkBox or StoreCkBoxValue; RowsAdded uses it to pick the
        /// header state and, when a single row is added, that row's flag.
        /// </summary>
        private bool CKBoxValue = false;
        /// <summary>
        /// When false, the next m_CkBox_CheckedChanged call only sets it back to true and returns,
        /// so a state change made in code does not rewrite every row's flag.
        /// </summary>
        private bool ProcessChkedChange = true;

        /// <summary>
        /// Column Header DataTable
        /// </summary>
        private DataTable m_DataTable = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public TasksViewUserControl()
        {
            // With no schema table the grid gets no columns and m_DataTable stays null, so
            // CellPainting draws nothing and Load finds no "Select All" column and makes no header
            // box.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TasksViewUserControl"/> class.
        /// </summary>
        /// <param name="p_ColsDataTable">Column Header.</param>
        public TasksViewUserControl(DataTable p_ColsDataTable)
        {
            InitializeComponent();

            // Kept so CellPainting can find header images by column index; grid columns are added
            // in the same order, so the indexes match.
            m_DataTable = p_ColsDataTable;

            DataGridViewColumn l_Column = null;
            foreach (DataColumn l_DC in p_ColsDataTable.Columns)
            {
                // The column kind follows the data type: bool gives a check box column, Image or
                // Bitmap an image column, and any other type a text column.
                if (l_DC.DataType == typeof(bool))
                    l_Column = new DataGridViewCheckBoxColumn();
                else if (l_DC.DataType == typeof(Image) || l_DC.DataType == typeof(Bitmap))
                {
                    // A null NullValue makes empty image cells draw nothing instead of the grid's
                    // default placeholder image.
                    l_Column = new DataGridViewImageColumn();
                    ((DataGridViewImageColumn)l_Column).DefaultCellStyle.NullValue = null;
                }
                else
                    l_Column = new DataGridViewTextBoxColumn();

                // The "Select All" column and every Bitmap-typed column become narrow fixed
                // columns: 20 pixels, no header text, centred and not resizable. A Bitmap column's
                // header picture is drawn later by CellPainting.
                if (l_DC.ColumnName == "Select All" || l_DC.DataType == typeof(Bitmap))
                {
                    l_Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    l_Column.Name = l_DC.ColumnName;
                    l_Column.HeaderText = "";
                    l_Column.Width = 20;    
                    l_Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    l_Column.Resizable = DataGridViewTriState.False;
                   
                }
                else
                    l_Column.Name = l_DC.ColumnName;

                // Convert.ToBoolean gives false for a missing (null) property, so a column stays
                // visible unless it is marked Hidden.
                if (Convert.ToBoolean(l_DC.ExtendedProperties["Hidden"]))
                {
                    l_Column.Visible = false;
                }   

                sysDataGridViewTasks.Columns.Add(l_Column);
            }
            // Fill spreads the remaining width over the columns, while the fixed columns keep 20
            // pixels because their own AutoSizeMode is None.
            this.sysDataGridViewTasks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Assigns the item source for the grid.
        /// </summary>
        /// <param name="p_DataTable">The data source.</param>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                // From another thread, the method runs itself again on the grid's thread and
                // returns; Invoke waits until that call has finished.
                if (this.sysDataGridViewTasks.InvokeRequired)
                {
                    this.sysDataGridViewTasks.Invoke(new m_AssignDataTable(AssignDataTable), new object[] { p_DataTable });
                    return;
                }

                this.sysDataGridViewTasks.SetVirtualDataSource(p_DataTable);

                // Load creates the header box disabled and ClearTasksViewUserCtrl disables it
                // again, so it can only be used while a non-null table is assigned.
                if (p_DataTable != null && m_CkBox != null)
                    m_CkBox.Enabled = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "AssignDataTable", ex);
            }
        }

        /// <summary>
        /// Changing Checked raises CheckedChanged, which writes the value into every cached row's
        /// "Select All" flag unless ProcessChkedChange is false. Passing the current value raises
        /// no event and changes no rows. CKBoxValue is stored first, so it keeps the value even
        /// when m_CkBox is null and the assignment ends in the catch.
        /// </summary>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "CheckCkBox", ex);
            }
        }

        /// <summary>
        /// Updates the name of the current folder.
        /// </summary>
        /// <param name="p_folderName">Name of the current folder.</param>
        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                this.label_SectionName.Text = p_folderName;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "UpdateCurrentFolderName", ex);
            }
        }

        /// <summary>
        /// Refreshes the data grid.
        /// </summary>
        public void UpdateTasksViewUserCtrl()
        {
            try
            {
                if (this.sysDataGridViewTasks.InvokeRequired)
                {
                    this.sysDataGridViewTasks.Invoke(new m_Refresh(UpdateTasksViewUserCtrl));
                    return;
                }
                this.sysDataGridViewTasks.UpdateSysGridView();

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "Refresh", ex);
            }
        }
        
        /// <summary>
        /// Clears the data grid rows.
        /// </summary>
        public void ClearTasksViewUserCtrl()
        {
            try
            {
                if (this.sysDataGridViewTasks.InvokeRequired)
                {
                    this.sysDataGridViewTasks.Invoke(new m_Clear(ClearTasksViewUserCtrl));
                    return;
                }

                // Only the grid rows are removed. The header box stays disabled until
                // AssignDataTable supplies a non-null table again.
                this.sysDataGridViewTasks.Rows.Clear();

                if (m_CkBox != null)
                    m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "ClearTasksViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Records the header value for later RowsAdded calls without touching the box or any row
        /// flag, unlike CheckCkBox.
        /// </summary>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "CheckCkBox", ex);
            }
        }
       
        /// <summary>
        /// Handles the CellClick event of the sysDataGridViewTasks control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void sysDataGridViewTasks_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row index -1 is the header row, which has no Tag value.
                if (e.RowIndex == -1)
                    return;

                // The schema table must hold a "Tag" column. Its value is the object passed to
                // listeners, and a row whose Tag is null raises nothing.
                Object l_TaskObj = this.sysDataGridViewTasks.Rows[e.RowIndex].Cells["Tag"].Value;
                if (l_TaskObj == null || null == this.eGetTaskObject)
                    return;
                this.eGetTaskObject(l_TaskObj);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "sysDataGridViewTasks_CellClick", ex);
            }
        }

        private void TasksViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                // No header box is made unless a visible "Select All" column exists, so m_CkBox
                // stays null. If the column is missing, the lookup yields null, reading Visible
                // throws and the catch logs it, with the same result.
                if (!this.sysDataGridViewTasks.Columns["Select All"].Visible)
                    return;
                m_CkBox = new CheckBox();

                Rectangle l_HeaderRect = sysDataGridViewTasks.GetCellDisplayRectangle(0, -1, true);

                //Set the size of the Checkbox
                m_CkBox.Size = new Size(16, 16);

                //Get the column header cell. DataGridView.GetCellDisplayRectangle Method (Int32, Int32)
                //Gets the Rectangle that encloses the cell at the specified location in the control.
                //Inside the Rectangle get the Location(Point) of the cell.
                m_CkBox.BackColor = Color.Transparent;
                // Only the size of column 0's header cell is used. With the 16-pixel box and, for
                // example, a 20 by 22 header, the location is (10 - 8 + 1, 11 - 8) = (3, 3), which
                // falls inside that header while column 0 starts at the grid's left edge.
                Point l_HeaderCell = new Point(l_HeaderRect.Width/2 - m_CkBox.Width/2 +1, l_HeaderRect.Height/2-m_CkBox.Height/2);
                m_CkBox.Location = l_HeaderCell;

                //Assign Click event to the Checkbox.
                m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                // CheckedChanged rewrites the row flags and MouseClick then tells listeners about
                // a user click. A state change made in code raises only CheckedChanged.
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);

                // Added to the grid's own Controls, so its location is in grid coordinates and it
                // moves with the grid.
                this.sysDataGridViewTasks.Controls.Add(m_CkBox);

                // The box stays disabled until AssignDataTable assigns a non-null table.
                m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "TasksViewUserControl_Load", ex);
            }
        }
             /// <summary>
        /// Handles the MouseClick event of the CheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {

                // If the box is still indeterminate here, it is set to Unchecked. That flips
                // Checked from true to false, so CheckedChanged clears every row flag and
                // listeners receive false.
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                {
                    m_CkBox.CheckState = CheckState.Unchecked;
                }

                // We should fire the event of check changed.
                if (null != this.evt_TopCkBoxChecked)
                {
                    // A check box raises CheckedChanged during its Click, before MouseClick, so
                    // the row flags already match the box when listeners are told.
                    this.evt_TopCkBoxChecked(m_CkBox.Checked);
                }


            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "m_CkBox_MouseClick", ex);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the m_CkBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is set back to true, so only the one change made by the caller is
                // skipped.
                if (false == ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                    return;
                }

                // Only the Checked state flags all rows; both Unchecked and Indeterminate clear
                // every flag.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    // When the cache table is null, nothing is written and only the repaint below
                    // runs.
                    if (null != this.sysDataGridViewTasks.m_dtCacheSource)
                    {
                        for (int l_Index = 0; l_Index < this.sysDataGridViewTasks.m_dtCacheSource.Rows.Count; ++l_Index)
                        {
                            // The flags are written to the cache table, not to grid cells. The
                            // grid runs in virtual mode, and Refresh below repaints it.
                            this.sysDataGridViewTasks.m_dtCacheSource.Rows[l_Index]["Select All"] = true;
                        }
                    }
                }
                else
                {
                    if (null != this.sysDataGridViewTasks.m_dtCacheSource)
                    {
                        for (int l_Index = 0; l_Index < this.sysDataGridViewTasks.m_dtCacheSource.Rows.Count; ++l_Index)
                        {
                            this.sysDataGridViewTasks.m_dtCacheSource.Rows[l_Index]["Select All"] = false;
                        }
                    }
                }

                this.sysDataGridViewTasks.Refresh();

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "m_CkBox_CheckedChanged", ex);
            }

        }

        /// <summary>
        /// Handles the CellPainting event of the sysDataGridViewTasks control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellPaintingEventArgs"/> instance containing the event data.</param>
        private void sysDataGridViewTasks_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Grid column indexes equal m_DataTable column indexes because the constructor
                // adds exactly one grid column per DataColumn, in order.
                if (null != this.sysDataGridViewTasks && null != m_DataTable && e.ColumnIndex >= 0)
                {
                    // Only header cells of Bitmap-typed columns are drawn here. The picture in the
                    // column's ExtendedProperties["Image"] is stretched over the whole header
                    // cell, and Handled stops the grid from painting the header's own background
                    // and text.
                    if (e.RowIndex == -1 && m_DataTable.Columns[e.ColumnIndex].DataType == typeof(Bitmap))
                    {
                        e.Graphics.DrawImage(
                            (Image)m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"],
                            e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "sysDataGridViewTasks_CellPainting", ex);
            }
        }

        /// <summary>
        /// Handles the RowEnter event of the sysDataGridViewTasks control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void sysDataGridViewTasks_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Handles the RowsAdded event of the sysDataGridViewTasks control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewRowsAddedEventArgs"/> instance containing the event data.</param>
        private void sysDataGridViewTasks_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (m_CkBox == null)
                {
                    // No header box exists when the "Select All" column is hidden.
                }
                else if (e.RowCount > 1)
                {
                    // Several rows were added at once, so the header state follows CKBoxValue and
                    // the number of flagged cache rows.
                    if (CKBoxValue)
                    {

                        // The filter needs brackets because the column name contains a space. For
                        // example, with 5 grid rows and 5 flagged cache rows the header becomes
                        // Checked; with 3 flagged it becomes Indeterminate.
                        if (sysDataGridViewTasks.RowCount == sysDataGridViewTasks.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            m_CkBox.CheckState = CheckState.Checked;
                            // The handler is called directly because a move from Indeterminate to
                            // Checked leaves Checked true and raises no CheckedChanged.
                            m_CkBox_CheckedChanged(sender, e);
                        }
                        else
                        {
                            // The flag is reset right after, because a move from Checked to
                            // Indeterminate leaves Checked true and raises no event that would
                            // reset it.
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Indeterminate;
                            ProcessChkedChange = true;
                        }

                    }
                    else
                    {
                        // Suppression is armed only when the box is checked, since only then does
                        // setting Unchecked raise CheckedChanged. The existing row flags are
                        // therefore kept.
                        ProcessChkedChange = !m_CkBox.Checked;
                        m_CkBox.CheckState = CheckState.Unchecked;

                        // When no cached row is flagged, the handler runs directly to write false
                        // everywhere and repaint.
                        if (sysDataGridViewTasks.RowCount == sysDataGridViewTasks.m_dtCacheSource.Select("[Select All] = false").Length)
                            m_CkBox_CheckedChanged(sender, e);

                    }
                }
                else
                {
                    // If and only if we have a limit of 1.
                    m_CkBox.CheckedChanged -= m_CkBox_CheckedChanged;
                    // One row was added. With the handler detached just above, the box is set to
                    // CKBoxValue without rewriting every row, and then only the new row's cached
                    // flag is set.
                    m_CkBox.Checked = CKBoxValue;

                    if (CKBoxValue)
                    {
                        m_CkBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        m_CkBox.CheckState = CheckState.Unchecked;
                    }

                    m_CkBox.CheckedChanged += m_CkBox_CheckedChanged;

                    // Grid row e.RowIndex and cache row e.RowIndex are treated as the same row.
                    sysDataGridViewTasks.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;

                }

                // When row 0 arrives, a click on column 1 of that row is simulated, so listeners
                // get the first row's Tag object without a user click.
                if (e.RowIndex == 0)
                {
                    DataGridViewCellEventArgs l_DGVEvent = new DataGridViewCellEventArgs(1, e.RowIndex);
                    this.sysDataGridViewTasks_CellClick(sender, l_DGVEvent);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "sysDataGridViewTasks_RowsAdded", ex);
            }

        }

        /// <summary>
        /// Handles the MouseClick event of the sysDataGridViewTasks control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void sysDataGridViewTasks_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // HitTest gives -1 for the header row and for empty space below the rows; both are
                // ignored.
                int l_RowIndex = sysDataGridViewTasks.HitTest(e.X, e.Y).RowIndex;

                if (l_RowIndex < 0)
                    return;

                int l_ColumnIndex = sysDataGridViewTasks.HitTest(e.X, e.Y).ColumnIndex;

                // MultiSelect is off, so at most one row is selected. The right-clicked row
                // replaces it before listeners get its Tag.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    sysDataGridViewTasks.SelectedRows[0].Selected = false;
                    sysDataGridViewTasks.Rows[l_RowIndex].Selected = true;

                    if (null != this.evt_RightClick)
                        this.evt_RightClick(sysDataGridViewTasks["Tag", l_RowIndex].Value, l_RowIndex, l_ColumnIndex);
                }
                else if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // Left clicks matter only on the "Select All" column. The header state is then
                    // worked out again from the clicked cell's value and the count of flagged
                    // cache rows, and each change is made with the handler suppressed so no flags
                    // are rewritten.
                    if (l_ColumnIndex == sysDataGridViewTasks.Columns["Select All"].Index) 
                    {
                        if (Convert.ToBoolean(sysDataGridViewTasks[l_ColumnIndex, l_RowIndex].Value))
                        {
                            // Every row is flagged (say 4 of 4), so the header becomes Checked and
                            // listeners get true. The flag is reset afterwards because a move from
                            // Indeterminate raises no CheckedChanged that would reset it.
                            if (sysDataGridViewTasks.RowCount == sysDataGridViewTasks.m_dtCacheSource.Select("[Select All] = true").Length)
                            {
                                if (m_CkBox.CheckState == CheckState.Unchecked || m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Checked;
                                    ProcessChkedChange = true;
                                    evt_TopCkBoxChecked(true);
                                }
                            }
                            else
                            {
                                // Some but not all rows are flagged. An Unchecked header first
                                // tells listeners true and then becomes Indeterminate; an
                                // Indeterminate header is left as it is.
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    if (m_CkBox.CheckState == CheckState.Unchecked)
                                        this.evt_TopCkBoxChecked(true);
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                    ProcessChkedChange = true;
                                }
                            }
                        }
                        else
                        {
                            if (!Convert.ToBoolean(sysDataGridViewTasks[l_ColumnIndex, l_RowIndex].Value))
                            {
                                // No row is flagged, so the header becomes Unchecked and listeners
                                // get false. Checked and Indeterminate both have Checked true, so
                                // this change always raises CheckedChanged, and the handler resets
                                // the flag itself.
                                if (sysDataGridViewTasks.RowCount == sysDataGridViewTasks.m_dtCacheSource.Select("[Select All] = false").Length)
                                {
                                    if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate)
                                    {
                                        ProcessChkedChange = false;
                                        m_CkBox.CheckState = CheckState.Unchecked;
                                        this.evt_TopCkBoxChecked(false);
                                    }
                                }
                                else
                                {
                                    // Some rows are still flagged, so the header becomes
                                    // Indeterminate without telling listeners.
                                    if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                    {
                                        ProcessChkedChange = false;
                                        m_CkBox.CheckState = CheckState.Indeterminate; 
                                        ProcessChkedChange = true;
                                    }
                                }
                            }
                        }
                    }
                }

                
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "sysDataGridViewTasks_MouseClick", ex);
            }
        }

        private void sysDataGridViewTasks_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Any header click, such as one that sorts, reports the object in the first row's
                // Tag. With no rows, the index throws and the catch only logs it.
                Object l_TaskObj = this.sysDataGridViewTasks.Rows[0].Cells["Tag"].Value;
                if (l_TaskObj == null || null == this.eGetTaskObject)
                    return;
                this.eGetTaskObject(l_TaskObj);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("TasksViewUserControl", "sysDataGridViewTasks_ColumnHeaderMouseClick", ex);
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components; the base class disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Section = new System.Windows.Forms.Panel();
            this.label_SectionName = new System.Windows.Forms.Label();
            this.pictureBox_SectionIcon = new System.Windows.Forms.PictureBox();
            this.sysDataGridViewTasks = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Section.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridViewTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Section, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.sysDataGridViewTasks, 0, 1);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(448, 377);
            this.tableLayoutPanel_Main.TabIndex = 1;
            // 
            // panel_Section
            // 
            this.panel_Section.BackColor = System.Drawing.Color.FromArgb(219, 234, 253);
            this.panel_Section.Controls.Add(this.label_SectionName);
            this.panel_Section.Controls.Add(this.pictureBox_SectionIcon);
            this.panel_Section.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Section.Location = new System.Drawing.Point(0, 0);
            this.panel_Section.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Section.Name = "panel_Section";
            this.panel_Section.Size = new System.Drawing.Size(448, 26);
            this.panel_Section.TabIndex = 0;
            // 
            // label_SectionName
            // 
            this.label_SectionName.AutoSize = true;
            this.label_SectionName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label_SectionName.ForeColor = System.Drawing.Color.FromArgb(61, 80, 138);
            this.label_SectionName.Location = new System.Drawing.Point(29, 1);
            this.label_SectionName.Name = "label_SectionName";
            this.label_SectionName.Size = new System.Drawing.Size(51, 21);
            this.label_SectionName.TabIndex = 1;
            this.label_SectionName.Text = "Tasks";
            // 
            // pictureBox_SectionIcon
            // 
            this.pictureBox_SectionIcon.Image = GalneVan.Widgets.SysMessagingPreviewList.Properties.Resources.tasks;
            this.pictureBox_SectionIcon.Location = new System.Drawing.Point(3, 1);
            this.pictureBox_SectionIcon.Name = "pictureBox_SectionIcon";
            this.pictureBox_SectionIcon.Size = new System.Drawing.Size(24, 22);
            this.pictureBox_SectionIcon.TabIndex = 0;
            this.pictureBox_SectionIcon.TabStop = false;
            // 
            // sysDataGridViewTasks
            // 
            this.sysDataGridViewTasks.AllowUserToAddRows = false;
            this.sysDataGridViewTasks.AllowUserToDeleteRows = false;
            this.sysDataGridViewTasks.AllowUserToResizeRows = false;
            this.sysDataGridViewTasks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridViewTasks.BackgroundColor = System.Drawing.Color.White;
            this.sysDataGridViewTasks.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sysDataGridViewTasks.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(219, 234, 253);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sysDataGridViewTasks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.sysDataGridViewTasks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sysDataGridViewTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysDataGridViewTasks.EnableHeadersVisualStyles = false;
            this.sysDataGridViewTasks.GridColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.sysDataGridViewTasks.Location = new System.Drawing.Point(0, 26);
            this.sysDataGridViewTasks.Margin = new System.Windows.Forms.Padding(0);
            this.sysDataGridViewTasks.MultiSelect = false;
            this.sysDataGridViewTasks.Name = "sysDataGridViewTasks";
            this.sysDataGridViewTasks.PagingSize = 0;
            this.sysDataGridViewTasks.ReadOnly = true;
            this.sysDataGridViewTasks.RowHeadersVisible = false;
            this.sysDataGridViewTasks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridViewTasks.Size = new System.Drawing.Size(448, 351);
            this.sysDataGridViewTasks.TabIndex = 1;
            this.sysDataGridViewTasks.VirtualMode = true;
            this.sysDataGridViewTasks.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridViewTasks_RowEnter);
            this.sysDataGridViewTasks.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.sysDataGridViewTasks_ColumnHeaderMouseClick);
            this.sysDataGridViewTasks.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sysDataGridViewTasks_MouseClick);
            this.sysDataGridViewTasks.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.sysDataGridViewTasks_RowsAdded);
            this.sysDataGridViewTasks.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.sysDataGridViewTasks_CellPainting);
            this.sysDataGridViewTasks.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.sysDataGridViewTasks_CellClick);
            // 
            // TasksViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TasksViewUserControl";
            this.Size = new System.Drawing.Size(448, 377);
            this.Load += new System.EventHandler(this.TasksViewUserControl_Load);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Section.ResumeLayout(false);
            this.panel_Section.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SectionIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sysDataGridViewTasks)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created controls: a 26-pixel title strip with a label and an icon, above the
        /// task grid, stacked in a one-column table.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Section;
        private System.Windows.Forms.Label label_SectionName;
        private System.Windows.Forms.PictureBox pictureBox_SectionIcon;
        private GalneVan.Tools.SysDataGridView.SysDataGridView sysDataGridViewTasks;

    }
}
