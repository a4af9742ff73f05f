/*
 * Shows contacts in a virtual-mode grid with a check box column and a header check box that checks
 * or unchecks every row of the folder being shown. Two tables are kept: one with every known
 * contact, and a folder table built from it by FolderIDString, which is the grid's data source.
 * Check changes made in the grid are copied back to the all-contacts table by UniqueContactID.
 * Callers load a folder with SetContactOfSelectedFolder, add or remove rows, and read the checked
 * ContactIDs or rows back, while the host is told which contact is shown through
 * OnFetchingContact. UI work that may start on another thread is re-run on the UI thread with
 * Invoke, and most methods log errors through MainUserControl.LogError instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using TORTEZA.SysMessagingItems;
using CoreDataTree.UI.MailPreview;
using GalneVan.Tools.SysDataGridView;


namespace GalneVan.Widgets.SysMessagingPreviewList.Contacts
{
    /// <summary>
    /// Column 0 is the check box column and column 1 the attachment image column. CellClick, the
    /// header check box position and the header image all depend on the order set in
    /// CreateColumnforGridView.
    /// </summary>
    public class ContactListView : UserControl
    {
        /// <summary>
        /// Set just before code changes m_chkBox.Checked itself, so that m_chkBox_CheckedChanged
        /// clears it and skips updating every row. It must only be set when Checked really changes,
        /// because only then does the handler run to clear it.
        /// </summary>
        bool m_bCheckTopCkBoxIndirectly;
        /// <summary>
        /// Every contact across all folders. Rows are matched to folder rows by UniqueContactID and
        /// grouped into folders by FolderIDString.
        /// </summary>
        DataTable m_objAllContactDT;
        /// <summary>
        /// Rows of the folder being shown. DataView.ToTable creates them, so they are separate
        /// DataRow objects from those in m_objAllContactDT. This table is the grid's virtual data
        /// source.
        /// </summary>
        DataTable m_SelectedContactDT;
        /// <summary>
        /// Pixel widths (25 and 19) that ResizeGridColumn applies again on every resize and
        /// refresh.
        /// </summary>
        int CheckBoxColumnWidth;
        int AttachImgColumnWidth;
        /// <summary>
        /// Header check box laid over the header cell of column 0.
        /// </summary>
        CheckBox m_chkBox;
        ContextMenuStrip ObjContextMenu;
        /// <summary>
        /// Fills new rows from ContactItem objects for both AddContact overloads.
        /// </summary>
        ContactPresenter m_objPresent;

        #region OnFetchingContact Event
        /// <summary>
        /// Raised with a row's ContactID cell value, or with null when the folder is empty. Only
        /// the double-click handler uses the returned object, to open the detail dialog; every
        /// other caller ignores it.
        /// </summary>
        public event FetchContactObject OnFetchingContact;
        public delegate object FetchContactObject(object p_obj);
        #endregion

        #region OnGetHightlightToken Event
        /// <summary>
        /// Asked on double click for the tokens passed to DetailContactControl with the contact.
        /// Without a subscriber, null is passed.
        /// </summary>
        public event OnGetHightlightTokenDelegate OnGetHightlightToken;
        public delegate Dictionary<string, HighlightTokens[]> OnGetHightlightTokenDelegate();
        #endregion

        #region OnMouseRightCLick Event
        /// <summary>
        /// Raised on a right click after the clicked row is selected and before the context menu is
        /// shown, so subscribers see the new selection.
        /// </summary>
        public event OnMouseRightCLick e_OnMouseRightCLick;
        public delegate void OnMouseRightCLick();
        #endregion

        #region  Public Properties

        /// <summary>
        /// Data Table which contains the contacts of the selected folder
        /// </summary>
        public DataTable ContactDataTable
        {
            get
            {
                return m_SelectedContactDT;
            }

            set
            {
                // The test is on the current field, not on value. When a folder table already
                // exists, value is stored as given. Otherwise value is ignored and an empty
                // contacts table is created.
                if (m_SelectedContactDT != null)
                {
                    m_SelectedContactDT = value;
                }
                else
                {
                    m_SelectedContactDT = DataStore.GetEmptyContactsFieldsDT();
                }
            }
        }

        /// <summary>
        /// Data Table which contains all contacts
        /// </summary>
        internal DataTable AllContactDataTable
        {
            get
            {
                return m_objAllContactDT;
            }

            set
            {
                // Same rule as ContactDataTable: value is stored only when a table is already
                // held, otherwise an empty contacts table replaces it.
                if (m_objAllContactDT != null)
                {
                    m_objAllContactDT = value;
                }
                else
                {
                    m_objAllContactDT = DataStore.GetEmptyContactsFieldsDT();
                }
            }
        }

        /// <summary>
        /// Context menu shown on right click
        /// </summary>
        public ContextMenuStrip Context_RightClick_Menu
        {
            get
            {
                return ObjContextMenu;
            }

            // With a null menu, a right click still selects the row and raises e_OnMouseRightCLick
            // but shows nothing.
            set
            {
                ObjContextMenu = value;
            }
        }

        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ContactListView()
        {
            // Fields get known values before the try, so a failure inside it is logged and leaves
            // a partly built control instead of an exception.
            m_bCheckTopCkBoxIndirectly = false;
            CheckBoxColumnWidth = 25;
            AttachImgColumnWidth = 19;
            m_objAllContactDT = null;
            m_SelectedContactDT = null;
            m_chkBox = null;
            ObjContextMenu = null;
            m_objPresent = null;
            components = null;

            string strException = "ContactListView[default]";

            try
            {
                InitializeComponent();

                // Starts with no contacts but with the contact columns, so later Select and
                // RowFilter calls on FolderIDString, UniqueContactID and CheckBox find their
                // columns.
                m_objAllContactDT = DataStore.GetEmptyContactsFieldsDT();
                Init();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="p_objContactDT">DataTable which contains all contacts</param>
        public ContactListView(DataTable p_objContactDT)
        {
            m_bCheckTopCkBoxIndirectly = false;
            CheckBoxColumnWidth = 25;
            AttachImgColumnWidth = 19;
            m_objAllContactDT = null;
            m_SelectedContactDT = null;
            m_chkBox = null;
            ObjContextMenu = null;
            m_objPresent = null;
            components = null;

            string strException = "ContactListView[Datatable]";

            try
            {
                InitializeComponent();

                // The supplied table is stored by reference, so the caller and this control work
                // on the same rows; a null argument is stored as null.
                m_objAllContactDT = p_objContactDT;
                Init();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        #region  Control Event Handler

        /// <summary>
        /// Opens a modal detail dialog for the double-clicked row. Column 0 is skipped so clicks on
        /// the check box do not open it, and RowIndex -1, the header, is skipped too.
        /// </summary>
        private void sysDataGridContactView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string strException = "sysDataGridContactView_CellDoubleClick";
            object objContact = null;
            DetailContactControl objContactView = null;
            Dictionary<string, HighlightTokens[]> dicHightToken = null;

            try
            {
                if (e.ColumnIndex != 0 && e.RowIndex >= 0)
                {
                    if (OnFetchingContact != null)
                    {
                        objContact = OnFetchingContact(sysDataGridContactView.Rows[e.RowIndex].Cells["ContactID"].Value);
                    }

                    // Nothing opens when there is no subscriber or when it returns null.
                    if (objContact != null)
                    {
                        objContactView = new DetailContactControl();

                        if (OnGetHightlightToken != null)
                        {
                            dicHightToken = OnGetHightlightToken();
                        }

                        objContactView.AssignValues(objContact, dicHightToken);
                        // ShowDialog blocks until the dialog is closed.
                        objContactView.ShowDialog();
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
            finally
            {
                dicHightToken = null;
            }
        }

        private void sysDataGridContactView_MouseEnter(object sender, EventArgs e)
        {
            string strException = "sysDataGridContactView_MouseEnter";

            try
            {
                // Moves focus to the grid as soon as the pointer enters it, without needing a
                // click.
                sysDataGridContactView.Focus();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// Handles changes to the header check box. A user change disables the box and hands the
        /// row update to a worker thread. A change made by CheckUncheckOnlyTopCkBox arrives with
        /// the flag set; the flag is cleared and nothing else happens.
        /// </summary>
        private void m_chkBox_CheckedChanged(object sender, EventArgs e)
        {
            string strException = "m_chkBox_CheckedChanged";

            try
            {
                if (!m_bCheckTopCkBoxIndirectly)
                {
                    // Disabled so it cannot be toggled again while CheckAllCheckBox runs;
                    // CheckAllCheckBox enables it again at the end.
                    EnableDisableTopCKBox(false);

                    if (m_SelectedContactDT != null && m_SelectedContactDT.Rows.Count > 0)
                    {
                        // The thread only calls CheckAllCheckBox, which at once re-runs itself on
                        // the UI thread, so the row loop runs on the UI thread after this handler
                        // has returned.
                        Thread objProcessThread = new Thread(CheckAllCheckBox);
                        objProcessThread.Start();
                    }
                }
                else
                {
                    m_bCheckTopCkBoxIndirectly = false;
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// A click on the check box column copies that row's new check state into the matching
        /// all-contacts row and updates the header box. A click on any other cell only notifies
        /// OnFetchingContact.
        /// </summary>
        private void sysDataGridContactView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string strException = "sysDataGridContactView_CellClick";
            string strContactID = string.Empty;
            object objContact = null;
            DataRow[] arrContactRows = null;

            try
            {
                if (e.RowIndex >= 0)
                {
                    // disable grid while processing it reduces unexpected crash
                    EnableOrDisableGrid(false);

                    if (e.ColumnIndex == 0)
                    {
                        if (e.ColumnIndex == 0)
                        {
                            /*For Getting Data From Grid*/
                            strContactID = Convert.ToString(sysDataGridContactView["UniqueContactID", e.RowIndex].Value);

                            // Folder rows are separate objects from all-contacts rows, so the
                            // state is copied across by UniqueContactID. EscapeFilterValue stops a
                            // quote in the ID from ending the filter literal.
                            arrContactRows = m_objAllContactDT.Select("UniqueContactID= '" + EscapeFilterValue(strContactID) + "'");
                            if (arrContactRows.Length > 0)
                            {
                                // The grid's CheckBox cell is unboxed to bool; a null cell value
                                // makes the cast throw, which is logged, and finally still
                                // re-enables the grid.
                                arrContactRows[0]["CheckBox"] = (bool)sysDataGridContactView["CheckBox", e.RowIndex].Value;
                            }

                            // Example: in a folder of 3 rows where the first two are checked,
                            // checking the third makes the header box checked.
                            CheckUncheckOnlyTopCkBox();
                        }
                    }
                    else
                    {
                        if (OnFetchingContact != null)
                        {
                            objContact = OnFetchingContact(sysDataGridContactView.Rows[e.RowIndex].Cells["ContactID"].Value);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
            finally
            {
                objContact = null;
                // Runs even after a logged exception, so this handler never leaves the grid
                // disabled.
                EnableOrDisableGrid(true);
            }
        }

        /// <summary>
        /// A right click selects the row under the cursor, lets subscribers react, and then shows
        /// the context menu where the cursor is.
        /// </summary>
        private void sysDataGridContactView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string strException = "sysDataGridContactView_CellMouseClick";

            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    /*If you dont select item and directly right click mouse then the selection shifts to next row*/
                    sysDataGridContactView.Rows[e.RowIndex].Selected = true;

                    if (e_OnMouseRightCLick != null)
                    {
                        e_OnMouseRightCLick();
                    }

                    if (Context_RightClick_Menu != null)
                    {
                        // Control.MousePosition is in screen coordinates, which is what this Show
                        // overload takes.
                        Context_RightClick_Menu.Show(Control.MousePosition.X, Control.MousePosition.Y);
                        Context_RightClick_Menu.Focus();
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        private void sysDataGridContactView_Resize(object sender, EventArgs e)
        {
            // The fixed widths of the first two columns are applied again on every resize of the
            // grid.
            ResizeGridColumn();
        }

        #endregion

        #region InitilizationRegion

        /// <summary>
        /// Order matters. The columns must exist before AddCheckBox reads the header rectangle of
        /// column 0. The check box must exist before SetContactOfSelectedFolder calls UpdateGrid
        /// and CheckUncheckOnlyTopCkBox, which both use it.
        /// </summary>
        private void Init()
        {
            string strException = "Init";

            try
            {
                CreateColumnforGridView();
                m_chkBox = new CheckBox();
                m_chkBox.CheckedChanged += m_chkBox_CheckedChanged;
                AddCheckBox();
                // An empty folder ID takes the empty branch, which creates an empty contacts table
                // for the folder and binds it to the grid.
                SetContactOfSelectedFolder("");
                m_objPresent = new ContactPresenter();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        #endregion

        #region UtilitiesRegion Needed To Feed Grid
        [STAThread]
        private void CheckAllCheckBox()
        {
            string strException = "CheckAllCheckBox";
            string strContactID = string.Empty;
            DataRow[] arrContactRows = null;
            int iContLoop = 0;

            try
            {
                // When called from the worker thread started in m_chkBox_CheckedChanged, the whole
                // method is re-run on the UI thread and the worker's call then returns. The
                // finally block runs on both threads.
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(CheckAllCheckBox));
                    return;
                }

                for (int iLoop = 0; iLoop < m_SelectedContactDT.Rows.Count; iLoop++)
                {
                    m_SelectedContactDT.Rows[iLoop]["CheckBox"] = m_chkBox.Checked;

                    /*For Getting Data From Selected Contacts*/
                    strContactID = Convert.ToString(m_SelectedContactDT.Rows[iLoop]["UniqueContactID"]);

                    arrContactRows = m_objAllContactDT.Select("UniqueContactID= '" + EscapeFilterValue(strContactID) + "'");
                    if (arrContactRows.Length > 0)
                    {
                        // Row 0 of the folder table was set to the header state on the first pass,
                        // so this copies that same state to the matched all-contacts row.
                        arrContactRows[0]["CheckBox"] = (bool)m_SelectedContactDT.Rows[0]["CheckBox"];
                    }

                    iContLoop++;

                    /*To Refresh Grid*/
                    if (iContLoop == 200)
                    {
                        RefreshDataGridView();
                        iContLoop = 0;
                    }
                }

                // Enables the header box again after m_chkBox_CheckedChanged disabled it.
                EnableDisableTopCKBox(true);
                RefreshDataGridView();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
            finally
            {
                // Cleared in every case, so a leftover flag cannot swallow the user's next click
                // on the header box.
                m_bCheckTopCkBoxIndirectly = false;
            }
        }

        /// <summary>
        /// Sets the header box to checked only when the folder has rows and all of them are
        /// checked, and to unchecked otherwise, including for an empty folder. No row is changed.
        /// </summary>
        public void CheckUncheckOnlyTopCkBox()
        {
            string strException = "CheckUncheckOnlyTopCkBox";

            try
            {
                // Example: 5 rows with 5 checked makes the header box checked; 5 rows with 4
                // checked, or 0 rows, makes it unchecked.
                if (m_SelectedContactDT.Rows.Count > 0 && m_SelectedContactDT.Select("CheckBox= true").Length == m_SelectedContactDT.Rows.Count)
                {
                    if (m_chkBox.Checked)
                    {
                        // Returning here without setting the flag matters: Checked does not
                        // change, so no CheckedChanged event follows to clear the flag.
                        return;
                    }

                    // Tells m_chkBox_CheckedChanged that this change is not a user request to
                    // update every row.
                    m_bCheckTopCkBoxIndirectly = true;
                    m_chkBox.Checked = true;
                }
                else
                {
                    if (!m_chkBox.Checked)
                    {
                        return;
                    }

                    m_bCheckTopCkBoxIndirectly = true;
                    m_chkBox.Checked = false;
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// Used with Invoke to re-run a method on the UI thread with one argument; UpdateUI below
        /// is the form with no argument.
        /// </summary>
        internal delegate void UpdateUIWithParam(object p_obj);

        internal delegate void UpdateUI();

        /// <summary>
        /// Takes object instead of bool so it fits UpdateUIWithParam when re-invoked on the UI
        /// thread. A non-bool argument makes the cast throw, and the error is logged.
        /// </summary>
        private void EnableDisableTopCKBox(object p_bVal)
        {
            string strException = "EnableDisableTopCKBox";
            bool bEnable = false;

            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUIWithParam(EnableDisableTopCKBox), new object[] { p_bVal });
                }
                else
                {
                    bEnable = (bool)p_bVal;
                    m_chkBox.Enabled = bEnable;
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        [STAThread]
        private void CreateColumnforGridView()
        {
            string strException = "AddColumnToGridView";

            try
            {
                // The third argument sets visibility, so HasAttachment, Designation and the three
                // e-mail columns are added hidden.
                DataStore.AddColumnsToDataGridView("CheckBox", string.Empty, true, ColumnType.Checkbox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("IsAttachment", string.Empty, true, ColumnType.Image, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("HasAttachment", string.Empty, false, ColumnType.TextBox, ref sysDataGridContactView);

                DataStore.AddColumnsToDataGridView("FullName", ResourceFetcher.ContactGridColDispNames.FULLNAME, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("Company", ResourceFetcher.ContactGridColDispNames.COMPANY, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("Designation", string.Empty, false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress1", string.Empty, false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress2", string.Empty, false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("EmailAddress3", string.Empty, false, ColumnType.TextBox, ref sysDataGridContactView);

                DataStore.AddColumnsToDataGridView("BusinessPhone1", ResourceFetcher.ContactGridColDispNames.BUSINESSPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("HomePhone1", ResourceFetcher.ContactGridColDispNames.HOMEPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("MobilePhone1", ResourceFetcher.ContactGridColDispNames.MOBILEPHONE1, true, ColumnType.TextBox, ref sysDataGridContactView);

                // Below colums are hidden always, and used to keep track of contacts according to current folder and through out the application life.
                DataStore.AddColumnsToDataGridView("FolderIDString", string.Empty, false, ColumnType.TextBox, ref sysDataGridContactView);
                // UniqueContactID links a folder row to its all-contacts row. ContactID is the
                // value sent to OnFetchingContact and returned by the selection methods.
                DataStore.AddColumnsToDataGridView("UniqueContactID", string.Empty, false, ColumnType.TextBox, ref sysDataGridContactView);
                DataStore.AddColumnsToDataGridView("ContactID", string.Empty, false, ColumnType.TextBox, ref sysDataGridContactView);

                ResizeGridColumn();

                // Index 1 is the IsAttachment column, so its header shows the attachment image
                // instead of text.
                DataStore.AddImageToDataGridViewColumnHeader(1, AttachmentImageList.Images["Attachment"], ref sysDataGridContactView);
                sysDataGridContactView.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// Places the header check box over the header cell of column 0. GetCellDisplayRectangle
        /// with row -1 returns that header rectangle, and the box is added to the grid's own
        /// controls, so the rectangle's coordinates apply directly.
        /// </summary>
        private void AddCheckBox()
        {
            try
            {
                // Position
                Rectangle objCheckBoxPosition = sysDataGridContactView.GetCellDisplayRectangle(0, -1, true);

                // Size
                m_chkBox.Size = new Size(18, 18);

                // Properties
                m_chkBox.BackColor = Color.Transparent;
                // Starts disabled; UpdateGrid enables it once the grid has rows.
                m_chkBox.Enabled = false;

                m_chkBox.Location = objCheckBoxPosition.Location;

                // Moves the box 5 pixels right and 2 pixels down from the header cell's corner.
                m_chkBox.Location = new Point(objCheckBoxPosition.Location.X + 5, objCheckBoxPosition.Location.Y + 2);

                sysDataGridContactView.Controls.Add(m_chkBox);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", "addCheckBox", exp);
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted DataTable filter literal, so O'Neil
        /// becomes O''Neil. Null becomes an empty string.
        /// </summary>
        private static string EscapeFilterValue(string p_strValue)
        {
            return p_strValue == null ? string.Empty : p_strValue.Replace("'", "''");
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Add Conatct to list view
        /// </summary>
        /// <param name="p_objContact">p_objContact</param>
        public DataRow AddContact(ContactItem p_objContact)
        {
            string strException = "AddContact";
            DataRow objContactRow = null;

            try
            {
                // NewRow gives a detached row with this table's columns. The presenter fills it,
                // including the attachment image, before it is added.
                objContactRow = ContactDataTable.NewRow();
                m_objPresent.GetContactRow(p_objContact, ref objContactRow, AttachmentImageList);
                ContactDataTable.Rows.Add(objContactRow);
                SetDefaultCellStyle();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
            finally
            {
            }

            // When a later step fails, the error is logged and the row from NewRow is still
            // returned, even though it may not be in the table.
            return objContactRow;
        }

        /// <summary>
        /// Gets the attachement image list for the messaging control
        /// </summary>
        /// <returns>The attachment image list</returns>
        public ImageList GetAttachImageList()
        {
            string strException = "GetAttachImageList";
            ImageList objAttachImageList = null;

            try
            {
                objAttachImageList = AttachmentImageList;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }

            return objAttachImageList;
        }

        /// <summary>
        /// Add Conatct to list view
        /// </summary>
        public DataRow AddContact(ContactItem p_objContact, int RowPosition)
        {
            string strException = "AddContact";
            DataRow objContactRow = null;

            try
            {
                objContactRow = ContactDataTable.NewRow();
                m_objPresent.GetContactRow(p_objContact, ref objContactRow, AttachmentImageList);
                ContactDataTable.Rows.InsertAt(objContactRow, RowPosition);
                SetDefaultCellStyle();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
            finally
            {
            }

            return objContactRow;
        }

        /// <summary>
        /// Add Extra Column To Table
        /// </summary>
        /// <param name="Name">Column Name</param>
        /// <param name="Text">Column Text</param>
        /// <param name="Visibility">Column Visibility</param>
        /// <param name="Column_Type">Column Type</param>
        public void AddExtraColumn(string Name, string Text, bool Visibility, ColumnType Column_Type)
        {
            string strException = "AddExtraColumn";

            try
            {
                if (sysDataGridContactView != null && !sysDataGridContactView.Columns.Contains(Name))
                {
                    DataStore.AddColumnsToDataGridView(Name, Text, Visibility, Column_Type, ref sysDataGridContactView);
                    sysDataGridContactView.SetVirtualDataSource(m_SelectedContactDT);
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// Resizes the specified grid column with
        /// </summary>
        private void ResizeGridColumn()
        {
            string strException = "ResizeGridColumn";

            try
            {
                sysDataGridContactView.Columns["CheckBox"].Width = CheckBoxColumnWidth;
                sysDataGridContactView.Columns["IsAttachment"].Width = AttachImgColumnWidth;

                sysDataGridContactView.Columns["CheckBox"].Resizable = DataGridViewTriState.False;
                sysDataGridContactView.Columns["IsAttachment"].Resizable = DataGridViewTriState.False;

                sysDataGridContactView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// This Function Gets The Selected Contact List
        /// </summary>
        [STAThread]
        public DataTable GetSelectedContactDT(bool p_IsCurrentFolder)
        {
            string strException = "GetSelectedContactList";
            DataTable objDT = null;
            DataView objDataView = null;

            try
            {
                if (p_IsCurrentFolder)
                {
                    objDataView = m_SelectedContactDT.DefaultView;
                }
                else
                {
                    objDataView = m_objAllContactDT.DefaultView;
                }

                objDataView.RowFilter = "CheckBox= true";
                // ToTable copies the matching rows into a new table, so changes to the result do
                // not reach this control's tables.
                objDT = objDataView.ToTable();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }

            return objDT;
        }

        /// <summary>
        /// This Function Gets The Selected Contact List
        /// </summary>
        [STAThread]
        public ArrayList GetSelectedContactArrayList(bool p_IsCurrentFolder)
        {
            string strException = "GetSelectedContactList";
            ArrayList objArrayList = null;
            DataRow[] arrDataRow = null;

            try
            {
                if (p_IsCurrentFolder)
                {
                    arrDataRow = m_SelectedContactDT.Select("CheckBox= true");
                }
                else
                {
                    arrDataRow = m_objAllContactDT.Select("CheckBox= true");
                }

                if (arrDataRow.Length > 0)
                {
                    objArrayList = new ArrayList();

                    foreach (DataRow objCheckedRows in arrDataRow)
                    {
                        try
                        {
                            objArrayList.Add((ContactID)objCheckedRows["ContactID"]);
                        }
                        catch (Exception exp)
                        {
                            MainUserControl.LogError("ContactListView", strException + "[For Loop]", exp);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
            finally
            {
                arrDataRow = null;
            }

            return objArrayList;
        }

        /// <summary>
        /// Gets The ContactID Array Which Has To Be Saved From Toolbar Button
        /// </summary>
        [STAThread]
        public ArrayList GetSelectedContactsFolderWise()
        {
            string strException = "GetSelectedContactsFolderWise";
            ArrayList objArrayList = null;
            DataRow[] arrDataRow = null;

            try
            {
                arrDataRow = m_SelectedContactDT.Select("CheckBox= true");
                if (arrDataRow.Length > 0)
                {
                    objArrayList = new ArrayList();

                    foreach (DataRow objCheckedRows in arrDataRow)
                    {
                        try
                        {
                            objArrayList.Add((ContactID)objCheckedRows["ContactID"]);
                        }
                        catch (Exception exp)
                        {
                            MainUserControl.LogError("ContactListView", strException + "[For Loop]", exp);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
            finally
            {
                arrDataRow = null;
            }

            return objArrayList;
        }

        /// <summary>
        /// Serializing Contacts For Preview Pane
        /// </summary>
        /// <param name="p_objFileStrm">FileStrem Object</param>
        /// <param name="p_objBinFormatter">Binary Formatter</param>
        public void SerializeDT(ref FileStream p_objFileStrm, ref BinaryFormatter p_objBinFormatter)
        {
            string strException = "SerializeDT";
            DataTable objDTToSer = null;

            try
            {
                if (p_objBinFormatter != null)
                {
                    // Working on a copy leaves the live table, and the grid bound to it, with the
                    // image column.
                    objDTToSer = ContactDataTable.Copy();
                    objDTToSer.Columns.Remove("IsAttachment");

                    p_objBinFormatter.Serialize(p_objFileStrm, objDTToSer);
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// Deserialize Contacts
        /// </summary>
        /// <param name="p_objFileStrm">FileStrem Object</param>
        /// <param name="p_objBinFormatter">Binary Formatter</param>
        public void DeSerializeDT(ref FileStream p_objFileStrm, ref BinaryFormatter p_objBinFormatter)
        {
            string strException = "DeSerializeDT";
            DataTable objDT = null;

            try
            {
                if (p_objBinFormatter != null)
                {
                    objDT = (DataTable)p_objBinFormatter.Deserialize(p_objFileStrm);

                    if (objDT != null)
                    {
                        // SetOrdinal(1) puts the new column at index 1, the same index the
                        // IsAttachment column has in the grid.
                        objDT.Columns.Add("IsAttachment", typeof(Image)).SetOrdinal(1);

                        for (int iLoop = 0; iLoop < objDT.Rows.Count; iLoop++)
                        {
                            // Example: HasAttachment true gives the Attachment image and false
                            // gives Empty. A DBNull value makes Convert.ToBoolean throw, which
                            // stops the loop, and the error is logged.
                            if (Convert.ToBoolean(objDT.Rows[iLoop]["HasAttachment"]))
                            {
                                objDT.Rows[iLoop]["IsAttachment"] = AttachmentImageList.Images["Attachment"];
                            }
                            else
                            {
                                objDT.Rows[iLoop]["IsAttachment"] = AttachmentImageList.Images["Empty"];
                            }
                        }

                        // Goes through the ContactDataTable setter, so the copy is stored only
                        // when a folder table already exists.
                        ContactDataTable = objDT.Copy();
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
            finally
            {
                objDT = null;
            }
        }

        /// <summary>
        /// This Function Updates the grid
        /// </summary>
        public void UpdateGrid()
        {
            string strException = "UpdateGrid";

            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(UpdateGrid));
                }
                else
                {
                    sysDataGridContactView.UpdateSysGridView();

                    if (sysDataGridContactView.RowCount > 0)
                    {
                        m_chkBox.Enabled = true;
                    }
                    else
                    {
                        m_chkBox.Enabled = false;
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// Refreshes the grid and resizes its columns
        /// </summary>
        [STAThread]
        public void RefreshDataGridView()
        {
            string strException = "RefreshDataGridView";

            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUI(RefreshDataGridView));
                }
                else
                {
                    sysDataGridContactView.Refresh();
                    ResizeGridColumn();
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// This Function changes the language and diplays the current culture text
        /// </summary>
        /// <param name="p_strLanguage">Selected language</param>
        public void ChangeLanguage(object p_strLanguage)
        {
            string strException = "ChangeLanguage";

            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateUIWithParam(ChangeLanguage), new object[] { p_strLanguage });
                }
                else
                {
                    ResourceMapper.SelectedLanguage = Convert.ToString(p_strLanguage);

                    sysDataGridContactView.Columns["FullName"].HeaderText = ResourceFetcher.ContactGridColDispNames.FULLNAME;
                    sysDataGridContactView.Columns["Designation"].HeaderText = ResourceFetcher.ContactGridColDispNames.DESIGNATION;
                    sysDataGridContactView.Columns["EmailAddress1"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS1;
                    sysDataGridContactView.Columns["EmailAddress2"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS2;
                    sysDataGridContactView.Columns["EmailAddress3"].HeaderText = ResourceFetcher.ContactGridColDispNames.EMAILADDRESS3;

                    sysDataGridContactView.Columns["HomePhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.HOMEPHONE1;
                    sysDataGridContactView.Columns["MobilePhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.MOBILEPHONE1;
                    sysDataGridContactView.Columns["BusinessPhone1"].HeaderText = ResourceFetcher.ContactGridColDispNames.BUSINESSPHONE1;

                    sysDataGridContactView.Columns["Company"].HeaderText = ResourceFetcher.ContactGridColDispNames.COMPANY;
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// Sets And Filters The Contacts According To Current Folder
        /// </summary>
        /// <param name="p_objFolderID">Current Folder ID</param>
        /// <returns>Number of contacts in the folder</returns>
        public int SetContactOfSelectedFolder(FolderID p_objFolderID)
        {
            string strException = "SetContactOfSelectedFolder";
            string strUniqFolderID = string.Empty;
            int iRowCount = 0;

            try
            {
                // Casting to object makes this a reference check, so any == operator that FolderID
                // defines is not used.
                if ((object)p_objFolderID != null)
                {
                    strUniqFolderID = p_objFolderID.GetUniqueFolderID();
                    iRowCount = SetContactOfSelectedFolder(strUniqFolderID);
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }

            return iRowCount;
        }

        /// <summary>
        /// Sets And Filters The Contacts According To Current Folder
        /// </summary>
        /// <param name="p_StrUniqFolderID">Current Folder ID</param>
        /// <returns>Number of contacts in the folder</returns>
        public int SetContactOfSelectedFolder(string p_StrUniqFolderID)
        {
            string strException = "SetContactOfSelectedFolder";
            string strUniqFolderID = string.Empty;
            DataView objDV = null;

            try
            {
                if (!string.IsNullOrEmpty(p_StrUniqFolderID))
                {
                    objDV = m_objAllContactDT.DefaultView;
                    // This filter stays on m_objAllContactDT.DefaultView after the call;
                    // GetSelectedContactDT(false) sets its own filter on the same view.
                    objDV.RowFilter = "FolderIDString= '" + EscapeFilterValue(p_StrUniqFolderID) + "'";

                    // ToTable creates new row objects, which is why check changes are copied back
                    // to m_objAllContactDT by UniqueContactID.
                    m_SelectedContactDT = objDV.ToTable();
                }
                else
                {
                    if (m_SelectedContactDT != null)
                    {
                        m_SelectedContactDT.Rows.Clear();
                    }
                    else
                    {
                        m_SelectedContactDT = DataStore.GetEmptyContactsFieldsDT();
                    }
                }

                // The grid's virtual source is replaced on every call, so the grid shows only this
                // folder's rows.
                sysDataGridContactView.SetVirtualDataSource(m_SelectedContactDT);

                UpdateGrid();

                // Example: a folder whose 3 contacts were all checked earlier opens with the
                // header box checked.
                CheckUncheckOnlyTopCkBox();

                RefreshDataGridView();

                // The first row is selected and its ContactID is sent so the host can show that
                // contact; an empty folder sends null instead.
                if (sysDataGridContactView.RowCount > 0)
                {
                    sysDataGridContactView.Rows[0].Selected = true;

                    if (OnFetchingContact != null)
                    {
                        OnFetchingContact(sysDataGridContactView.SelectedRows[0].Cells["ContactID"].Value);
                    }
                }
                else
                {
                    if (OnFetchingContact != null)
                    {
                        OnFetchingContact(null);
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }

            return m_SelectedContactDT.Rows.Count;
        }

        /// <summary>
        /// Get The Current Selected Row
        /// </summary>
        public DataRow Get_Current_Selected_Row()
        {
            string strException = "Get_Current_Selected_Row";
            DataRow objFilesRow = null;

            try
            {
                DataGridViewCellCollection objCells = sysDataGridContactView.SelectedRows[0].Cells;
                string strFileID = (string)objCells["UniqueContactID"].Value;

                DataRow[] arrFileRows = sysDataGridContactView.m_dtCacheSource.Select("UniqueContactID= '" + EscapeFilterValue(strFileID) + "'");

                if (arrFileRows.Length > 0)
                {
                    objFilesRow = arrFileRows[0];
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }

            return objFilesRow;
        }

        /// <summary>
        /// This function removes the rows from grid
        /// </summary>
        /// <param name="p_objIDs">Array of IDs</param>
        [STAThread]
        public DataRow[] Remove_Selected_Rows_FromDT(TORTEZA.SysMessagingItems.ContactID[] p_objIDs)
        {
            string strException = "Remove_Selected_Rows_FromDT";
            string strID = string.Empty;
            DataRow[] arrRows = null;

            try
            {
                foreach (ContactID p_ID in p_objIDs)
                {
                    strID = p_ID.GetUniqueID();
                    arrRows = m_objAllContactDT.Select("UniqueContactID = '" + EscapeFilterValue(strID) + "'");
                    if (arrRows.Length > 0)
                    {
                        // Delete marks the row as deleted instead of removing it, so later Select
                        // calls, which return only current rows, no longer find it. A row added
                        // since the last AcceptChanges is removed outright.
                        arrRows[0].Delete();
                    }

                    // Select returns an array, so rows can be removed from Rows while this loop
                    // runs over it.
                    foreach (DataRow objSelectedRow in m_SelectedContactDT.Select("UniqueContactID = '" + EscapeFilterValue(strID) + "'"))
                    {
                        m_SelectedContactDT.Rows.Remove(objSelectedRow);
                    }
                }

                UpdateGrid();
                RefreshDataGridView();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }

            // Holds only the lookup result for the last ID in p_objIDs, or null when the array is
            // empty.
            return arrRows;
        }

        /// <summary>
        /// This function removes the rows from grid
        /// </summary>
        [STAThread]
        public void Remove_All_Rows_FromDT()
        {
            string strException = "Remove_All_Rows_FromDT";

            try
            {
                m_objAllContactDT.Rows.Clear();
                m_SelectedContactDT.Rows.Clear();
                UpdateGrid();
                RefreshDataGridView();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        /// <summary>
        /// Its Raise SelectedContact Event Programmatically It Will Be Used On Delete Operation
        /// </summary>
        public void RaiseSelectedContact()
        {
            string strException = "RaiseSelectedContact";

            try
            {
                if (sysDataGridContactView.RowCount > 0)
                {
                    if (OnFetchingContact != null)
                    {
                        OnFetchingContact(sysDataGridContactView.SelectedRows[0].Cells["ContactID"].Value);
                    }
                }
                else
                {
                    if (OnFetchingContact != null)
                    {
                        OnFetchingContact(null);
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", strException, exp);
            }
        }

        #endregion

        #region Private methods

        public delegate void EnableOrDisableGridDelegate(bool Enable);

        private delegate void SetCellStyle();

        /// <summary>
        /// Turns the whole grid on or off from any thread; CellClick turns it off while it updates
        /// the tables.
        /// </summary>
        private void EnableOrDisableGrid(bool Enable)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new EnableOrDisableGridDelegate(EnableOrDisableGrid), new object[] { Enable });
                }
                else
                {
                    sysDataGridContactView.Enabled = Enable;
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", "EnableOrDisableGrid", exp);
            }
        }

        /// <summary>
        /// Sets the attachment column's NullValue to null, so cells without an image draw nothing
        /// instead of the column's default placeholder image.
        /// </summary>
        private void SetDefaultCellStyle()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetCellStyle(SetDefaultCellStyle));
                }
                else
                {
                    if ((DataGridViewImageColumn)sysDataGridContactView.Columns["IsAttachment"] != null)
                    {
                        ((DataGridViewImageColumn)sysDataGridContactView.Columns["IsAttachment"]).DefaultCellStyle.NullValue = null;
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("ContactListView", "SetDefaultCellStyle", exp);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Created by the designer. components owns AttachmentImageList and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tblListBase;
        /// <summary>
        /// Runs in virtual mode and takes its rows from m_SelectedContactDT through
        /// SetVirtualDataSource.
        /// </summary>
        private SysDataGridView sysDataGridContactView;
        private ImageList AttachmentImageList;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code: builds the layout panel, the read-only, single-selection, virtual-mode
        /// grid and the attachment image list, and attaches the grid's click, resize and
        /// mouse-enter handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContactListView));
            this.tblListBase = new TableLayoutPanel();
            this.sysDataGridContactView = new SysDataGridView();
            this.AttachmentImageList = new ImageList(this.components);
            this.tblListBase.SuspendLayout();
            ((ISupportInitialize)(this.sysDataGridContactView)).BeginInit();
            this.SuspendLayout();
            // 
            // tblListBase
            // 
            this.tblListBase.BackColor = Color.FromArgb(227, 239, 255);
            this.tblListBase.ColumnCount = 1;
            this.tblListBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblListBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tblListBase.Controls.Add(this.sysDataGridContactView, 0, 0);
            this.tblListBase.Dock = DockStyle.Fill;
            this.tblListBase.Location = new Point(0, 0);
            this.tblListBase.Margin = new Padding(0);
            this.tblListBase.Name = "tblListBase";
            this.tblListBase.RowCount = 1;
            this.tblListBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblListBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 616F));
            this.tblListBase.Size = new Size(764, 616);
            this.tblListBase.TabIndex = 0;
            // 
            // sysDataGridContactView
            // 
            this.sysDataGridContactView.AllowUserToAddRows = false;
            this.sysDataGridContactView.AllowUserToDeleteRows = false;
            this.sysDataGridContactView.AllowUserToResizeColumns = false;
            this.sysDataGridContactView.AllowUserToResizeRows = false;
            this.sysDataGridContactView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.sysDataGridContactView.BackgroundColor = Color.White;
            this.sysDataGridContactView.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.sysDataGridContactView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.AliceBlue;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.sysDataGridContactView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.sysDataGridContactView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.sysDataGridContactView.Dock = DockStyle.Fill;
            this.sysDataGridContactView.EnableHeadersVisualStyles = false;
            this.sysDataGridContactView.GridColor = Color.FromArgb(190, 218, 255);
            this.sysDataGridContactView.Location = new Point(0, 0);
            this.sysDataGridContactView.Margin = new Padding(0);
            this.sysDataGridContactView.MultiSelect = false;
            this.sysDataGridContactView.Name = "sysDataGridContactView";
            this.sysDataGridContactView.PagingSize = 0;
            this.sysDataGridContactView.ReadOnly = true;
            this.sysDataGridContactView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.sysDataGridContactView.RowHeadersVisible = false;
            this.sysDataGridContactView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.sysDataGridContactView.Size = new Size(764, 616);
            this.sysDataGridContactView.TabIndex = 0;
            this.sysDataGridContactView.VirtualMode = true;
            this.sysDataGridContactView.CellMouseClick += new DataGridViewCellMouseEventHandler(this.sysDataGridContactView_CellMouseClick);
            this.sysDataGridContactView.CellClick += new DataGridViewCellEventHandler(this.sysDataGridContactView_CellClick);
            this.sysDataGridContactView.Resize += new EventHandler(this.sysDataGridContactView_Resize);
            this.sysDataGridContactView.MouseEnter += new EventHandler(this.sysDataGridContactView_MouseEnter);
            // 
            // AttachmentImageList
            // 
            this.AttachmentImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("AttachmentImageList.ImageStream")));
            this.AttachmentImageList.TransparentColor = Color.Transparent;
            this.AttachmentImageList.Images.SetKeyName(0, "Attachment");
            this.AttachmentImageList.Images.SetKeyName(1, "Empty");
            // 
            // ContactListView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tblListBase);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ContactListView";
            this.Size = new Size(764, 616);
            this.tblListBase.ResumeLayout(false);
            ((ISupportInitialize)(this.sysDataGridContactView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
