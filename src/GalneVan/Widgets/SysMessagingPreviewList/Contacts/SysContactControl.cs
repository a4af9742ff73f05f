/*
 * A WinForms user control that shows contacts in one of two views, a list view and a business-card
 * view, both built on the same DataTable owned by a ContactPresenter. The control swaps which view
 * fills the lower row of its layout table. Fetch requests, right-clicks and view switches from the
 * inner views are passed on to the host through this control's own events, and each forwarder does
 * nothing when no handler is attached. AddContact writes into the presenter's table under a lock.
 * The table can be written to and read back from a stream with a BinaryFormatter, and its image
 * column of attachment icons is rebuilt on reading. Most methods catch any exception, log it
 * through MainUserControl.LogError and return a default value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TORTEZA.SysMessagingItems;
using System.Runtime.Serialization.Formatters.Binary;
using GalneVan.Tools.AlvaVan;
using CoreDataTree.UI.MailPreview;

namespace GalneVan.Widgets.SysMessagingPreviewList.Contacts
{
    /// <summary>
    /// Hosts the two contact views and the header strip. The presenter's ContactDT is the single
    /// table both views read, so any code that replaces it must hand the new reference to both
    /// views.
    /// </summary>
    public class SysContactControl :MVPUserControlView
    {
        #region Declaration
        
        /// <summary>
        /// Counts contacts added since the list view last reloaded the folder. AddContact resets it
        /// to 0 once it reaches MessageClass.DefaultContactCount.
        /// </summary>
        int ContactCountToUpdate = 0;
        /// <summary>
        /// Count shown in parentheses after the contact label. It stays 0 until
        /// SetContactOfSelectedFolder assigns it.
        /// </summary>
        int CurrentFolderCount = 0;
        /// <summary>
        /// Serializes AddContact calls so that the table insert, the grid refresh and the counter
        /// update run as one unit.
        /// </summary>
        private object ObjLock = new object();
        /// <summary>
        /// The business view is created in the constructor but is only added to tblMain when the
        /// user switches to it.
        /// </summary>
        ContactBusinessView m_objBusinessView = null;
        ContactListView m_objListView = null;
        ContactPresenter m_ContactPresenterObj = null;

        /// <summary>
        /// Backing field for ContextOption. The list view's right-click menu is set separately,
        /// through SetContextMenuObject.
        /// </summary>
        System.Windows.Forms.ContextMenuStrip m_objStrip = null;
        
        /// <summary>
        /// Property to set setting the Context menu for the Contact list. On selecting a row the user can show the Context menu.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip ContextOption
        {
            get { return m_objStrip; }
            set { m_objStrip = value; }
        }

        /// <summary>
        /// Event defined to fetch the Contact item for the List View
        /// </summary>
        /// <param name="p_obj">TreeNode Object</param>
        /// <returns></returns>
        public delegate object FetchContactListObject(object p_obj);
        /// <summary>
        /// Raised when the list view asks for a contact. The handler's return value is passed back
        /// to the view, and the view gets null when nothing is subscribed.
        /// </summary>
        public event FetchContactListObject OnFetchingListContact;

        /// <summary>
        /// Event defined to fetch the Contact item for the Business Card View
        /// </summary>
        /// <param name="p_obj">TreeNode Object</param>
        /// <returns></returns>
        public delegate object FetchContactBusinessObject(object p_obj);
        /// <summary>
        /// Raised when the business view asks for a contact, with the same return rules as
        /// OnFetchingListContact.
        /// </summary>
        public event FetchContactBusinessObject OnFetchingBusinessContact;

        /// <summary>
        /// Event raised when the active Contact view is switched
        /// </summary>
        /// <param name="p_obj">The view that is now active</param>
        public delegate void OnSwitchingView(object p_obj);
        /// <summary>
        /// Receives CurrentContactControl.List or CurrentContactControl.Business each time the
        /// visible view changes, and once on Load.
        /// </summary>
        public event OnSwitchingView OnSwitchView;

        public delegate Dictionary<string, HighlightTokens[]> OnGetHighlightTokensDelegate();
        /// <summary>
        /// Supplies highlight tokens keyed by string for ShowDetailContact. With no subscriber,
        /// null is passed to the business view.
        /// </summary>
        public event OnGetHighlightTokensDelegate OnGetHighlightTokens;

        public delegate void OnMouseRightCLick();
        /// <summary>
        /// Raised with no arguments whenever the list view reports a right click.
        /// </summary>
        public event OnMouseRightCLick e_OnMouseRightCLick;
        
        #endregion

        /// <summary>
        /// Default Constructor 
        /// </summary>
        public SysContactControl()          
        {
            string FUNCTION_NAME = "SysContactControl[CTOR] ";
            try
            {
                // Must run first, because tblMain, toolStripViews and AttachmentImageList are
                // created here and used below.
                InitializeComponent();                              // Initialize all UI Components

                #region Business Card and List Views are initialized

                // The presenter is created before the views because each view takes its ContactDT
                // in its constructor, which makes both share one table from the start.
                m_ContactPresenterObj = new ContactPresenter();

                m_objBusinessView = new ContactBusinessView(m_ContactPresenterObj.ContactDT);
                m_objBusinessView.Dock = DockStyle.Fill;            //Business card is dockfilled
                
                m_objListView = new ContactListView(m_ContactPresenterObj.ContactDT);
                m_objListView.Dock = DockStyle.Fill;                //ListView is dockfilled

                // These three subscriptions route the inner views' events to the forwarding
                // handlers below.
                m_objBusinessView.OnFetchingContact += new ContactBusinessView.FetchContactObject(m_objBusinessView_OnFetchingContact);   //Business card fetch event delegate is set
                m_objListView.OnFetchingContact += new ContactListView.FetchContactObject(m_objListView_OnFetchingContact);    //List view delegate is set
                m_objListView.e_OnMouseRightCLick += new ContactListView.OnMouseRightCLick(m_objListView_e_OnMouseRightCLick);  //List view right click event delegate is set

                //Contact List View is added to the Main tableLayoutPanel
                tblMain.Controls.Add(m_objListView);

                //Toolstrip renderer is initialized
                toolStripViews.Renderer = new BorderlessToolStripRenderer();
                

                #endregion
            }
            catch (Exception err)
            {
                // Any exception is logged and swallowed, so fields assigned after the failing step
                // stay null and later calls that use them fail into their own catch blocks.
                MainUserControl.LogError("SysContactControl","SysContactControl[CTOR] ", err);
            }
        }

        /// <summary>
        /// Forwards the mouse Right click of the Contact list.
        /// </summary>
        void m_objListView_e_OnMouseRightCLick()
        {
            string FUNCTION_NAME = "m_objListView_e_OnMouseRightCLick";
            try
            {
                // The host may not subscribe, so the event is only raised when it has a handler.
                if (e_OnMouseRightCLick != null)
                    {
                        e_OnMouseRightCLick();
                    }
            }
            catch (Exception err)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, err);
            }
        }

        #region Events

        /// <summary>
        /// OnLoad event initializes the localized texts and reports the List View as active view
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void SysContactControl_Load(object sender, System.EventArgs e)
        {
            string FUNCTION_NAME = "SysContactControl_Load";
            try
            {
                // Labels are localized first. List is then reported as the active view because the
                // constructor placed the list view in tblMain.
                initLocalizationString();
                //Active view event switcher
                if (OnSwitchView != null)
                   OnSwitchView(CurrentContactControl.List);

            }
            catch (Exception err)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, err);
            }
        }

        /// <summary>
        /// Toggles between the Contact List View and the Business Card View
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSwitchView_Click(object sender, System.EventArgs e)
        {
            string FUNCTION_NAME = "btnSwitchView_Click";
            try
            {
                //Switch over the current control view
                if (tblMain.Controls.Count > 0)
                {
                    // ControlCollection.ContainsKey and RemoveByKey match on a control's Name. The
                    // view is found only when its Name equals its class name, for example
                    // ContactListView.
                    if (tblMain.Controls.ContainsKey(m_objListView.GetType().Name))
                    {
                        // The current view is removed before the other is added, so exactly one
                        // view sits in tblMain beside the header panel.
                        tblMain.Controls.RemoveByKey(m_objListView.GetType().Name);
                        tblMain.Controls.Add(m_objBusinessView);

                        if (OnSwitchView != null)
                            OnSwitchView(CurrentContactControl.Business);
                    }
                    else if (tblMain.Controls.ContainsKey(m_objBusinessView.GetType().Name))
                    {
                        tblMain.Controls.RemoveByKey(m_objBusinessView.GetType().Name);
                        tblMain.Controls.Add(m_objListView);

                        if (OnSwitchView != null)
                            OnSwitchView(CurrentContactControl.List);
                    }
                }

            }
            catch (Exception err)
            {
                MainUserControl.LogError("SysContactControl",FUNCTION_NAME, err);
            }


        }

        #endregion

        #region Members

        /// <summary>
        /// Initializes the Localization strings
        /// </summary>
        internal void initLocalizationString()
        {
            string FUNCTION_NAME = "initLocalizationString";
            try
            {
                // Appends the current folder count, so a count of 12 shows the label text followed
                // by " (12)". SetContactOfSelectedFolder builds the same format.
                lblContactName.Text = ResourceFetcher.ContactOtherProperty.CONTACT_LABEL + " (" + CurrentFolderCount.ToString()+")";
                BtnSwitchViews.Text = ResourceFetcher.ContactOtherProperty.CONTACT_VIEWS;
                BusinessCard.Text = ResourceFetcher.ContactOtherProperty.CONTACT_BUSINESS_VIEW;
                ListView.Text = ResourceFetcher.ContactOtherProperty.CONTACT_LIST_VIEW;
                // Replaces the "Switch View" tooltip set by the designer with the localized text.
                toolTipBtnSwitch.SetToolTip(btnSwitchView, ResourceFetcher.ContactOtherProperty.CONTACT_SWITCHBTN_TOOLTIP);
            }
            catch (Exception err)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, err);
            }
        }

        /// <summary>
        /// Forwards the Contact fetch request of the Contact List View
        /// </summary>
        /// <param name="p_obj"></param>
        /// <returns></returns>
        private object m_objListView_OnFetchingContact(object p_obj)
        {
            string FUNCTION_NAME = "m_objListView_OnFetchingContact";
            object ReturnValue = null;
            try
            {
                if (OnFetchingListContact != null)
                {
                    // With several subscribers, C# delegate invocation returns only the last
                    // handler's result.
                    ReturnValue = OnFetchingListContact(p_obj);

                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("SysContactControl",FUNCTION_NAME, ex);
            }

            return ReturnValue;
        }

        /// <summary>
        /// Forwards the Contact fetch request of the Business Contact View
        /// </summary>
        /// <param name="p_obj"></param>
        /// <returns></returns>
        private object m_objBusinessView_OnFetchingContact(object p_obj)
        {
            string FUNCTION_NAME = "m_objBusinessView_OnFetchingContact";
            object ReturnValue = null;
            try
            {
                if (OnFetchingBusinessContact != null)
                {
                    // Same forwarding as the list view handler. Null is returned when no handler
                    // is attached or the handler throws.
                    ReturnValue = OnFetchingBusinessContact(p_obj);

                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, ex);
            }

            return ReturnValue;
        }

        /// <summary>
        /// Show the selected Contact detail in Business Contact / Detail View
        /// </summary>
        /// <param name="p_objContactItem">Selected Contact item that is TreeNode type</param>
        public void ShowDetailContact(object p_objContactItem)
        {
           
            Dictionary<string, HighlightTokens[]> objList = null;
            if (OnGetHighlightTokens != null)
            {
                // Tokens are requested again on every call, so each detail display uses the host's
                // current highlights.
                objList = OnGetHighlightTokens();
            }
            // No try block here, so an exception from the business view reaches the caller instead
            // of being logged.
            m_objBusinessView.ShowContactDetail(p_objContactItem, objList);
            objList = null;
        }

        /// <summary>
        /// Get the Selected Contact object from the List View
        /// </summary>
        /// <returns>Object that is selected by the User</returns>
        public DataTable GetSelectedContactInDataTable(bool p_isCurrentFolder)
        {
            // Logs under the tag GetSelectedContacts, which the ArrayList variant also uses.
            // p_isCurrentFolder is passed to the list view unchanged, and null is returned if it
            // throws.
            string FUNCTION_NAME = "GetSelectedContacts";
            try
            {
                return m_objListView.GetSelectedContactDT(p_isCurrentFolder);               
                
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("SysContactControl",FUNCTION_NAME, ex);
            }
            return null;
        }

        /// <summary>
        /// Get the Selected Contact object from the List View
        /// </summary>
        /// <returns>Object that is selected by the User</returns>
        public ArrayList GetSelectedContactInArrayList(bool p_isCurrentFolder)
        {
            string FUNCTION_NAME = "GetSelectedContacts";
            try
            {
                // Same selection as GetSelectedContactInDataTable, returned as an ArrayList, with
                // null on failure.
                return m_objListView.GetSelectedContactArrayList(p_isCurrentFolder);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, ex);
            }
            return null;
        }

        /// <summary>
        /// Get the Selected Contact object from the List View
        /// </summary>
        /// <returns>Object that is selected by the User</returns>
        public DataRow GetSelectedRow()
        {
            string FUNCTION_NAME = "GetSelectedRow";
            try
            {
                // Returns the list view's current row. Null is also returned when the call throws.
                return m_objListView.Get_Current_Selected_Row();

            }
            catch (Exception ex)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, ex);
            }
            return null;
        }

        /// <summary>
        /// Set the Context menu for the Grid.
        /// </summary>
        /// <param name="p_objStrip"></param>
        public void SetContextMenuObject(ContextMenuStrip p_objStrip)
        {
            string FUNCTION_NAME = "SetContextMenuObject";
            try
            {
                // The menu goes straight to the list view, so it applies only to the list.
                m_objListView.Context_RightClick_Menu = p_objStrip;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, ex);
            }
            
        }

        /// <summary>
        /// Function creates a Contact DataRow by using the ContactItem object and stores it in the 
        /// Contact DataTable of the ContactPresenter Class. The Grid is refreshed to reflect the 
        /// changes to the user.
        /// </summary>
        /// <param name="contactObj"></param>
        /// <param name="p_objFolderID"></param>
        /// <returns></returns>
        public DataRow AddContact(ContactItem contactObj, FolderID p_objFolderID)
        {
            string FUNCTION_NAME = "AddContact";
            DataRow retDR = null;
            DataTable AllFoundContacts = null;
            try
            {
                //Acquire a lock to avoid the function execution simultaneously
                lock (ObjLock)
                {
                    // The presenter inserts the contact into ContactDT and hands the new row back
                    // through retDR. AttachmentImageList is passed so the row can get its
                    // attachment icon.
                    AllFoundContacts = m_ContactPresenterObj.AddContact(contactObj, out retDR, AttachmentImageList);
                    // The grid is refreshed on every add, while the heavier folder reload below
                    // happens only in batches.
                    m_objListView.UpdateGrid();
                    ContactCountToUpdate++;                   
                   
                    // The counter runs 1, 2 and so on up to DefaultContactCount, then resets to 0.
                    // The selected folder is therefore reloaded once per DefaultContactCount adds
                    // rather than on each one.
                    if (ContactCountToUpdate >= MessageClass.DefaultContactCount)
                    {
                        ContactCountToUpdate = 0;
                        //Initialize the list view
                        m_objListView.SetContactOfSelectedFolder(p_objFolderID);

                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the method still returns retDR, which is null unless the presenter
                // had already set it.
                MainUserControl.LogError("SysContactControl",FUNCTION_NAME, ex);
            }
            finally
            {
                AllFoundContacts = null;
            }
            // A returned row is one from the shared ContactDT.
            return retDR;
        }

        /// <summary>
        /// Function to set the Contact Count for the selected Folder in the ListView
        /// </summary>
        /// <param name="p_strUniqFolderID">Unique Folder ID string</param>
        public void SetContactOfSelectedFolder(string p_strUniqFolderID)
        {
            string FUNCTION_NAME = "SetContactOfSelectedFolder";
            try
            {
                // Both views are filtered to the folder. This count is replaced by the next line,
                // so the label shows the number the business view returns.
                CurrentFolderCount = m_objListView.SetContactOfSelectedFolder(p_strUniqFolderID);
                CurrentFolderCount = m_objBusinessView.SetContactOfSelectedFolder(p_strUniqFolderID);
                lblContactName.Text = ResourceFetcher.ContactOtherProperty.CONTACT_LABEL + " (" + CurrentFolderCount.ToString() + ")";
                
            }
            catch (Exception err)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, err);
            }

        }
        /// <summary>
        /// Serializes the DataTable in the FileStream using the Binaryformatter object 
        /// </summary>
        /// <param name="p_objFileStrm">FileStram</param>
        /// <param name="p_objBinFormatter">BinaryFormatter</param>
        public void SerializeDT(ref System.IO.FileStream p_objFileStrm, ref System.Runtime.Serialization.Formatters.Binary.BinaryFormatter p_objBinFormatter)
        {
            string FUNCTION_NAME = "SerializeDT";
            DataTable ContactDataTable = null;
            try
            {
                // With a null formatter nothing is written and no error is logged. A null stream
                // makes Serialize throw, and that is logged.
                if (p_objBinFormatter != null)
                {
                    // Works on a copy so that removing the column leaves the live table, which
                    // both views share, untouched.
                    ContactDataTable = m_ContactPresenterObj.ContactDT.Copy();
                    // The image column is left out of the stream, and DeSerializeDT rebuilds it
                    // from HasAttachment.
                    ContactDataTable.Columns.Remove("IsAttachment");
                    p_objBinFormatter.Serialize(p_objFileStrm, ContactDataTable);
                }
            }
            catch (Exception err)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, err);
            }

        }

        /// <summary>
        /// DeSerializes the DataTable from the FileStream using the Binaryformatter object 
        /// </summary>
        /// <param name="p_objFileStrm">FileStram</param>
        /// <param name="p_objBinFormatter">BinaryFormatter</param>
        public void DeSerializeDT(ref System.IO.FileStream p_objFileStrm, ref System.Runtime.Serialization.Formatters.Binary.BinaryFormatter p_objBinFormatter)
        {
            string FUNCTION_NAME = "DeSerializeDT";
            DataTable ContactDataTable = null;
            try
            {
                if (p_objBinFormatter != null)
                {
                    // Reads the next object in the stream. If it is not a DataTable, the cast
                    // throws, the error is logged and the current table is kept.
                    ContactDataTable = (DataTable)p_objBinFormatter.Deserialize(p_objFileStrm);
                    if (ContactDataTable != null)
                    {
                        // Re-adds the column typed as Image, and SetOrdinal(1) moves it to the
                        // second position.
                        ContactDataTable.Columns.Add("IsAttachment", typeof(Image)).SetOrdinal(1);
                        for (int i = 0; i < ContactDataTable.Rows.Count; i++) 
                        {
                            // A DBNull in HasAttachment makes Convert.ToBoolean throw
                            // InvalidCastException. The error is then logged and the new table is
                            // not installed.
                            if (Convert.ToBoolean(ContactDataTable.Rows[i]["HasAttachment"]))
                                ContactDataTable.Rows[i]["IsAttachment"] = AttachmentImageList.Images["Attachment"];
                            else
                                ContactDataTable.Rows[i]["IsAttachment"] = AttachmentImageList.Images["Empty"];
                        }

                        // The presenter gets a copy first, and both views are then given that same
                        // reference so they share one table again.
                        m_ContactPresenterObj.ContactDT = ContactDataTable.Copy();
                        m_objBusinessView.ContactDataTable = m_ContactPresenterObj.ContactDT;
                        m_objListView.AllContactDataTable = m_ContactPresenterObj.ContactDT;
                    }
                }
            }
            catch (Exception err)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, err);
            }
            finally
            {
                ContactDataTable = null;
            }
        }

        /// <summary>
        /// Change Language of messaging items
        /// </summary>
        /// <param name="p_strLanguage"></param>
        public void ChangeLanguage(string p_strLanguage)
        {
            string FUNCTION_NAME = "ChangeLanguage";
            try
            {
                // The language is set globally before relabeling because the resource strings
                // below are read after it changes.
                ResourceMapper.SelectedLanguage = p_strLanguage;
                initLocalizationString();
                m_objBusinessView.ChangeLanguage();
                m_objListView.ChangeLanguage(ResourceMapper.SelectedLanguage);
            }
            catch (Exception err)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, err);
            }
        }

        /// <summary>
        /// Returns true when at least one row's FolderIDString equals the given id. Returns false
        /// when there is no table, no match or an error.
        /// </summary>
        public bool IsFolderIDExistsInDT(string p_strFolderID)
        {
            string FUNCTION_NAME = "IsFolderIDExistsInDT";
            bool ret = false;
            DataView dv = null;
            try
            {
                if (null != m_ContactPresenterObj.ContactDT)
                {
                    // The filter set here stays on the table's DefaultView after this method
                    // returns.
                    dv = m_ContactPresenterObj.ContactDT.DefaultView;
                    // Single quotes are doubled for the filter syntax, so O'Brien becomes
                    // 'O''Brien'. A null id is matched as an empty string.
                    dv.RowFilter = "FolderIDString= '" + (p_strFolderID ?? string.Empty).Replace("'", "''") + "'";
                    // ToTable copies the filtered rows, and only their count is used.
                    if (dv.ToTable().Rows.Count >0)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }

            }
            catch (Exception err)
            {
                // A filter or lookup error counts as "not found".
                ret = false;
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, err);
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Changes the View to Business Card View
        /// </summary>
        private void BusinessCard_Click(object sender, EventArgs e)
        {
            // Unlike btnSwitchView_Click, this handler does not first check which view is shown.
            string FUNCTION_NAME = "BusinessCard_Click";
            try
            {
                //Switch over the current control view
                        tblMain.Controls.RemoveByKey(m_objListView.GetType().Name);
                        // Takes the place of the list view in tblMain.
                        tblMain.Controls.Add(m_objBusinessView);

                        if (OnSwitchView != null)
                            OnSwitchView(CurrentContactControl.Business);

            }
            catch (Exception err)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, err);
            }
        }

        /// <summary>
        /// Changes the View to Contact List View
        /// </summary>
        private void ListView_Click(object sender, EventArgs e)
        {
            // Mirror of BusinessCard_Click that restores the list view.
            string FUNCTION_NAME = "ListView_Click";
            try
            {
                //Switch over the current control view
                        tblMain.Controls.RemoveByKey(m_objBusinessView.GetType().Name);
                        // Takes the place of the business view in tblMain.
                        tblMain.Controls.Add(m_objListView);

                        if (OnSwitchView != null)
                            OnSwitchView(CurrentContactControl.List);

            }
            catch (Exception err)
            {
                MainUserControl.LogError("SysContactControl", FUNCTION_NAME, err);
            }
        }

        /// <summary>
        /// Disposes the components container, which holds the tooltip and the image list created
        /// with it, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Two rows: a 32-pixel header holding pblSwitchBtn and a row filling the rest, where the
        /// active view is placed.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pblSwitchBtn;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.PictureBox pbxContact;
        private System.Windows.Forms.Button btnSwitchView;
        private System.Windows.Forms.ToolTip toolTipBtnSwitch;
        /// <summary>
        /// Holds images keyed "Attachment" and "Empty". DeSerializeDT uses them to fill the
        /// IsAttachment column, and AddContact passes the list to the presenter.
        /// </summary>
        private ImageList AttachmentImageList;
        private ToolStrip toolStripViews;
        private ToolStripDropDownButton BtnSwitchViews;
        private ToolStripMenuItem BusinessCard;
        private ToolStripMenuItem ListView;
        #endregion

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysContactControl));
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.pblSwitchBtn = new System.Windows.Forms.Panel();
            this.btnSwitchView = new System.Windows.Forms.Button();
            this.toolStripViews = new System.Windows.Forms.ToolStrip();
            this.BtnSwitchViews = new System.Windows.Forms.ToolStripDropDownButton();
            this.BusinessCard = new System.Windows.Forms.ToolStripMenuItem();
            this.ListView = new System.Windows.Forms.ToolStripMenuItem();
            this.lblContactName = new System.Windows.Forms.Label();
            this.pbxContact = new System.Windows.Forms.PictureBox();
            this.toolTipBtnSwitch = new System.Windows.Forms.ToolTip(this.components);
            this.AttachmentImageList = new System.Windows.Forms.ImageList(this.components);
            this.tblMain.SuspendLayout();
            this.pblSwitchBtn.SuspendLayout();
            this.toolStripViews.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxContact)).BeginInit();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.pblSwitchBtn, 0, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(742, 607);
            this.tblMain.TabIndex = 0;
            // 
            // pblSwitchBtn
            // 
            this.pblSwitchBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pblSwitchBtn.BackgroundImage")));
            this.pblSwitchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pblSwitchBtn.Controls.Add(this.btnSwitchView);
            this.pblSwitchBtn.Controls.Add(this.toolStripViews);
            this.pblSwitchBtn.Controls.Add(this.lblContactName);
            this.pblSwitchBtn.Controls.Add(this.pbxContact);
            this.pblSwitchBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pblSwitchBtn.Location = new System.Drawing.Point(0, 0);
            this.pblSwitchBtn.Margin = new System.Windows.Forms.Padding(0);
            this.pblSwitchBtn.Name = "pblSwitchBtn";
            this.pblSwitchBtn.Size = new System.Drawing.Size(742, 32);
            this.pblSwitchBtn.TabIndex = 0;
            // 
            // btnSwitchView
            // 
            this.btnSwitchView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSwitchView.BackColor = System.Drawing.Color.Transparent;
            this.btnSwitchView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSwitchView.BackgroundImage")));
            this.btnSwitchView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSwitchView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSwitchView.FlatAppearance.BorderSize = 0;
            this.btnSwitchView.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSwitchView.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSwitchView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwitchView.ForeColor = System.Drawing.Color.Transparent;
            this.btnSwitchView.Location = new System.Drawing.Point(577, 3);
            this.btnSwitchView.Name = "btnSwitchView";
            this.btnSwitchView.Size = new System.Drawing.Size(30, 28);
            this.btnSwitchView.TabIndex = 16;
            this.toolTipBtnSwitch.SetToolTip(this.btnSwitchView, "Switch View");
            this.btnSwitchView.UseVisualStyleBackColor = false;
            this.btnSwitchView.Visible = false;
            this.btnSwitchView.Click += new System.EventHandler(this.btnSwitchView_Click);
            // 
            // toolStripViews
            // 
            this.toolStripViews.AllowMerge = false;
            this.toolStripViews.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripViews.BackColor = System.Drawing.Color.Transparent;
            this.toolStripViews.CanOverflow = false;
            this.toolStripViews.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripViews.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStripViews.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripViews.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripViews.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BtnSwitchViews});
            this.toolStripViews.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripViews.Location = new System.Drawing.Point(670, 6);
            this.toolStripViews.Name = "toolStripViews";
            this.toolStripViews.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripViews.Size = new System.Drawing.Size(68, 20);
            this.toolStripViews.Stretch = true;
            this.toolStripViews.TabIndex = 16;
            this.toolStripViews.Text = "Views";
            // 
            // BtnSwitchViews
            // 
            this.BtnSwitchViews.BackColor = System.Drawing.Color.Transparent;
            this.BtnSwitchViews.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnSwitchViews.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BusinessCard,
            this.ListView});
            this.BtnSwitchViews.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnSwitchViews.Image = ((System.Drawing.Image)(resources.GetObject("BtnSwitchViews.Image")));
            this.BtnSwitchViews.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnSwitchViews.Margin = new System.Windows.Forms.Padding(0);
            this.BtnSwitchViews.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.BtnSwitchViews.MergeIndex = 0;
            this.BtnSwitchViews.Name = "BtnSwitchViews";
            this.BtnSwitchViews.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            this.BtnSwitchViews.Size = new System.Drawing.Size(68, 20);
            this.BtnSwitchViews.Text = "Views";
            this.BtnSwitchViews.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // BusinessCard
            // 
            this.BusinessCard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BusinessCard.Image = ((System.Drawing.Image)(resources.GetObject("BusinessCard.Image")));
            this.BusinessCard.Name = "BusinessCard";
            this.BusinessCard.Size = new System.Drawing.Size(152, 22);
            this.BusinessCard.Text = "Business Card";
            this.BusinessCard.Click += new System.EventHandler(this.BusinessCard_Click);
            // 
            // ListView
            // 
            this.ListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListView.Image = ((System.Drawing.Image)(resources.GetObject("ListView.Image")));
            this.ListView.Name = "ListView";
            this.ListView.Size = new System.Drawing.Size(152, 22);
            this.ListView.Text = "List View";
            this.ListView.Click += new System.EventHandler(this.ListView_Click);
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.BackColor = System.Drawing.Color.Transparent;
            this.lblContactName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblContactName.Location = new System.Drawing.Point(33, 8);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(51, 13);
            this.lblContactName.TabIndex = 15;
            this.lblContactName.Text = "Contact";
            // 
            // pbxContact
            // 
            this.pbxContact.BackColor = System.Drawing.Color.Transparent;
            this.pbxContact.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbxContact.BackgroundImage")));
            this.pbxContact.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbxContact.ErrorImage = null;
            this.pbxContact.Location = new System.Drawing.Point(9, 6);
            this.pbxContact.Name = "pbxContact";
            this.pbxContact.Size = new System.Drawing.Size(18, 18);
            this.pbxContact.TabIndex = 14;
            this.pbxContact.TabStop = false;
            // 
            // AttachmentImageList
            // 
            this.AttachmentImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("AttachmentImageList.ImageStream")));
            this.AttachmentImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.AttachmentImageList.Images.SetKeyName(0, "Attachment");
            this.AttachmentImageList.Images.SetKeyName(1, "Empty");
            // 
            // SysContactControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SysContactControl";
            this.Size = new System.Drawing.Size(742, 607);
            this.Load += new System.EventHandler(this.SysContactControl_Load);
            this.tblMain.ResumeLayout(false);
            this.pblSwitchBtn.ResumeLayout(false);
            this.pblSwitchBtn.PerformLayout();
            this.toolStripViews.ResumeLayout(false);
            this.toolStripViews.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxContact)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
