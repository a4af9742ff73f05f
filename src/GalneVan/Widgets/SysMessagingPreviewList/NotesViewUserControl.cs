/*
 * Shows notes in a read-only, virtual-mode grid under a heading strip, and keeps a header "select
 * all" checkbox in step with each row's "Select All" flag. The constructor that takes a DataTable
 * builds one grid column per table column. The Load handler then adds the header checkbox, but
 * only when that column is visible. Data is pushed in through AssignDataTable,
 * UpdateNotesViewUserCtrl and ClearNotesViewUserCtrl, which move to the UI thread when needed.
 * Clicks, right-clicks and added rows pass the row's "Tag" value out through eGetNoteObject and
 * evt_RightClick. CKBoxValue holds the wanted box state for rows that arrive later, and
 * ProcessChkedChange lets code change the box without rewriting every row.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.AlvaVan;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    /// <summary>
    /// Represents a user control used to manage notes data grid view.
    /// </summary>
    public partial class NotesViewUserControl : MVPUserControlView
    {
        #region Events

        /// <summary>
        /// Represents a delegate to display a note record content.
        /// </summary>
        /// <param name="p_NotesObj">Note object.</param>
        public delegate void GetNoteObject(object p_NotesObj);
        /// <summary>
        /// Represents a delegate to display a context menu.
        /// </summary>
        /// <param name="p_MailId"></param>
        /// <param name="RowIndex">Selected row index.</param>
        /// <param name="ColumnIndex">Selected column index.</param>
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        /// <summary>
        /// Represents a delegate to check the checkbox in the top of the datasridview.
        /// </summary>
        /// <param name="p_Checked">Boolean value to check/uncheck.</param>
        public delegate void del_TopCkBoxChecked(bool p_Checked);

        /// <summary>
        /// Occurs when [e get note object].
        /// </summary>
        public event GetNoteObject eGetNoteObject;

        /// <summary>
        /// Occurs when [evt_ top ck box checked].
        /// </summary>
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;

        /// <summary>
        /// Occurs when [evt_ right click].
        /// </summary>
        public event del_RightClick evt_RightClick;
        #endregion
        #region DataMembers

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The m_ ck box
        /// </summary>
        private CheckBox m_CkBox = null;
        /// <summary>
        /// The CK box value
        /// </summary>
        private bool CKBoxValue = false;
        /// <summary>
        /// The process CHKED change
        /// </summary>
        private bool ProcessChkedChange = true;
        /// <summary>
        /// The m_ data table
        /// </summary>
        private DataTable m_DataTable = null;
        #endregion
        #region Delegates

        /// <summary>
        /// Delegate to assign the data table.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        /// <summary>
        /// Like m_AssignDataTable, these match the parameterless public methods so that Invoke can
        /// re-enter them on the UI thread.
        /// </summary>
        private delegate void m_Refresh();
        private delegate void m_Clear();
        #endregion

        #region Constructors
        /// <summary>
        /// Builds no grid columns and leaves m_DataTable null, so CellPainting never draws header
        /// images for an instance made this way.
        /// </summary>
        public NotesViewUserControl()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Creates the grid columns from p_ColsDataTable's schema; its rows are not read. The grid
        /// column names copy the table's column names, so the later lookups of "Select All" and
        /// "Tag" need table columns with exactly those names.
        /// </summary>
        public NotesViewUserControl(DataTable p_ColsDataTable)
        {
            InitializeComponent();

            // Kept so CellPainting can look up a column's type and header image by index; the
            // indexes match the grid's because columns are added in the table's order.
            this.m_DataTable = p_ColsDataTable;
            DataGridViewColumn dg_Col = null;
            foreach (DataColumn p_Colmn in p_ColsDataTable.Columns)
            {
                // Maps each column type to a cell kind: bool gets a checkbox, Image or Bitmap gets
                // an image cell, and every other type gets a text cell.
                if (p_Colmn.DataType == typeof(bool))
                    dg_Col = new DataGridViewCheckBoxColumn();
                else if (p_Colmn.DataType == typeof(Image) || p_Colmn.DataType == typeof(System.Drawing.Bitmap))
                {
                    dg_Col = new DataGridViewImageColumn();
                    // A null NullValue makes empty image cells draw nothing instead of the grid's
                    // default placeholder image.
                    dg_Col.DefaultCellStyle.NullValue = null;
                }
                else
                    dg_Col = new DataGridViewTextBoxColumn();

                // The select column and every Bitmap column become fixed 20-pixel, centred columns
                // with a blank header; for Bitmap columns, CellPainting later fills that blank
                // header with an image.
                if (p_Colmn.ColumnName == "Select All" || p_Colmn.DataType==typeof(System.Drawing.Bitmap))
                {
                    dg_Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dg_Col.Name = p_Colmn.ColumnName;
                    dg_Col.HeaderText = "";
                    dg_Col.Width = 20;
                    dg_Col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dg_Col.Resizable = DataGridViewTriState.False;
                }
                else
                    dg_Col.Name = p_Colmn.ColumnName;

                // Convert.ToBoolean(null) is false, so a column with no "Hidden" extended property
                // stays visible.
                if (Convert.ToBoolean(p_Colmn.ExtendedProperties["Hidden"]))
                    dg_Col.Visible = false;

                this.sysDataGridViewNotes.Columns.Add(dg_Col);
            }
        }
        #endregion
        #region Interface

        #region Public methods

        /// <summary>
        /// Assigns the data table.
        /// </summary>
        /// <param name="p_DataTable">The p_ data table.</param>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                // Grid calls can come from a worker thread; Invoke runs this same method again on
                // the UI thread and waits, and the return stops the rest from running a second
                // time on the caller's thread.
                if (sysDataGridViewNotes.InvokeRequired)
                {
                    sysDataGridViewNotes.Invoke(new m_AssignDataTable(AssignDataTable), new object[] { p_DataTable });
                    return;
                }
                else
                    sysDataGridViewNotes.SetVirtualDataSource(p_DataTable);

                // The header box starts disabled in Load and is only enabled once a non-null table
                // arrives; it stays null when the select column is hidden.
                if (null != p_DataTable && null != m_CkBox)
                    m_CkBox.Enabled = true;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers never see an exception from this
                // method.
                MainUserControl.LogError("NotesViewUserControl", "AssignDataTable", ex);
            }
        }

        /// <summary>
        /// Updates the notes view user ctrl.
        /// </summary>
        public void UpdateNotesViewUserCtrl()
        {
            try
            {
                // Uses the same marshal-and-return pattern as AssignDataTable.
                if (sysDataGridViewNotes.InvokeRequired)
                {
                    sysDataGridViewNotes.Invoke(new m_Refresh(UpdateNotesViewUserCtrl));
                    return;
                }
                else
                    sysDataGridViewNotes.UpdateSysGridView();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "Refresh", ex);
            }
        }

        /// <summary>
        /// Checks the ck box.
        /// </summary>
        /// <param name="p_Check">Boolean indicating whether to check the checkbox.</param>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                // The value is stored first so RowsAdded can still use it if the box does not
                // exist and the next line throws. Setting Checked raises CheckedChanged when the
                // state flips, and that rewrites every cached row's flag.
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "CheckCkBox", ex);
            }
        }

        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                // Replaces the designer's default "Notes" heading in the top strip.
                label_SectionName.Text = p_folderName;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "UpdateCurrentFolderName", ex);
            }
        }
        /// <summary>
        /// Clears the notes view user ctrl.
        /// </summary>
        public void ClearNotesViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewNotes.InvokeRequired)
                {
                    sysDataGridViewNotes.Invoke(new m_Clear(ClearNotesViewUserCtrl));
                    return;
                }
                else
                    sysDataGridViewNotes.Rows.Clear();

                // Disables the box until the next AssignDataTable with a non-null table, so it
                // cannot be used while the grid is empty.
                if (null != m_CkBox)
                    m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "ClearNotesViewUserCtrl", ex);
            }
        }

        /// <summary>
        /// Stores the ck box value.
        /// </summary>
        /// <param name="p_Check">Boolean indicating whether to check the checkbox.</param>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                // Unlike CheckCkBox, this only records the wanted state; the box and the rows are
                // left alone until RowsAdded applies the value to rows that arrive later.
                CKBoxValue = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "CheckCkBox", ex);
            }
        }

        #endregion

        #endregion

        #region Event handlers

        /// <summary>
        /// Sysdatagridview for Notes's Eventhandler for cell click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewNotes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A row index of -1 is the column header row, which has no Tag value.
                if (e.RowIndex == -1)
                    return;

                // Only the row index matters here, so callers such as RowsAdded can pass any
                // column index.
                object t = sysDataGridViewNotes.Rows[e.RowIndex].Cells["Tag"].Value;
                if (null != t && null != eGetNoteObject)
                    eGetNoteObject(t);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "sysDataGridViewNotes_CellClick", ex);
            }
        }
        /// <summary>
        /// Eventhandler for Notes' User control load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NotesViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                // When the select column is hidden, no header box is made and m_CkBox stays null;
                // the other handlers check for that.
                if (false == sysDataGridViewNotes.Columns["Select All"].Visible)
                    return;

                m_CkBox = new CheckBox();
                // The display rectangle of column 0's header cell sets where the box goes. For
                // example, a 20-by-24 rectangle gives x = 10 - 8 + 1 = 3 and y = 12 - 8 = 4.
                Rectangle rect = sysDataGridViewNotes.GetCellDisplayRectangle(0, -1, true);
                m_CkBox.Size = new Size(16, 16);
                m_CkBox.BackColor = System.Drawing.Color.Transparent;
                Point p = new Point(rect.Width / 2 - m_CkBox.Width / 2 + 1, rect.Height / 2 - m_CkBox.Height / 2);
                
                m_CkBox.Location = p;
                m_CkBox.CheckedChanged += new EventHandler(m_CkBox_CheckedChanged);
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);

                // Adding the box to the grid's own Controls makes its location relative to the
                // grid, so it sits over the header cell.
                sysDataGridViewNotes.Controls.Add(m_CkBox);
                m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "JournalsViewUserControl_Load", ex);
            }
            
        }
        /// <summary>
        /// Eventhandler for Mouse click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // An Indeterminate box is forced to Unchecked before the state is reported, so
                // listeners get false.
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                    m_CkBox.CheckState = CheckState.Unchecked;

                if (null != evt_TopCkBoxChecked)
                    evt_TopCkBoxChecked(m_CkBox.Checked);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "m_CkBox_MouseClick", ex);
            }
        }
        /// <summary>
        /// Eventhandler for the Checkbox of the checklist Checked change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // ProcessChkedChange acts as a one-shot skip: code that changes the box without
                // wanting the rows rewritten sets it to false, and this pass uses it up and turns
                // it back to true.
                if (false == ProcessChkedChange)
                {
                    ProcessChkedChange = true;
                    return;
                }

                // Writes the box's state into the "Select All" field of every cached row;
                // Indeterminate counts as not checked here, so it clears every row.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    if (null != this.sysDataGridViewNotes.m_dtCacheSource)
                        for (int iRow = 0; iRow < this.sysDataGridViewNotes.m_dtCacheSource.Rows.Count; iRow++)
                            this.sysDataGridViewNotes.m_dtCacheSource.Rows[iRow]["Select All"] = true;
                }
                else
                {
                    if (null != this.sysDataGridViewNotes.m_dtCacheSource)
                        for (int iRow = 0; iRow < this.sysDataGridViewNotes.m_dtCacheSource.Rows.Count; iRow++)
                            this.sysDataGridViewNotes.m_dtCacheSource.Rows[iRow]["Select All"] = false;
                }

                // Repaints so the grid shows the rewritten cached values.
                this.sysDataGridViewNotes.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "m_CkBox_CheckedChanged", ex);
            }
        }
        /// <summary>
        /// Eventhandler for datagridview Row Enter event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewNotes_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Handles when the rows get added when a new item gets selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewNotes_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // With no header box there is no state to sync, but the first-row selection at the
                // end still runs.
                if (m_CkBox == null)
                {
                    // No header box exists when the "Select All" column is hidden.
                }
                else if (e.RowCount > 1)
                {
                    // For a batch of rows with the box wanted on, the box becomes Checked only
                    // when every grid row is flagged in the cache. For example, 5 rows with 5
                    // flagged gives Checked, while 3 flagged gives Indeterminate.
                    if (CKBoxValue)
                    {
                        if(sysDataGridViewNotes.RowCount==sysDataGridViewNotes.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            m_CkBox.CheckState = CheckState.Checked;
                            // The direct call rewrites every cached row to true and refreshes,
                            // even when setting the state raised no CheckedChanged.
                            m_CkBox_CheckedChanged(sender, e);
                        }
                        else
                        {
                            // CheckedChanged only fires when Checked flips, and Checked is true
                            // for both Checked and Indeterminate. Because of that, the flag is
                            // reset here by hand in case no event came to use it up.
                            ProcessChkedChange = false;
                            m_CkBox.CheckState = CheckState.Indeterminate;
                            ProcessChkedChange = true;
                        }
                    }
                    else
                    {
                        // If the box is currently checked, moving to Unchecked fires
                        // CheckedChanged, and the false flag makes that pass skip the row rewrite.
                        // If it is already unchecked, no event fires and the flag stays true.
                        ProcessChkedChange = !m_CkBox.Checked;
                        m_CkBox.CheckState = CheckState.Unchecked;
                        if (sysDataGridViewNotes.RowCount == sysDataGridViewNotes.m_dtCacheSource.Select("[Select All] = false").Length)
                        {
                            // When no row is flagged, the direct call writes false to every cached
                            // row and refreshes the grid.
                            m_CkBox_CheckedChanged(sender, e);
                        }
                    }
                }
                else
                {
                    // A single added row takes the stored state: the box is set with the row
                    // rewrite suppressed, and then only the new row's cached flag is written.
                    ProcessChkedChange = false;
                    m_CkBox.Checked = CKBoxValue;
                    if (CKBoxValue)
                    {
                        m_CkBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        m_CkBox.CheckState = CheckState.Unchecked;
                    }
                    ProcessChkedChange = true;
                    sysDataGridViewNotes.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }

                // When row 0 arrives, a click on it is simulated so that the first note is passed
                // out through eGetNoteObject.
                if (e.RowIndex == 0)
                {
                    DataGridViewCellEventArgs s = new DataGridViewCellEventArgs(1, e.RowIndex);
                    sysDataGridViewNotes_CellClick(sender, s);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "sysDataGridViewNotes_RowsAdded", ex);
            }
        }
        /// <summary>
        /// Eventhandler to handle sysdatagridview mouseclick event for Notes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewNotes_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // HitTest gives -1 for the header and for empty grid space, and those clicks are
                // ignored.
                int rowHit = this.sysDataGridViewNotes.HitTest(e.X, e.Y).RowIndex;
                if (rowHit < 0)
                    return;

                int columnHit = this.sysDataGridViewNotes.HitTest(e.X, e.Y).ColumnIndex;
                if (e.Button == MouseButtons.Right)
                {
                    // With full-row selection, this moves the selection to the right-clicked row
                    // before the context event is raised.
                    sysDataGridViewNotes.SelectedRows[0].Selected = false;
                    sysDataGridViewNotes.Rows[rowHit].Selected = true;
                    {
                        if (null != evt_RightClick)
                            evt_RightClick(sysDataGridViewNotes["Tag", rowHit].Value, rowHit, columnHit);
                    }
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // Left clicks only matter on the select column; the cell's value is read here,
                    // and the box is then compared with how many cached rows are flagged.
                    if (columnHit == this.sysDataGridViewNotes.Columns["Select All"].Index)
                    {
                        if (Convert.ToBoolean(sysDataGridViewNotes[columnHit, rowHit].Value))
                        {
                            // When every row is flagged, the box becomes Checked without rewriting
                            // the rows, and listeners are told true. For example, 4 rows with 4
                            // flagged gives Checked.
                            if (sysDataGridViewNotes.RowCount == sysDataGridViewNotes.m_dtCacheSource.Select("[Select All] = true").Length)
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
                                // When some rows are flagged, the box becomes Indeterminate.
                                // Listeners are told true only when moving up from Unchecked.
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    if (m_CkBox.CheckState == CheckState.Unchecked)
                                        evt_TopCkBoxChecked(true);

                                    // Moving from Checked to Indeterminate raises no
                                    // CheckedChanged, so the flag is reset by hand. Moving from
                                    // Unchecked does raise it, and the event uses up the flag.
                                    ProcessChkedChange = false;
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                    ProcessChkedChange = true;
                                }

                            }


                        }
                        else
                        {
                            if (!(Convert.ToBoolean(sysDataGridViewNotes[columnHit, rowHit].Value)))
                            {
                                // When no row is flagged, the box drops to Unchecked. Checked is
                                // true before this change, so CheckedChanged fires and uses up the
                                // false flag without rewriting the rows.
                                if (sysDataGridViewNotes.RowCount == sysDataGridViewNotes.m_dtCacheSource.Select("[Select All] = false").Length)
                                {
                                    if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate)
                                    {
                                        ProcessChkedChange = false;
                                        m_CkBox.CheckState = CheckState.Unchecked;
                                        evt_TopCkBoxChecked(false);
                                    }
                                }
                                else
                                {
                                    // When some rows stay flagged after a clear, the box shows
                                    // Indeterminate and listeners are not told.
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
                MainUserControl.LogError("NotesViewUserControl", "sysDataGridViewNotes_MouseClick", ex);
            }
        }
        /// <summary>
        /// Eventhandler to handle when a cell in sysdatagridview notes get painted
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewNotes_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Only header cells (row -1) of Bitmap-typed columns are painted here, using the
                // Image stored in that column's "Image" extended property. Handled stops the
                // grid's own header painting, so the image fills the whole cell.
                if (null != sysDataGridViewNotes && null != m_DataTable && e.ColumnIndex >= 0)
                    if (e.RowIndex == -1 && m_DataTable.Columns[e.ColumnIndex].DataType == typeof(System.Drawing.Bitmap))
                    {
                        e.Graphics.DrawImage((Image)m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"], e.CellBounds);
                        e.Handled = true;
                    }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "sysDataGridViewContacts_CellPainting", ex);
            }
        }
        /// <summary>
        /// Eventhandler for sysdatagridview column header mouse click event
        /// for Notes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewNotes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Whatever row is at index 0 after a header click is passed out as the current
                // note.
                object t = sysDataGridViewNotes.Rows[0].Cells["Tag"].Value;
                if (null != t && null != eGetNoteObject)
                    eGetNoteObject(t);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NotesViewUserControl", "sysDataGridViewNotes_ColumnHeaderMouseClick", ex);
            }
        }

        #endregion

    }
}
