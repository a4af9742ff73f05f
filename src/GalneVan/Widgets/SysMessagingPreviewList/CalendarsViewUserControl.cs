/*
 * Shows calendar entries in a virtual-mode grid whose columns are built from a schema DataTable,
 * with a header checkbox over the "Select All" column that mirrors per-row selection. The owner
 * feeds rows through AssignDataTable and refreshes or clears them through the other public
 * methods; those three grid methods re-invoke themselves on the UI thread. Cell clicks, header
 * clicks and the adding of row 0 read a row's "Tag" cell and raise eGetCalendarObject, and right
 * clicks raise evt_RightClick. The header box, the stored CKBoxValue and the one-shot
 * ProcessChkedChange flag are shared by the click, row-added and checked-changed handlers, which
 * write "Select All" values straight into the grid's m_dtCacheSource.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.AlvaVan;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    public partial class CalendarsViewUserControl : MVPUserControlView
    {
        #region Global vars.

        /// <summary>
        /// Header checkbox, created in the Load handler only when the "Select All" column is
        /// visible; otherwise it stays null, which is why AssignDataTable,
        /// ClearCalendarViewUserCtrl and RowsAdded test it before use.
        /// </summary>
        private CheckBox m_CkBox;

        /// <summary>
        /// Last header value handed in by CheckCkBox or StoreCkBoxValue; RowsAdded uses it to pick
        /// the header state and the value written into a single added row.
        /// </summary>
        private bool CKBoxValue = false;

        /// <summary>
        /// One-shot switch: when false, the next m_CkBox_CheckedChanged run only sets it back to
        /// true and returns, so a programmatic header change leaves the row selections untouched.
        /// </summary>
        private bool ProcessChkedChange = true;

        /// <summary>
        /// Schema table from the constructor; CellPainting indexes its columns by grid column
        /// index, which matches because the columns are added in the same order. Stays null with
        /// the default constructor, so no header images are painted.
        /// </summary>
        private DataTable m_DataTable = null;

        #endregion Global vars.

        #region Delegates and Mail object Handling

        public delegate void GetCalendarObject(object p_CalendarObj);

        /// <summary>
        /// Raised with the value of the row's "Tag" cell when a row is clicked, when row 0 is
        /// added, or when any column header is clicked.
        /// </summary>
        public event GetCalendarObject eGetCalendarObject;

        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);

        /// <summary>
        /// Raised on a right click with the clicked row's "Tag" value and the hit-tested row and
        /// column indexes.
        /// </summary>
        public event del_RightClick evt_RightClick;

        public delegate void del_TopCkBoxChecked(bool p_Checked);

        /// <summary>
        /// Tells the owner the header selection state after a header-box click or after a row click
        /// changes the header.
        /// </summary>
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;

        /// <summary>
        /// These private delegates let the public methods call themselves again through
        /// Control.Invoke on the grid's UI thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);

        private delegate void m_Clear();

        private delegate void m_Refresh();

        #endregion Delegates and Mail object Handling

        #region Constructor.

        /// <summary>
        /// Builds only the designer layout; the grid has no columns and m_DataTable stays null.
        /// </summary>
        public CalendarsViewUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates one grid column per schema column, in schema order, so grid and schema column
        /// indexes line up.
        /// </summary>
        public CalendarsViewUserControl(DataTable p_ColsDataTable)
        {
            InitializeComponent();

            m_DataTable = p_ColsDataTable;

            DataGridViewColumn l_Col = null;
            foreach (DataColumn l_Column in p_ColsDataTable.Columns)
            {
                //Use Checkbox for First Column.
                if (l_Column.DataType == typeof(bool))
                {
                    // Every bool column gets a checkbox cell, not only "Select All".
                    l_Col = new DataGridViewCheckBoxColumn();
                }
                else if (l_Column.DataType == typeof(Image) || l_Column.DataType == typeof(Bitmap))
                {
                    l_Col = new DataGridViewImageColumn();
                    // A null NullValue makes cells without an image draw nothing instead of the
                    // grid's default placeholder image.
                    l_Col.DefaultCellStyle.NullValue = null;
                }
                else //Add TextBox Column in remaining cases.
                {
                    l_Col = new DataGridViewTextBoxColumn();
                }

                //Check for first Column.
                if (l_Column.ColumnName == "Select All" || l_Column.DataType == typeof(Bitmap))
                {
                    //Set Auto size Mode to none.
                    l_Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                    //set Column Name to Column. set Width To 20.
                    l_Col.Name = l_Column.ColumnName;
                    // The header text is left empty because the "Select All" header is covered by
                    // the header checkbox and Bitmap headers are drawn by CellPainting; an
                    // Image-typed column that is not Bitmap skips this branch and keeps its name
                    // as header.
                    l_Col.HeaderText = "";
                    // 20 pixels leaves room for the 16-pixel header checkbox; the Load handler
                    // centres it using this width.
                    l_Col.Width = 20;
                    l_Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    //Dont allow resize Columns.
                    l_Col.Resizable = DataGridViewTriState.False;
                }
                else
                {
                    // Other columns keep the schema name as Name and header text; lookups such as
                    // Columns["Tag"] depend on these names.
                    l_Col.Name = l_Column.ColumnName;
                }

                //Set ValueType to Datatable Value Type.
                l_Col.ValueType = l_Column.DataType;

                //Check the Hidden Property.
                if (Convert.ToBoolean(l_Column.ExtendedProperties["Hidden"]) == true)
                {
                    // Convert.ToBoolean turns a missing property (null) into false, so columns are
                    // visible unless marked; a value it cannot convert throws out of the
                    // constructor, which has no catch.
                    l_Col.Visible = false;
                }

                //Add DataGridView Column.
                sysDataGridViewCalendar.Columns.Add(l_Col);
            }
        }

        #endregion Constructor.

        #region Public Functions...

        /// <summary>
        /// A null table is still passed to SetVirtualDataSource but leaves the header box's enabled
        /// state unchanged.
        /// </summary>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                //Check if Invoke is Required
                if (sysDataGridViewCalendar.InvokeRequired)
                {
                    // Re-enters this same method on the UI thread with the same argument, so the
                    // else branch is the one that does the work.
                    sysDataGridViewCalendar.Invoke(new m_AssignDataTable(this.AssignDataTable), new object[] { p_DataTable });
                }
                else
                {
                    sysDataGridViewCalendar.SetVirtualDataSource(p_DataTable);

                    if (p_DataTable != null && m_CkBox != null)
                    {
                        // Enabling the header box is the counterpart of ClearCalendarViewUserCtrl
                        // and the Load handler, which disable it.
                        m_CkBox.Enabled = true;
                    }
                }
            }
            catch (Exception e)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "AssignDataTable", e);
            }
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged whenever the value flips, and that handler then
        /// marks every cached row with p_Check. Not marshalled through Invoke; if the header box
        /// was never created the assignment throws and the catch logs it.
        /// </summary>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
                // Runs after CKBoxValue is stored, so a later RowsAdded uses the same value.
                m_CkBox.Checked = p_Check;
            }
            catch (Exception e)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "CheckCkBox", e);
            }
        }

        /// <summary>
        /// Replaces the "Calendar" caption set by the designer; unlike the grid methods it does not
        /// marshal through Invoke.
        /// </summary>
        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {
                this.label_SectionName.Text = p_folderName;
            }
            catch (Exception e)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "UpdateCurrentFolderName", e);
            }
        }

        #endregion Public Functions...

        #region Public Methods implemented by MainUserControl

        public void UpdateCalendarsViewUserCtrl()
        {
            try
            {
                //Check if Invoke is Required
                if (sysDataGridViewCalendar.InvokeRequired)
                {
                    // Re-invokes this method on the UI thread; the grid refresh then runs in the
                    // else branch.
                    sysDataGridViewCalendar.Invoke(new m_Refresh(this.UpdateCalendarsViewUserCtrl));
                }
                else
                {
                    //Refresh...
                    sysDataGridViewCalendar.UpdateSysGridView();
                }
            }
            catch (Exception e)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "Refresh", e);
            }
        }

        /// <summary>
        /// Empties the grid and disables the header box; CKBoxValue and the header check state are
        /// kept for the next rows.
        /// </summary>
        public void ClearCalendarViewUserCtrl()
        {
            try
            {
                //Check if Invoke is Required
                if (sysDataGridViewCalendar.InvokeRequired)
                {
                    sysDataGridViewCalendar.Invoke(new m_Clear(this.ClearCalendarViewUserCtrl));
                }
                else
                {
                    // After clearing, no row is left to click, so the header box is disabled until
                    // AssignDataTable supplies a table.
                    sysDataGridViewCalendar.Rows.Clear();

                    if (m_CkBox != null)
                    {
                        m_CkBox.Enabled = false;
                    }
                }
            }
            catch (Exception e)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "ClearCalendarViewUserCtrl", e);
            }
        }

        /// <summary>
        /// Stores the value without touching the header box, so no CheckedChanged runs and no rows
        /// change now; it takes effect when rows are next added.
        /// </summary>
        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                CKBoxValue = p_Check;
            }
            catch (Exception e)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "CheckCkBox", e);
            }
        }

        #endregion Public Methods implemented by MainUserControl

        #region Control Events Handling

        /// <summary>
        /// Only the row index matters here; the column is ignored, which lets RowsAdded reuse this
        /// handler with a made-up column.
        /// </summary>
        private void sysDataGridViewCalendar_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //Check if Row index is not -1.
                if (e.RowIndex == -1)
                {
                    // Row -1 is the header row, which has no "Tag" cell to read.
                    return;
                }

                // Needs a schema column named "Tag"; if it is missing the lookup throws and the
                // catch logs it.
                object l_MailId = sysDataGridViewCalendar.Rows[e.RowIndex].Cells["Tag"].Value;
                // A null Tag or no subscriber raises nothing.
                if (l_MailId != null && null != eGetCalendarObject)
                {
                    eGetCalendarObject(l_MailId);
                }
            }
            catch (Exception ex)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "sysDataGridViewCalendar_CellClick", ex);
            }
        }

        /// <summary>
        /// Reposition Check Box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalendarsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                // A hidden or missing "Select All" column ends here (missing throws and is
                // logged), leaving m_CkBox null.
                if (sysDataGridViewCalendar.Columns["Select All"].Visible == false)
                {
                    return;
                }

                m_CkBox = new CheckBox();
                // Header cell of column 0, so the box is placed over the first column, where the
                // schema is expected to put "Select All".
                Rectangle l_Rect = sysDataGridViewCalendar.GetCellDisplayRectangle(0, -1, true);
                m_CkBox.Size = new Size(16, 16);
                m_CkBox.BackColor = Color.Transparent;
                Point l_Point = new Point();
                // Centres the box in the header cell: with the 20-pixel column, X = 20/2 - 16/2 +
                // 1 = 3; a 22-pixel header gives Y = 11 - 8 = 3.
                l_Point.X = l_Rect.Width / 2 - m_CkBox.Width / 2 + 1;
                l_Point.Y = l_Rect.Height / 2 - m_CkBox.Height / 2;
                m_CkBox.Location = l_Point;

                //Reg. for events.
                m_CkBox.CheckedChanged += new System.EventHandler(this.m_CkBox_CheckedChanged);
                m_CkBox.MouseClick += new MouseEventHandler(m_CkBox_MouseClick);

                // Added to the grid's own controls, so the location above is relative to the
                // grid's top-left corner.
                sysDataGridViewCalendar.Controls.Add(m_CkBox);

                //Disable when DataTable count is zero.
                m_CkBox.Enabled = false;
            }
            catch (Exception e1)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "CalendarsViewUserControl_Load", e1);
            }
        }

        /// <summary>
        /// Overcome Stupid check box States change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Forcing Indeterminate to Unchecked flips Checked from true to false, so
            // CheckedChanged clears every row unless ProcessChkedChange is armed; the owner is
            // then told the resulting Checked value.
            try
            {
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                {
                    m_CkBox.CheckState = CheckState.Unchecked;
                }

                if (null != evt_TopCkBoxChecked)
                {
                    evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "m_CkBox_MouseClick", ex);
            }
        }

        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Consumes the one-shot suppression set by the code that just changed the header
                // state.
                if (ProcessChkedChange == false)
                {
                    ProcessChkedChange = true;
                    return;
                }

                // Indeterminate falls to the else branch and would clear every row, which is why
                // callers arm ProcessChkedChange before switching the header to Indeterminate.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    // Writes go to the grid's cache rows, not to the grid cells, and a null cache
                    // changes nothing.
                    if (null != sysDataGridViewCalendar.m_dtCacheSource)
                    {
                        for (int l_Row = 0; l_Row < sysDataGridViewCalendar.m_dtCacheSource.Rows.Count; l_Row++)
                        {
                            sysDataGridViewCalendar.m_dtCacheSource.Rows[l_Row]["Select All"] = true;
                        }
                    }
                }
                else
                {
                    if (null != sysDataGridViewCalendar.m_dtCacheSource)
                    {
                        for (int l_Row = 0; l_Row < sysDataGridViewCalendar.m_dtCacheSource.Rows.Count; l_Row++)
                        {
                            sysDataGridViewCalendar.m_dtCacheSource.Rows[l_Row]["Select All"] = false;
                        }
                    }
                }

                //Refresh it....
                sysDataGridViewCalendar.Refresh();
            }
            catch (Exception ex)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "m_CkBox_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// Paint Image column when Datatype of DataColumn is Image.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewCalendar_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only header cells of Bitmap columns are custom painted; all other cells use the
            // grid's normal painting.
            try
            {
                if (null != sysDataGridViewCalendar && null != m_DataTable && e.ColumnIndex >= 0)
                {
                    if (e.RowIndex == -1 && m_DataTable.Columns[e.ColumnIndex].DataType == typeof(Bitmap))
                    {
                        // The image stored in the schema column's "Image" extended property is
                        // stretched over the whole header cell, and Handled stops the grid drawing
                        // its own background and text on top.
                        e.Graphics.DrawImage((Image)m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"], e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "sysDataGridViewCalendar_CellPainting", ex);
            }
        }

        /// <summary>
        /// Wired by the designer; does nothing.
        /// </summary>
        private void sysDataGridViewCalendar_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the header box in step with newly added rows, and for row 0 reports that row as if
        /// it were clicked.
        /// </summary>
        private void sysDataGridViewCalendar_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                //Handle more than 1 rows addition.
                if (m_CkBox == null)
                {
                    // No header box exists when the "Select All" column is hidden.
                }
                else if (e.RowCount > 1)
                {
                    // Example: 5 grid rows with all 5 cached as true make the header Checked and
                    // rerun the handler to mark and repaint; 3 of 5 true makes it Indeterminate
                    // instead.
                    if (true == CKBoxValue)
                    {
                        if (sysDataGridViewCalendar.RowCount == sysDataGridViewCalendar.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            //Set top Most Check Box as check.
                            m_CkBox.CheckState = CheckState.Checked;

                            //Call checked event to reflect accordingly.
                            m_CkBox_CheckedChanged(sender, e);
                        }
                        else
                        {
                            //stop processing chked events.
                            ProcessChkedChange = m_CkBox.Checked;
                            // Only some rows selected: the header shows Indeterminate, and the
                            // flag is cleared beforehand when the change raises CheckedChanged, so
                            // it cannot clear the existing selections.
                            m_CkBox.CheckState = CheckState.Indeterminate;
                        }
                    }
                    else
                    {
                        //Change check box value and return..
                        ProcessChkedChange = !m_CkBox.Checked;
                        // ProcessChkedChange was set just before to !Checked, so this change is
                        // suppressed only when the box was Checked or Indeterminate, the only
                        // cases where CheckedChanged fires.
                        m_CkBox.CheckState = CheckState.Unchecked;
                        // When every row is unselected the handler is run directly to write false
                        // into each cached row and repaint.
                        if (sysDataGridViewCalendar.RowCount == sysDataGridViewCalendar.m_dtCacheSource.Select("[Select All] = false").Length)
                        {
                            //Call checked event to reflect accordingly.
                            m_CkBox_CheckedChanged(sender, e);
                        }
                    }
                }
                else
                {
                    // Suppression is armed for the first header change and forced back to true
                    // after both, so a flag that was not consumed cannot swallow a later user
                    // change.
                    ProcessChkedChange = false;
                    m_CkBox.Checked = CKBoxValue;
                    if (true == CKBoxValue)
                    {
                        m_CkBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        m_CkBox.CheckState = CheckState.Unchecked;
                    }
                    ProcessChkedChange = true;

                    //Assign As It is to the element properties.
                    sysDataGridViewCalendar.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }

                //Select the First Row.
                if (e.RowIndex == 0)
                {
                    //Show Mail Meta Info..
                    DataGridViewCellEventArgs l_Arg = new DataGridViewCellEventArgs(1, e.RowIndex);
                    // Column 1 is arbitrary because CellClick reads only the row; this raises
                    // eGetCalendarObject for the first row.
                    sysDataGridViewCalendar_CellClick(sender, l_Arg);
                }
            }
            catch (Exception ex)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "sysDataGridViewCalendar_RowsAdded", ex);
            }
        }

        /// <summary>
        /// Toggle selection of CkBox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewCalendar_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                //Get Row Index.
                int l_RowIndex = sysDataGridViewCalendar.HitTest(e.X, e.Y).RowIndex;
                // Clicks on the header row or empty grid area hit-test to a negative row and are
                // ignored.
                if (l_RowIndex < 0)
                {
                    return;
                }

                int l_ColumnIndex = sysDataGridViewCalendar.HitTest(e.X, e.Y).ColumnIndex;

                if (e.Button == MouseButtons.Right)
                {
                    //Deselect current row and select the clicked one.
                    sysDataGridViewCalendar.SelectedRows[0].Selected = false;
                    // Moves the selection to the right-clicked row before the owner is told, so
                    // the owner's handling sees that row selected.
                    sysDataGridViewCalendar.Rows[l_RowIndex].Selected = true;

                    if (null != evt_RightClick)
                    {
                        evt_RightClick(sysDataGridViewCalendar["Tag", l_RowIndex].Value, l_RowIndex, l_ColumnIndex);
                    }
                }

                if (e.Button == MouseButtons.Left)
                {
                    //Check for Column Index is 0.
                    if (l_ColumnIndex == sysDataGridViewCalendar.Columns["Select All"].Index)
                    {
                        //Now Check for the Row values.
                        if (Convert.ToBoolean(sysDataGridViewCalendar[l_ColumnIndex, l_RowIndex].Value) == true)
                        {
                            //Check for top Most CkBox.
                            if (sysDataGridViewCalendar.RowCount == sysDataGridViewCalendar.m_dtCacheSource.Select("[Select All] = true").Length)
                            {
                                // Setting ProcessChkedChange to Checked before the switch
                                // suppresses the handler only from Unchecked, where Checked flips
                                // to true; from Indeterminate Checked stays true and no event
                                // fires.
                                if (m_CkBox.CheckState == CheckState.Unchecked || m_CkBox.CheckState == CheckState.Indeterminate)
                                {
                                    //stop processing chked events.
                                    ProcessChkedChange = m_CkBox.Checked;
                                    //Set Top level checkbox as checked.
                                    m_CkBox.CheckState = CheckState.Checked;

                                    if (null != evt_TopCkBoxChecked)
                                    {
                                        evt_TopCkBoxChecked(true);
                                    }
                                }
                            }
                            else
                            {
                                // Example: 4 rows, header Unchecked, the clicked row now true with
                                // 1 of 4 selected: the owner gets true, the flag is armed, and the
                                // header turns Indeterminate without the handler clearing rows.
                                if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                {
                                    if (m_CkBox.CheckState == CheckState.Unchecked)
                                    {
                                        if (null != evt_TopCkBoxChecked)
                                        {
                                            evt_TopCkBoxChecked(true);
                                        }
                                    }

                                    //stop processing chked events.
                                    ProcessChkedChange = m_CkBox.Checked;
                                    //Set Top level checkbox as Partial.
                                    m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                        else
                        {
                            //Now Check for the Row values.
                            if (Convert.ToBoolean(sysDataGridViewCalendar[l_ColumnIndex, l_RowIndex].Value) == false)
                            {
                                //Check for top Most CkBox.
                                if (sysDataGridViewCalendar.RowCount == sysDataGridViewCalendar.m_dtCacheSource.Select("[Select All] = false").Length)
                                {
                                    // Both Checked and Indeterminate have Checked true, so
                                    // switching to Unchecked always raises CheckedChanged here,
                                    // which the flag just set to false suppresses.
                                    if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Indeterminate)
                                    {
                                        //stop processing chked events.
                                        ProcessChkedChange = false;
                                        //Set Top level checkbox as unchecked.
                                        m_CkBox.CheckState = CheckState.Unchecked;

                                        if (null != evt_TopCkBoxChecked)
                                        {
                                            evt_TopCkBoxChecked(false);
                                        }
                                    }
                                }
                                else
                                {
                                    // Some rows remain selected, so the header shows
                                    // Indeterminate; the owner is not notified in this case.
                                    if (m_CkBox.CheckState == CheckState.Checked || m_CkBox.CheckState == CheckState.Unchecked)
                                    {
                                        //stop processing chked events.
                                        ProcessChkedChange = m_CkBox.Checked;
                                        //Set Top level checkbox as Partial.
                                        m_CkBox.CheckState = CheckState.Indeterminate;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "sysDataGridViewCalendar_MouseClick", ex);
            }
        }

        private void sysDataGridViewCalendar_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Every header click reports row 0; with no rows the indexing throws and the catch
                // logs it, so nothing is raised.
                object l_MailId = sysDataGridViewCalendar.Rows[0].Cells["Tag"].Value;
                if (l_MailId != null && null != eGetCalendarObject)
                {
                    eGetCalendarObject(l_MailId);
                }
            }
            catch (Exception ex)
            {
                //Catch Here.
                MainUserControl.LogError("CalendarsViewUserControl", "sysDataGridViewCalendar_ColumnHeaderMouseClick", ex);
            }
        }

        #endregion Control Events Handling
    }
}
