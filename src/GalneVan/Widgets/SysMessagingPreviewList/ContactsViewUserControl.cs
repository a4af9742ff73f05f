/*
 * Shows contacts in a virtual-mode grid with a header check box that selects or clears every row,
 * and reports chosen contacts to listeners through events. The constructor builds grid columns
 * from a schema DataTable. AssignDataTable, UpdateContactsViewUserCtrl and
 * ClearContactsViewUserCtrl load, repaint and empty the grid, and move to the grid's thread when
 * needed. Selection lives in the "Select All" column of the grid's m_dtCacheSource; the header
 * box, CKBoxValue and per-row clicks are kept in step with it, and ProcessChkedChange skips one
 * CheckedChanged pass when the code sets the box itself. Each row's "Tag" cell carries the object
 * handed to listeners.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Tools.AlvaVan;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    public partial class ContactsViewUserControl : MVPUserControlView
    {
        #region Variable Declarations

        /// <summary>
        /// Header select-all box laid over the first column header. It is created only in the Load
        /// handler and only when the "Select All" column is visible, so it stays null otherwise,
        /// and several methods test for that.
        /// </summary>
        private CheckBox m_CkBox;
        /// <summary>
        /// Select-all state set by the host through CheckCkBox or StoreCkBoxValue. RowsAdded reads
        /// it to choose the header box state and the value written into newly added rows.
        /// </summary>
        private bool CKBoxValue;
        /// <summary>
        /// One-shot skip flag for m_CkBox_CheckedChanged. When it is false, the next CheckedChanged
        /// call only resets it to true and returns, leaving rows untouched. Code that sets the box
        /// state sets it false exactly when that assignment will flip the box's Checked property
        /// and so raise CheckedChanged.
        /// </summary>
        private bool ProcessChkedChange; //Bug:18614-To Check any Event Occurs when we Click Indeterminate CheckBox.
        #endregion

        #region Definitions

        /// <summary>
        /// Column schema passed to the second constructor. CellPainting indexes it by grid column
        /// index, which matches because columns are added in the table's order. It stays null with
        /// the parameterless constructor, and that turns header image painting off.
        /// </summary>
        private DataTable m_DataTable = null;

        // Functions
        public delegate void GetContactObject(object p_ContactObj);
        /// <summary>
        /// Raised with a row's "Tag" cell value on cell click, when a batch of rows starting at row
        /// 0 is added, and after a header click.
        /// </summary>
        public event GetContactObject eGetContactObject;
        public delegate void del_TopCkBoxChecked(bool p_Checked);
        /// <summary>
        /// These three delegates let AssignDataTable, UpdateContactsViewUserCtrl and
        /// ClearContactsViewUserCtrl call themselves again on the grid's thread.
        /// </summary>
        private delegate void m_AssignDataTable(DataTable p_Dt);
        private delegate void m_Refresh();
        private delegate void m_Clear();
        /// <summary>
        /// Raised with the box state when the user clicks the header box, and with true or false
        /// when row clicks leave every row selected or cleared.
        /// </summary>
        public event del_TopCkBoxChecked evt_TopCkBoxChecked;
        public delegate void del_RightClick(object p_MailId, int RowIndex, int ColumnIndex);
        /// <summary>
        /// Raised on a right click over a data row, with that row's "Tag" value and the hit row and
        /// column indexes.
        /// </summary>
        public event del_RightClick evt_RightClick;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ContactsViewUserControl()
        {
            // No grid columns are built here, so only the designer layout exists.
            CKBoxValue = false;
            ProcessChkedChange = true;
            InitializeComponent();
        }

        /// <summary>
        /// Builds one grid column per DataColumn, in table order. Bool columns get check boxes,
        /// Image or Bitmap columns get image cells, and all other types get text cells.
        /// </summary>
        public ContactsViewUserControl(DataTable p_ColsDataTable)
        {
            CKBoxValue = false;
            ProcessChkedChange = true;
            InitializeComponent();
            m_DataTable = p_ColsDataTable;

            DataGridViewColumn policy = null;

            foreach (DataColumn dc in p_ColsDataTable.Columns)
            {
                if (dc.DataType == typeof(bool))
                {
                    policy = new DataGridViewCheckBoxColumn();
                }
                else if (dc.DataType == typeof(Image) || (dc.DataType == typeof(Bitmap)))
                {
                    policy = new DataGridViewImageColumn();
                    // With a null NullValue, empty image cells paint blank instead of the default
                    // missing-image icon.
                    policy.DefaultCellStyle.NullValue = null;
                }
                else
                {
                    policy = new DataGridViewTextBoxColumn();
                }

                // The "Select All" column and every Bitmap column become fixed 20-pixel, centred,
                // non-resizable columns with no header text. Bitmap headers get their image from
                // CellPainting instead.
                if (dc.ColumnName == "Select All" || dc.DataType == typeof(Bitmap))
                {
                    policy.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    policy.Name = dc.ColumnName;
                    policy.HeaderText = "";
                    policy.Width = 20;
                    policy.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    policy.Resizable = DataGridViewTriState.False;
                }
                else
                {
                    policy.Name = dc.ColumnName;
                }
                // A missing "Hidden" property converts to false, so a column is visible unless the
                // schema marks it hidden.
                if (Convert.ToBoolean(dc.ExtendedProperties["Hidden"]))
                {
                    policy.Visible = false;
                }
                this.sysDataGridViewContacts.Columns.Add(policy);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Method is Used to Bind Contacts DataTable to CDataGridView
        /// </summary>
        /// <param name="p_DataTable"></param>
        public void AssignDataTable(DataTable p_DataTable)
        {
            try
            {
                // Invoke is synchronous, so a call from a worker thread returns only after the
                // grid has taken the table on its own thread.
                if (sysDataGridViewContacts.InvokeRequired)
                {
                    sysDataGridViewContacts.Invoke(new m_AssignDataTable(this.AssignDataTable), new object[] { p_DataTable });
                }
                else
                {
                    sysDataGridViewContacts.SetVirtualDataSource(p_DataTable);
                    // A null table is still passed to the grid. Only then does the header box stay
                    // disabled; ClearContactsViewUserCtrl disables it again.
                    if (p_DataTable != null && m_CkBox != null)
                    {
                        this.m_CkBox.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed here, as in the other public methods, so
                // callers never see a failure.
                MainUserControl.LogError("ContactsViewUserControl", "AssignDataTable", ex);
            }
        }

        /// <summary>
        /// Method is Used to Refresh the ContactsViewUserControl
        /// </summary>
        public void UpdateContactsViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewContacts.InvokeRequired)
                {
                    sysDataGridViewContacts.Invoke(new m_Refresh(this.UpdateContactsViewUserCtrl));
                }
                else
                {

                    // Repaints through the grid's own update routine without changing its data
                    // source.
                    sysDataGridViewContacts.UpdateSysGridView();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "Refresh", ex);
            }

        }

        /// <summary>
        /// This Method is Used to Check Primary Ck Box
        /// </summary>
        /// <param name="p_Check"></param>
        public void CheckCkBox(bool p_Check)
        {
            try
            {
                // CKBoxValue is stored first so that RowsAdded later sees the same state. Changing
                // Checked raises CheckedChanged, which writes the value into every cached row. If
                // the box was never created, the exception is caught and logged.
                CKBoxValue = p_Check;
                m_CkBox.Checked = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "CheckCkBox", ex);
            }
        }

        /// <summary>
        /// This Method is Used to Update Current Folder Name
        /// </summary>
        /// <param name="p_folderName"></param>
        public void UpdateCurrentFolderName(string p_folderName)
        {
            try
            {                
                // Unlike the grid methods, this sets the label with no move to the UI thread.
                label_SectionName.Text = p_folderName; 
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "UpdateCurrentFolderName", ex);
            }

        }

        public void ClearContactsViewUserCtrl()
        {
            try
            {
                if (sysDataGridViewContacts.InvokeRequired)
                {
                    // Uses the same re-invocation on the grid's thread as AssignDataTable.
                    sysDataGridViewContacts.Invoke(new m_Clear(this.ClearContactsViewUserCtrl));
                }
                else
                {
                    sysDataGridViewContacts.Rows.Clear();
                    //To Disable Check Box When DataSource is if it is NULL
                    if (m_CkBox != null)
                    {
                        this.m_CkBox.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "ClearContactsViewUserCtrl", ex);
            }
        }

        public void StoreCkBoxValue(bool p_Check)
        {
            try
            {
                // Records the state without touching the box or any row. It takes effect when rows
                // are next added.
                CKBoxValue = p_Check;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "CheckCkBox", ex);
            }
        }

        #endregion

        #region EventHandlers
        /// <summary>
        /// Cell Click Event Raises When user Clicks Particular Cell
        /// We Captures the Contacts Information and passes the same through event to Chief Event Broker
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewContacts_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row -1 is the column header, which carries no contact.
                if (e.RowIndex == -1)
                {
                    return;
                }
                // The contact comes from the row's "Tag" column, whichever cell was clicked.
                object ContactData = sysDataGridViewContacts.Rows[e.RowIndex].Cells["Tag"].Value;
                this.eGetContactObject(ContactData);                
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "sysDataGridViewContacts_CellClick", ex);
            }
        }

        /// <summary>
        /// Load Event Handler
        /// We Placed CheckBox On Top Of DataGridView to Provide a User Interface to Select ALl or NodeSelectAll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContactsViewUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                //To Skip Paint, When Select All(CheckBox) Column is Hidden.
                if (sysDataGridViewContacts.Columns["Select All"].Visible == false)
                {
                    return;
                }
                // The box is created only now, so m_CkBox is null until the control has loaded.
                m_CkBox = new System.Windows.Forms.CheckBox();
                // Get the column header cell bounds   
                Rectangle rect = this.sysDataGridViewContacts.GetCellDisplayRectangle(0, -1, true);
                // Centres the 16 by 16 box in the header of column 0, which assumes "Select All"
                // is the first column. For a header 20 wide and 18 high, x = 10 - 8 + 1 = 3 and y
                // = 9 - 8 = 1.
                m_CkBox.Size = new System.Drawing.Size(16, 16);
                m_CkBox.BackColor = Color.Transparent;                
                System.Drawing.Point p = new Point(rect.Width / 2 -
                      m_CkBox.Width / 2 + 1, rect.Height / 2 - m_CkBox.Height / 2);
                m_CkBox.Location = p;                
                m_CkBox.CheckedChanged += this.m_CkBox_CheckedChanged;
                m_CkBox.MouseClick += this.m_CkBox_MouseClick;
                // The box is added to the grid's own controls, so its location is relative to the
                // grid.
                sysDataGridViewContacts.Controls.Add(m_CkBox);
                // The box stays disabled until AssignDataTable supplies a non-null table.
                this.m_CkBox.Enabled = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "ContactsViewUserControl_Load", ex);
            }
        }

        /// <summary>
        /// MouseClick Event to Raise a User Arguements Event
        /// Check Menu Function 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_CkBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Runs after the click has already toggled the box and CheckedChanged has updated the
            // rows. This handler only settles the state and tells listeners.
            try
            {
                //To Avoid Indeterminate State and Trigger MouseClick Event
                if (m_CkBox.CheckState == CheckState.Indeterminate)
                {
                    // Going from Indeterminate to Unchecked flips Checked from true to false.
                    // CheckedChanged then clears every cached row before listeners are told false.
                    m_CkBox.CheckState = CheckState.Unchecked;
                }

                //To Select All Check in ChiefBroker SelectAll Event Handler
                if (null != evt_TopCkBoxChecked)
                {
                    //Parameter Also Indicates The State of CkBox, When Checked - True/UnChecked - False
                    evt_TopCkBoxChecked(m_CkBox.Checked);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "m_CkBox_MouseClick", ex);
            }
        }

        /// <summary>
        /// This Event Handler is for ClickLeft and MenuFunction CheckBox
        /// When We Click Left, Event Handler is triggered using Click event and in current Event Handler - m_CkBox_MouseClick
        /// Event is called
        /// Upon Selection of Menu Functions in MailExaminer, No Click Event may be occurs, so That triggers only the Current Event.
        /// Same thing we are doing for UnChecked State
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_CkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A skipped pass resets the flag, so only one event is ever swallowed.
                if (ProcessChkedChange == false)
                {
                    ProcessChkedChange = true;
                    return;
                }
                // Only Checked selects all rows. Both Unchecked and Indeterminate fall into the
                // clearing branch, which is why moves from Unchecked into Indeterminate set
                // ProcessChkedChange false first.
                if (m_CkBox.CheckState == CheckState.Checked)
                {
                    // The selection is changed by writing to the grid's cached table, and Refresh
                    // below repaints the cells from it.
                    if (null != sysDataGridViewContacts.m_dtCacheSource)
                    {
                        for (int i = 0; i < sysDataGridViewContacts.m_dtCacheSource.Rows.Count; i++)
                        {
                            sysDataGridViewContacts.m_dtCacheSource.Rows[i]["Select All"] = true;
                        }
                    }
                }
                else
                {
                    if (null != sysDataGridViewContacts.m_dtCacheSource)
                    {
                        for (int i = 0; i < sysDataGridViewContacts.m_dtCacheSource.Rows.Count; i++)
                        {
                            sysDataGridViewContacts.m_dtCacheSource.Rows[i]["Select All"] = false;
                        }
                    }
                }
                sysDataGridViewContacts.Refresh();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "m_CkBox_CheckedChanged", ex);
            }
        }

        private void sysDataGridViewContacts_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// This Event Handler is Introduced for Functional Purpose
        /// When we Get Contacts DataSource, We Assign that to CDataGridView and we are taking DataGridView Column as a
        /// SelectAll (CheckBox Column)
        /// If we double click on Top CheckBox, Contacts will gets Repaint, so to avoid this we took care 
        /// RowAdded Event, So this will be raised whenever DataSource is assigned to DataGridView and then we process the
        /// Required Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewContacts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                if (m_CkBox == null)
                {
                    // No header box exists when the "Select All" column is hidden.
                }
                else if (e.RowCount > 1)
                {
                    // More than one row arrives at once, as when a data source is assigned. The
                    // box state comes from CKBoxValue and from how many cached rows are selected.
                    if(this.CKBoxValue == true)
                    {
                        // All rows are selected, so the box is set Checked and CheckedChanged is
                        // called directly. The assignment raises nothing when the box is already
                        // checked, and the direct call still writes true to every row and
                        // repaints.
                        if (this.sysDataGridViewContacts.RowCount == sysDataGridViewContacts.m_dtCacheSource.Select("[Select All] = true").Length)
                        {
                            m_CkBox.CheckState = CheckState.Checked;
                            m_CkBox_CheckedChanged(sender, e);
                        }
                        else
                        {
                            // Example: the box is Unchecked and 4 of 10 rows are selected. The
                            // flag becomes false, the assignment flips Checked to true, and the
                            // raised CheckedChanged only resets the flag, so all 10 values stay.
                            // From Checked no event fires and the flag stays true.
                            this.ProcessChkedChange = m_CkBox.CheckState != CheckState.Unchecked;
                            m_CkBox.CheckState = CheckState.Indeterminate;
                        }
                    }
                    else
                    {
                        // The flag is false only when the box was Checked or Indeterminate, the
                        // two cases where setting Unchecked raises CheckedChanged; that pass is
                        // then skipped.
                        this.ProcessChkedChange = m_CkBox.CheckState == CheckState.Unchecked;
                        m_CkBox.CheckState = CheckState.Unchecked;
                        // When every cached row is already false, CheckedChanged is called
                        // directly, with the flag true again, to write false to all rows and
                        // repaint.
                        if(this.sysDataGridViewContacts.RowCount  == sysDataGridViewContacts.m_dtCacheSource.Select("[Select All] = false").Length)
                        {
                            m_CkBox_CheckedChanged(sender, e);
                        }
                    }               
                }
                else
                {
                    // A single added row: the box follows CKBoxValue with change handling
                    // suppressed, so other rows keep their values, and only the new row gets
                    // CKBoxValue.
                    ProcessChkedChange = false;
                    m_CkBox.Checked = CKBoxValue;
                    if(true == this.CKBoxValue)
                    {
                        m_CkBox.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        m_CkBox.CheckState = CheckState.Unchecked;
                    }
                    // The flag is reset here because the assignments above may have raised no
                    // event to use it up.
                    ProcessChkedChange = true;
                    // The grid row index is used directly as the cache row index.
                    sysDataGridViewContacts.m_dtCacheSource.Rows[e.RowIndex]["Select All"] = CKBoxValue;
                }
                // When a batch starts at row 0, a click on column 1 of that row is simulated, so
                // listeners receive the first contact.
                if (e.RowIndex == 0)
                {
                    DataGridViewCellEventArgs dcea = new DataGridViewCellEventArgs(1, e.RowIndex);
                    sysDataGridViewContacts_CellClick(sender, dcea);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "sysDataGridViewContacts_RowsAdded", ex);
            }
        }

        /// <summary>
        /// Paint Event Raises when we assign DataSource CDataGridView, if they are any columns with Bitmap Object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewContacts_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (null != this.sysDataGridViewContacts && null != m_DataTable && e.ColumnIndex >= 0)
                {
                    // Only header cells of Bitmap columns are drawn here. The image stored under
                    // the column's "Image" extended property is stretched over the header, and
                    // Handled skips the default header painting.
                    if ((e.RowIndex == -1) && ((m_DataTable.Columns[e.ColumnIndex].DataType == typeof(Bitmap))))
                    {
                        e.Graphics.DrawImage((Image)(m_DataTable.Columns[e.ColumnIndex].ExtendedProperties["Image"]), e.CellBounds);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "sysDataGridViewContacts_CellPainting", ex);
            }
        }

        /// <summary>
        /// If we Not Handled Mouse Click Event, it is not possible to track Double Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysDataGridViewContacts_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {

                // A click on the header or on empty space gives a negative row index and is
                // ignored.
                int rowidx = sysDataGridViewContacts.HitTest(e.X, e.Y).RowIndex;
                int colidx;
                if (rowidx < 0)
                {
                    return;
                }
                colidx = sysDataGridViewContacts.HitTest(e.X, e.Y).ColumnIndex;
                if (e.Button == MouseButtons.Right)
                {
                    // Selection is by full row. The first selected row is deselected and the
                    // clicked one selected, so the right-clicked contact is highlighted before
                    // listeners are told.
                    this.sysDataGridViewContacts.SelectedRows[0].Selected = false;
                    this.sysDataGridViewContacts.Rows[rowidx].Selected = true;
                    if (null != evt_RightClick)
                    {
                        evt_RightClick(this.sysDataGridViewContacts["Tag", rowidx].Value, rowidx, colidx);
                    }
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // A left click in the "Select All" column works out the box state again from
                    // the clicked cell and the count of selected cached rows, without rewriting
                    // any row.
                    if (colidx == sysDataGridViewContacts.Columns["Select All"].Index)
                    {
                        //Bug:18614-To Check any Event Occurs when we Click Indeterminate CheckBox.
                        //If Users Click Indeterminate CheckBox, Checked Changed Event will be raised
                        if (Convert.ToBoolean(sysDataGridViewContacts[colidx, rowidx].Value) == true)
                        {
                            // Every row is now selected, so the box becomes Checked. From
                            // Unchecked the flag is false and the raised CheckedChanged is
                            // skipped; from Indeterminate no event fires and the flag stays true.
                            if (this.sysDataGridViewContacts.RowCount == this.sysDataGridViewContacts.m_dtCacheSource.
                                Select("[Select All] = true").Length)
                            {
                                if (this.m_CkBox.CheckState == CheckState.Unchecked || this.m_CkBox.CheckState
                                    == CheckState.Indeterminate)
                                {
                                    ProcessChkedChange = this.m_CkBox.CheckState == CheckState.Indeterminate;
                                    this.m_CkBox.CheckState = CheckState.Checked;
                                    evt_TopCkBoxChecked(true);
                                }
                            }
                            else
                            {
                                // Some but not all rows are selected, so the box goes
                                // Indeterminate. When it was Unchecked, listeners are told true
                                // before the change.
                                if (this.m_CkBox.CheckState == CheckState.Checked || this.m_CkBox.CheckState ==
                                    CheckState.Unchecked)
                                {
                                    if (this.m_CkBox.CheckState == CheckState.Unchecked)
                                    {
                                        evt_TopCkBoxChecked(true);
                                    }
                                    ProcessChkedChange = this.m_CkBox.CheckState == CheckState.Checked;
                                    this.m_CkBox.CheckState = CheckState.Indeterminate;
                                }
                            }
                        }
                        else
                        {
                            if (Convert.ToBoolean(sysDataGridViewContacts[colidx, rowidx].Value) == false)
                            {
                                // Every row is now cleared, so the box becomes Unchecked with its
                                // CheckedChanged pass skipped, and listeners are told false.
                                if (this.sysDataGridViewContacts.RowCount == this.sysDataGridViewContacts.m_dtCacheSource.
                                    Select("[Select All] = false").Length)
                                {
                                    if (this.m_CkBox.CheckState == CheckState.Checked || this.m_CkBox.CheckState ==
                                        CheckState.Indeterminate)
                                    {
                                        ProcessChkedChange = false;
                                        this.m_CkBox.CheckState = CheckState.Unchecked;
                                        evt_TopCkBoxChecked(false);
                                    }
                                }
                                else
                                {
                                    // Some rows are still selected, so the box goes Indeterminate.
                                    // The flag is set so that a change from Checked, which raises
                                    // no event, leaves it true.
                                    if (this.m_CkBox.CheckState == CheckState.Checked || this.m_CkBox.CheckState ==
                                        CheckState.Unchecked)
                                    {
                                        ProcessChkedChange = this.m_CkBox.CheckState == CheckState.Checked;
                                        this.m_CkBox.CheckState = CheckState.Indeterminate;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "sysDataGridViewContacts_MouseClick", ex);
            }
        }

        private void sysDataGridViewContacts_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // After a header click, row 0's contact is reported if there is one and a listener
                // is subscribed.
                object ContactData = sysDataGridViewContacts.Rows[0].Cells["Tag"].Value;
                if (null != ContactData && null != eGetContactObject)
                {
                    this.eGetContactObject(ContactData);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("ContactsViewUserControl", "sysDataGridViewContacts_ColumnHeaderMouseClick", ex);
            }
        }
        #endregion       
    }
}
