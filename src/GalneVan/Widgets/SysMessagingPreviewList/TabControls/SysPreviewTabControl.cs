/*
 * Hosts a Windows Forms tab control whose pages each hold one preview view (normal mail, hex, mail
 * properties, comments) and drives those views through a SysPreviewTabControlPresenter.
 * SetObjectToView hands an object to the presenter. The view on the last used tab, or on the first
 * page, then loads it at once, and the other tabs load lazily when they are selected. A private
 * registry keyed by each view control's Name records visibility, order and resource-based titles,
 * so tabs can be hidden and added back without losing their views. Requests from views for
 * highlighting, comments, items and busy state go out through this control's events to the host,
 * with fallback results when nobody subscribes. UI-changing methods marshal themselves onto the
 * owning thread with Invoke, and init wires everything in a fixed order at construction.
 */
using System;
using System.Collections;
using System.Web;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using log4net;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages;
using TORTEZA.SysMessagingItems;
using GalneVan.Widgets.SysMessagingPreviewList.TabControls.Presenter;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.View;
using CoreDataTree.UI.MailPreview;
using GalneVan.Tools.AlvaVan;
using GalneVan.Widgets.SysMessagingPreviewList;
using System.ComponentModel;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabControls
{
    /// <summary>
    /// Owns the four designer-built views and the presenter. Methods such as SetObjectToView,
    /// SetTabVisiblity and OnLanguageChanged catch and log their own exceptions through
    /// MainUserControl.LogError instead of throwing, so failures show up only in the log.
    /// </summary>
    public class SysPreviewTabControl : MVPUserControlView
    {
        #region TabControl public properties and enums

        /// <summary>
        /// Delegate types passed to Control.Invoke, so that EnableTabControl, SetTabVisiblity,
        /// ClearAllTabs and ResetTabPages can call themselves again on the thread that owns the
        /// control when they are called from another thread.
        /// </summary>
        internal delegate void delegate_EnableTabControl(bool p_enable);
        internal delegate bool delegate_LoadView(object p_viewDetails);
        internal delegate void delegate_SetTabVisiblity(string p_tabName, bool p_visible);
        internal delegate void delegate_UIChanges();

        #endregion

        #region TabControl private classes

        /// <summary>
        /// A plain set of per-view flags. Its constructor turns on the four views this control
        /// builds (normal mail, hex, mail properties, comments) and leaves the other nine off.
        /// </summary>
        public class TabsVisibilityDetails
        {
            public bool NormalMailView;
            public bool HexView;
            public bool MailPropertiesView;
            public bool CommentsView;
            public bool ContactView;
            public bool AttachmentPropertiesView;
            public bool MIMEView;
            public bool HTMLView;
            public bool RTFView;
            public bool EmailHopView;
            public bool AttachmentView;
            public bool MessageHeaderView;
            public bool ContactPropertyView;
            public TabsVisibilityDetails()
            {
                NormalMailView = true;
                HexView = true;
                MailPropertiesView = true;
                CommentsView = true;
                ContactView = false;
                AttachmentPropertiesView = false;
                MIMEView = false;
                HTMLView = false;
                RTFView = false;
                EmailHopView = false;
                AttachmentView = false;
                MessageHeaderView = false;
                ContactPropertyView = false;
            }
        }

        /// <summary>
        /// A registry of TabPageInfo entries keyed by TabPageKey, which is the view control's Name.
        /// The dictionary is created on the first add. GetInfo or VisibleState called before any
        /// add meets a null dictionary; the exception is logged and they return null or false.
        /// </summary>
        private class TabPagesInformation
        {
            string CLASS_NAME;
            Dictionary<string, TabPageInfo> m_tabPageInformationDictionary;

            public TabPagesInformation()
            {
                CLASS_NAME = "TabPagesInformation";
            }

            public Dictionary<string, TabPageInfo> TabPageInformationDictionary
            {
                get { return m_tabPageInformationDictionary; }
            }

            /// <summary>
            /// This overload registers the view as visible and returns whatever entry the
            /// two-argument overload built.
            /// </summary>
            internal TabPageInfo AddTabPageInfo(ViewUserControl p_viewUserControl)
            {
                TabPageInfo ObjTabPageInfo = null;
                try
                {
                    ObjTabPageInfo = AddTabPageInfo(p_viewUserControl, true);
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "AddTabPageInfo", ex);
                }
                finally { }
                return ObjTabPageInfo;
            }

            /// <summary>
            /// Builds the entry and stores it. The entry is returned even if storing it failed,
            /// because the inner add logs its own errors instead of throwing.
            /// </summary>
            internal TabPageInfo AddTabPageInfo(ViewUserControl p_viewUserControl, bool p_isVisible)
            {
                TabPageInfo ObjTabPageInfo = null;
                try
                {
                    ObjTabPageInfo = new TabPageInfo(p_viewUserControl, p_isVisible);
                    AddTabPageInfo(ObjTabPageInfo);
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "AddTabPageInfo", ex);
                }
                finally { }
                return ObjTabPageInfo;
            }

            /// <summary>
            /// Adding a key that already exists replaces the old entry instead of throwing. For
            /// example, adding a second entry for "m_hexView" removes the first and leaves one.
            /// Setting p_tabPageInfo to null in finally only clears the local parameter; the stored
            /// entry is unaffected.
            /// </summary>
            internal void AddTabPageInfo(TabPageInfo p_tabPageInfo)
            {
                try
                {
                    if (null == m_tabPageInformationDictionary)
                        m_tabPageInformationDictionary = new Dictionary<string, TabPageInfo>();
                    if (m_tabPageInformationDictionary.ContainsKey(p_tabPageInfo.TabPageKey))
                        m_tabPageInformationDictionary.Remove(p_tabPageInfo.TabPageKey);
                    m_tabPageInformationDictionary.Add(p_tabPageInfo.TabPageKey, p_tabPageInfo);
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "AddTabPageInfo", ex);
                }
                finally{
                p_tabPageInfo = null;
                }
            }

            /// <summary>
            /// Returns null for an unknown key, and also when the dictionary was never created.
            /// </summary>
            internal TabPageInfo GetInfo(string p_tabPageKey)
            {
                try
                {
                    if (m_tabPageInformationDictionary.ContainsKey(p_tabPageKey))
                        return m_tabPageInformationDictionary[p_tabPageKey];
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetInfo", ex);
                }
                return null;
            }

            /// <summary>
            /// An unknown key reads as hidden (false), which is what GetTabVisiblity passes on for
            /// names that were never registered.
            /// </summary>
            internal bool VisibleState(string p_tabPageKey)
            {
                try
                {
                    if (m_tabPageInformationDictionary.ContainsKey(p_tabPageKey))
                        return m_tabPageInformationDictionary[p_tabPageKey].IsVisible;
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "VisibleState", ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Per-view record holding the view control, its key, its visible flag and the position
        /// initTabPages saw it at. m_isVisible starts true before the constructor applies
        /// p_isVisible. A null view leaves the key empty.
        /// </summary>
        private class TabPageInfo
        {
            String CLASS_NAME;
            bool m_isVisible;
            string m_tabPageKey;
            string m_displayName;
            int m_tabIndex;
            ViewUserControl m_tabPageContents;

            public TabPageInfo(ViewUserControl p_viewUserControl, bool p_isVisible)
            {
                CLASS_NAME = "TabPageInfo";
                m_isVisible = true;
                m_tabPageKey = string.Empty;
                m_displayName = string.Empty;
                m_tabPageContents = null;
                try
                {
                    if (null != p_viewUserControl)
                    {
                        TabPageContents = p_viewUserControl;
                        // The key is the view's control Name, for example "m_hexView", and
                        // initTabPages later gives the TabPage that same name.
                        TabPageKey = p_viewUserControl.Name;
                        IsVisible = p_isVisible;
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
                }
                finally{
                p_viewUserControl = null;
                }
            }

            /// <summary>
            /// Position among the pages that hold a view, counted from 0 by initTabPages. Hiding or
            /// re-adding a tab does not change it.
            /// </summary>
            public int TabIndex
            {
                get { return m_tabIndex; }
                set { m_tabIndex = value; }
            }

            /// <summary>
            /// Looks the title up on every read instead of returning m_displayName, so reading it
            /// after OnLanguageChanged has set ResourceMapper.SelectedLanguage does a fresh lookup.
            /// The resource name is "TABPAGE_" plus the upper-cased key: key "m_hexView" gives
            /// "TABPAGE_M_HEXVIEW".
            /// </summary>
            public string DisplayName
            {
                get
                {
                    return ResourceFetcher.GetStringValue("TABPAGE_" + TabPageKey.ToUpper());
                }
            }

            public ViewUserControl TabPageContents
            {
                get { return m_tabPageContents; }
                set { m_tabPageContents = value; }
            }
            internal bool IsVisible
            {
                get { return m_isVisible; }
                set { m_isVisible = value; }
            }

            /// <summary>
            /// Setting the key also stores a looked-up title in m_displayName; DisplayName does its
            /// own lookup. A null key throws on ToUpper, which the constructor's catch would log.
            /// </summary>
            internal string TabPageKey
            {
                get { return m_tabPageKey; }
                set
                {
                    m_tabPageKey = value;
                    m_displayName = ResourceFetcher.GetStringValue("TABPAGE_" + m_tabPageKey.ToUpper());
                }
            }

        }

        #endregion

        #region TabControl private variables
        string CLASS_NAME = "SysPreviewTabControl";
        /// <summary>
        /// The view most recently passed to OnTabChanged while the presenter held an object type.
        /// SetObjectToView reloads a new object into this view instead of the first page. It is
        /// null until the first such load.
        /// </summary>
        ViewUserControl m_previouslySelectedTab = null;
        SysPreviewTabControlPresenter m_objTabControlPresenter = null;
        /// <summary>
        /// Set true by View_OnShowProcessing and false by View_OnHideProcessing, and only when a
        /// matching handler is subscribed.
        /// </summary>
        bool isBusy = false;
        bool m_visiblityOfBCC = true;
        #endregion

        #region TabControl public properties
        /// <summary>
        /// These three instance properties read and write MessageClass values directly, so the
        /// control keeps no copy of its own.
        /// </summary>
        public string CompanyName
        {
            get { return MessageClass.CompanyName; }
            set { MessageClass.CompanyName = value; }
        }
        public string ProductName
        {
            get { return MessageClass.ProductName; }
            set { MessageClass.ProductName = value; }
        }
        public string ProductVersion
        {
            get { return MessageClass.ProductVersion; }
            set { MessageClass.ProductVersion = value; }
        }

        /// <summary>
        /// The image paths, DSO framer path and folder paths are static and live in MessageClass.
        /// One assignment therefore applies to every SysPreviewTabControl in the process, including
        /// the values the second constructor sets.
        /// </summary>
        public static string Image_NoPreviewAvailableFilePath
        {
            get { return MessageClass.str_Image_NoPreviewAvailableFilePath; }
            set { MessageClass.str_Image_NoPreviewAvailableFilePath = value; }
        }
        public static string Image_HomePageFilePath
        {
            get { return MessageClass.str_Image_HomePageFilePath; }
            set { MessageClass.str_Image_HomePageFilePath = value; }
        }
        public static Bitmap Image_HomePage
        {
            get { return MessageClass.bit_Image_HomePage; }
            set { MessageClass.bit_Image_HomePage = value; }
        }
        public static bool IsFirstImage
        {
            get { return MessageClass.IsSatrtImage; }
            set { MessageClass.IsSatrtImage = value; }
        }
        public static string DSOFramerDllPath
        {
            get { return MessageClass.str_DSOFramerDllPath; }
            set { MessageClass.str_DSOFramerDllPath = value; }
        }

        public static string PreviewFolderPath
        {
            get { return MessageClass.str_AppFilePreviewPath; }
            set { MessageClass.str_AppFilePreviewPath = value; }
        }

        public static string AppDestinationPath
        {
            get { return MessageClass.str_AppDestinationPath; }
            set { MessageClass.str_AppDestinationPath = value; }
        }

        /// <summary>
        /// Unsubscribes from the old presenter while the field still holds it, because
        /// RegisterEvents_Presenter works through this property; doing it after the assignment
        /// would leave the old presenter still calling this control. Assigning null makes the
        /// re-register step throw inside RegisterEvents_Presenter, where it is logged.
        /// </summary>
        internal SysPreviewTabControlPresenter ObjTabControlPresenter
        {
            get { return m_objTabControlPresenter; }
            set
            {
                if (null != m_objTabControlPresenter)
                {
                    RegisterEvents_Presenter(false);
                    m_objTabControlPresenter = null;
                }
                m_objTabControlPresenter = value;
                RegisterEvents_Presenter(true);
            }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }

        /// <summary>
        /// Write-only. It forwards to the normal mail view and is ignored until InitializeComponent
        /// has created that view.
        /// </summary>
        public bool Visiblity_MailHeaderBCC
        {
            set
            {
                if (null != m_normalMailView)
                    m_normalMailView.Visiblity_MailHeaderBCC = value;
            }
        }

        /// <summary>
        /// The Show* properties use the view control's Name, which initTabPages also made the tab
        /// page's name. Reading returns the stored flag, which is true before initTabPages has run.
        /// Writing adds or removes the page through SetTabVisiblity.
        /// </summary>
        [Category("NormalMailView")]
        [Description("Select true if you want to show the Normal Mail View")]
        public bool ShowNormalMailView
        {
            get
            {
                String l_TabName = m_normalMailView.Name;
                return GetTabVisiblity(l_TabName);
            }
            set
            {
                String l_TabName = m_normalMailView.Name;
                SetTabVisiblity(l_TabName, value);
            }
        }
        /// <summary>
        /// Read-only. The title comes from the resource file through TabPageInfo.DisplayName and is
        /// empty for a view that is not registered.
        /// </summary>
        [PropertyTab("TabPagesInfo")]
        [Category("NormalMailView")]
        [Description("Display can be changed from resource file")]
        public string NormalMailView_DisplayName
        {
            get
            {
                String l_TabName = m_normalMailView.Name;
                return GetTabDisplayName(l_TabName);
            }
        }

        /// <summary>
        /// Same pattern as ShowNormalMailView, applied to the hex view's page.
        /// </summary>
        [PropertyTab("TabPagesInfo")]
        [Category("HexView")]
        [Description("Select true if you want to show the Hex Mail View")]
        public bool ShowHexView
        {
            get
            {
                String l_TabName = m_hexView.Name;
                return GetTabVisiblity(l_TabName);
            }
            set
            {
                String l_TabName = m_hexView.Name;
                SetTabVisiblity(l_TabName, value);
            }
        }
        [PropertyTab("TabPagesInfo")]
        [Category("HexView")]
        [Description("Display can be changed from resource file")]
        public string HexView_DisplayName
        {
            get
            {
                String l_TabName = m_hexView.Name;
                return GetTabDisplayName(l_TabName);
            }
        }

        /// <summary>
        /// Same pattern for the mail properties view; a reload of this view is also triggered by
        /// OnLanguageChanged when it was already loaded.
        /// </summary>
        [Category("MailPropertiesView")]
        [Description("Select true if you want to show the Properties View")]
        public bool ShowMailPropertiesView
        {
            get
            {
                String l_TabName = m_mailPropertiesView.Name;
                return GetTabVisiblity(l_TabName);
            }
            set
            {
                String l_TabName = m_mailPropertiesView.Name;
                SetTabVisiblity(l_TabName, value);
            }
        }
        [Category("MailPropertiesView")]
        [Description("Display can be changed from resource file")]
        public string MailPropertiesView_DisplayName
        {
            get
            {
                String l_TabName = m_mailPropertiesView.Name;
                return GetTabDisplayName(l_TabName);
            }
        }

        /// <summary>
        /// Same pattern for the comments view, whose page SelectCommentsView selects by this same
        /// name.
        /// </summary>
        [Category("CommentsView")]
        [Description("Select true if you want to show the Properties View")]
        public bool ShowCommentsView
        {
            get
            {
                String l_TabName = m_commentsView.Name;
                return GetTabVisiblity(l_TabName);
            }
            set
            {
                String l_TabName = m_commentsView.Name;
                SetTabVisiblity(l_TabName, value);
            }
        }
        [Category("CommentsView")]
        [Description("Display can be changed from resource file")]
        public string CommentsView_DisplayName
        {
            get
            {
                String l_TabName = m_commentsView.Name;
                return GetTabDisplayName(l_TabName);
            }
        }

        #endregion

        #region TabControl public delegates
        /// <summary>
        /// Outbound events. Each has custom add/remove accessors that store handlers in a private
        /// delegate field, and the View_* and CommentsView_* handlers below invoke that field. For
        /// the events that return a value, a multicast field returns only the last subscriber's
        /// result.
        /// </summary>
        public delegate System.Collections.Generic.Dictionary<string, HighlightTokens[]> delegate_OnGetHighlightTokens();
        private delegate_OnGetHighlightTokens m_getHighlightTokensHandler;
        public event delegate_OnGetHighlightTokens OnGetHighlightTokens
        {
            add { m_getHighlightTokensHandler += value; }
            remove { m_getHighlightTokensHandler -= value; }
        }

        /// <summary>
        /// The item type name passed here is the Name of the presenter's m_objectToViewType at the
        /// time processing starts.
        /// </summary>
        public delegate void ShowProcessing(String p_itemType);
        private ShowProcessing m_showProcessingHandler;
        public event ShowProcessing OnShowProcessing
        {
            add { m_showProcessingHandler += value; }
            remove { m_showProcessingHandler -= value; }
        }

        public delegate void HideProcessing(String p_itemType);
        private HideProcessing m_hideProcessingHandler;
        public event HideProcessing OnHideProcessing
        {
            add { m_hideProcessingHandler += value; }
            remove { m_hideProcessingHandler -= value; }
        }

        /// <summary>
        /// Serves item lookups for both the presenter and each view; the host returns the object
        /// for the given ID.
        /// </summary>
        public delegate object RequestItem(object p_itemID);
        private RequestItem m_requestItemHandler;
        public event RequestItem OnRequestItem
        {
            add { m_requestItemHandler += value; }
            remove { m_requestItemHandler -= value; }
        }

        public delegate void SubmitComments(string p_strComment);
        private SubmitComments m_submitCommentsHandler;
        public event SubmitComments OnSubmitComments
        {
            add { m_submitCommentsHandler += value; }
            remove { m_submitCommentsHandler -= value; }
        }

        public delegate string GetComments();
        private GetComments m_getCommentsHandler;
        public event GetComments OnGetComments
        {
            add { m_getCommentsHandler += value; }
            remove { m_getCommentsHandler -= value; }
        }

        public delegate HighlightTokens[] GetTokenArray(string p_tokenName);
        private GetTokenArray m_getTokenArrayHandler;
        public event GetTokenArray OnGetTokenArray
        {
            add { m_getTokenArrayHandler += value; }
            remove { m_getTokenArrayHandler -= value; }
        }

        /// <summary>
        /// Lets the host rewrite an HTML body before a view shows it; without a subscriber the body
        /// is shown unchanged.
        /// </summary>
        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);
        private GetHighlightedHtmlBody m_getHighlightedHtmlBodyHandler;
        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody
        {
            add { m_getHighlightedHtmlBodyHandler += value; }
            remove { m_getHighlightedHtmlBodyHandler -= value; }
        }
        #endregion

        #region TabControl constructor
        /// <summary>
        /// Constructor failures are logged, not thrown, so a control can come back only partly set
        /// up.
        /// </summary>
        public SysPreviewTabControl()
        {
            CLASS_NAME = "SysPreviewTabControl";
            try
            {
                init();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// The paths are set after init and go into shared MessageClass statics, so they also
        /// replace the paths seen by every other instance.
        /// </summary>
        public SysPreviewTabControl(String p_AppDestinationPath, String p_PreviewFolderPath)
        {
            CLASS_NAME = "SysPreviewTabControl";
            try
            {
                init();
                AppDestinationPath = p_AppDestinationPath;
                PreviewFolderPath = p_PreviewFolderPath;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Setup order matters. The designer controls must exist before the presenters are
        /// attached, and initTabPages must run before ResetTabPages, because ResetTabPages walks
        /// the dictionary that initTabPages fills. The presenter is assigned through the property
        /// setter, so its events are registered here.
        /// </summary>
        private void init()
        {
            try
            {
                // CLASS_NAME becomes the runtime type name, so log entries from a derived class
                // carry that class's name.
                CLASS_NAME = this.GetType().Name;
                // log4net is configured from the application's configuration on every
                // construction.
                log4net.Config.XmlConfigurator.Configure();
                InitializeComponent();
                this.Dock = DockStyle.Fill;
                ObjTabControlPresenter = new SysPreviewTabControlPresenter();
                // The properties view is given its own MailPropertyViewPresenter before
                // initTabPages registers and resets it.
                m_mailPropertiesView.ObjViewPresenter = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.MailPropertyViewPresenter();
                initTabPages();
                ResetTabPages();
            }
            catch (Exception ex) { MainUserControl.LogError(CLASS_NAME, "init", ex); }
        }
        private void SysPreviewTabControl_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Removing with a newly created delegate works because delegates compare equal by target
        /// and method. Only OnRequestItem is wired from the presenter; file-created notices travel
        /// the other way, from views to the presenter.
        /// </summary>
        protected virtual void RegisterEvents_Presenter(bool p_register)
        {
            try
            {
                if (p_register)
                {
                    ObjTabControlPresenter.OnRequestItem += new SysPreviewTabControlPresenter.RequestItem(SysPreviewTabControl_OnRequestItem);
                }
                else
                {
                    ObjTabControlPresenter.OnRequestItem -= new SysPreviewTabControlPresenter.RequestItem(SysPreviewTabControl_OnRequestItem);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_Presenter", ex);
            }
            finally { }
        }
        /// <summary>
        /// Unsubscribes before subscribing, so calling this twice for the same view leaves one
        /// handler per event instead of two.
        /// </summary>
        protected virtual void RegisterEvents_ViewUserControl(ViewUserControl p_control)
        {
            try
            {
                #region Unregister Events
                p_control.OnGetHighlightedHtmlBody -= new ViewUserControl.GetHighlightedHtmlBody(View_OnGetHighlightedHtmlBody);
                p_control.OnGetHighlightTokens -= new ViewUserControl.delegate_OnGetHighlightTokens(View_OnGetHighlightTokens);
                p_control.OnFileCreated -= new ViewUserControl.FileCreated(ObjTabControlPresenter_OnFileCreated);
                p_control.OnShowProcessing -= new ViewUserControl.ShowProcessing(View_OnShowProcessing);
                p_control.OnHideProcessing -= new ViewUserControl.HideProcessing(View_OnHideProcessing);
                p_control.OnRequestItem -= new ViewUserControl.RequestItem(SysPreviewTabControl_OnRequestItem);
                #endregion
                #region Register Events
                p_control.OnGetHighlightedHtmlBody += new ViewUserControl.GetHighlightedHtmlBody(View_OnGetHighlightedHtmlBody);
                p_control.OnGetHighlightTokens += new ViewUserControl.delegate_OnGetHighlightTokens(View_OnGetHighlightTokens);
                p_control.OnFileCreated += new ViewUserControl.FileCreated(ObjTabControlPresenter_OnFileCreated);
                p_control.OnShowProcessing += new ViewUserControl.ShowProcessing(View_OnShowProcessing);
                p_control.OnHideProcessing += new ViewUserControl.HideProcessing(View_OnHideProcessing);
                p_control.OnRequestItem += new ViewUserControl.RequestItem(SysPreviewTabControl_OnRequestItem);
                #endregion
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_ViewUserControl", ex);
            }
            finally { p_control = null; }
        }

        /// <summary>
        /// The same remove-then-add pattern for the comments view's two comment events. The
        /// comments view gets these in addition to the general view events.
        /// </summary>
        protected virtual void RegisterEvents_CommentsView(CommentsView p_control)
        {
            try
            {
                #region Unregister Events
                p_control.OnGetComments -= new CommentsView.GetComments(CommentsView_OnGetComments);
                p_control.OnSubmitComments -= new CommentsView.SubmitComments(CommentsView_OnSubmitComments);
                #endregion
                #region Register Events
                p_control.OnGetComments += new CommentsView.GetComments(CommentsView_OnGetComments);
                p_control.OnSubmitComments += new CommentsView.SubmitComments(CommentsView_OnSubmitComments);
                #endregion
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_CommentsView", ex);
            }
            finally { p_control = null; }
        }

        /// <summary>
        /// Views raise OnFileCreated and this passes the path on to the presenter. The notice is
        /// dropped when no presenter is set.
        /// </summary>
        protected void ObjTabControlPresenter_OnFileCreated(String p_filePath)
        {
            try
            {
                if (null != ObjTabControlPresenter)
                {
                    ObjTabControlPresenter.OnFileCreated(p_filePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjTabControlPresenter_OnFileCreated", ex);
            }
            finally { p_filePath = null; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Only the first child of the selected page is treated as its view. A page with no child
        /// yet, as during SetTabVisiblity's add, is skipped.
        /// </summary>
        protected void m_tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            String strMethodName = "m_tabControl_SelectedIndexChanged";
            ViewUserControl currentView = null;
            try
            {
                if (null != m_tabControl.SelectedTab && m_tabControl.SelectedTab.Controls.Count > 0)
                {
                    currentView = m_tabControl.SelectedTab.Controls[0] as ViewUserControl;
                    OnTabChanged(currentView);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
            }
            finally { currentView = null; }
        }

        /// <summary>
        /// Lazy load: a view asks the presenter for content only the first time it is shown for the
        /// current object, and SetNoPreviewImage is called after that request. The view is marked
        /// loaded only if the presenter holds an object type, so selecting tabs while nothing is
        /// set keeps retrying. Casting to object makes the null checks plain reference comparisons.
        /// </summary>
        private void OnTabChanged(ViewUserControl p_ViewUserControl)
        {
            String strMethodName = "OnTabChanged";
            try
            {
                if (!p_ViewUserControl.IsViewAlreadyLoaded)
                {
                    ObjTabControlPresenter.OnTabSelected(p_ViewUserControl);
                    p_ViewUserControl.SetNoPreviewImage();
                    if (null != (object)ObjTabControlPresenter.m_objectToViewType)
                    {
                        p_ViewUserControl.IsViewAlreadyLoaded = true;
                    }
                }
                // Remembered for SetObjectToView even when the view was already loaded, but only
                // once an object type exists.
                if (null != (object)ObjTabControlPresenter.m_objectToViewType)
                {
                    m_previouslySelectedTab = p_ViewUserControl;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
            }
            finally { p_ViewUserControl = null; }
        }

        /// <summary>
        /// Builds a Mail from an EML file through Chilkat, copying subject, body and date and, if
        /// there are any attachments, only the first one. m_strEMLFilePath is set to a fixed
        /// relative name, not the path that was loaded.
        /// </summary>
        protected Mail testingMethod_createMailObject()
        {
            Mail objMail = new Mail();
            Chilkat.Email objChilkatEmail = null;

            objChilkatEmail = new Chilkat.Email();
            objChilkatEmail.LoadEml(@"C:\Temp\09810a2b-f95d-425e-a362-4764d075b680_2685.eml");
            objMail.Subject = objChilkatEmail.Subject;
            objMail.Body = objChilkatEmail.Body;
            objMail.ReceivedDateTime = objChilkatEmail.EmailDate;
            objMail.m_strEMLFilePath = "tempFile.eml";
            Attachment objAttachment = new Attachment();
            if (objChilkatEmail.NumAttachments > 0)
            {
                objMail.Attachments = new ArrayList();
                objAttachment.FileName = objChilkatEmail.GetAttachmentFilename(0);
                objAttachment.DisplayName = objChilkatEmail.GetAttachmentFilename(0);
                objAttachment.AsArray = objChilkatEmail.GetAttachmentData(0);
                objAttachment.FileSize = objChilkatEmail.GetAttachmentSize(0);
                objAttachment.Extension = Path.GetExtension(objChilkatEmail.GetAttachmentFilename(0));
                objMail.Attachments.Add(objAttachment);
            }
            return objMail;
        }
        /// <summary>
        /// Reads a whole file into memory and wraps its bytes in a non-embedded Attachment whose
        /// name and extension come from FileInfo.
        /// </summary>
        protected object testingMethod_createAttachmentObject()
        {
            FileInfo fileToOpen = new FileInfo(@"C:\Users\testuser\Desktop\1 - Copy (2).pdf");
            byte[] fileBytes = File.ReadAllBytes(@"C:\Users\testuser\Desktop\1 - Copy (2).pdf");
            object attachmentBytes = new Attachment
            {
                AsArray = fileBytes,
                FileName = fileToOpen.FullName,
                Extension = fileToOpen.Extension,
                IsEmbeded = false,
                Attachment_ID = new AttachmentID("", "", "", "", "")
            };
            return attachmentBytes;
        }
        #endregion

        #region TabControl Methods

        /// <summary>
        /// Entry point for showing a new object. If the presenter rejects the object, or the object
        /// is null, the method ends by calling View_OnHideProcessing, and a null object also resets
        /// every view. Otherwise every loaded flag is cleared so each tab reloads lazily for the
        /// new object, and the remembered tab is loaded at once; on the first call the view on page
        /// 0 is used instead.
        /// </summary>
        public void SetObjectToView(object p_objObjectToView)
        {
            String strMethodName = "SetObjectToView";
            try
            {
                if (null != ObjTabControlPresenter)
                {
                    // A false return means the presenter refused the object, and no view is
                    // touched.
                    if (!ObjTabControlPresenter.SetObjectToView(p_objObjectToView))
                    {
                        View_OnHideProcessing();
                        return;
                    }
                    if (null == p_objObjectToView)
                    {
                        ResetTabPages();
                        View_OnHideProcessing();
                        return;
                    }
                    if (null == m_previouslySelectedTab)
                    {
                        ViewUserControl currentView = null;
                        try
                        {
                            // Page 0 is whatever page is first at this moment, which need not be
                            // the normal mail view if tabs were hidden. With no pages at all, the
                            // exception is logged and nothing loads.
                            currentView = m_tabControl.TabPages[0].Controls[0] as ViewUserControl;
                            m_previouslySelectedTab = currentView;
                            ResetAlreadyLoadedProperties();
                            OnTabChanged(currentView);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
                        }
                        finally { }
                    }
                    else
                    {
                        // The remembered view is reloaded even if SetTabVisiblity has since
                        // removed its page, because hiding a tab does not clear
                        // m_previouslySelectedTab.
                        ResetAlreadyLoadedProperties();
                        OnTabChanged(m_previouslySelectedTab);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
            }
            finally { p_objObjectToView = null; }
        }

        /// <summary>
        /// Hides every page at once. The selection handler is detached first, so selection changes
        /// caused by removing pages do not reach m_tabControl_SelectedIndexChanged. Each page's
        /// entry is then marked not visible, and the handler is re-attached after Clear. The views
        /// stay in the registry, so SetTabVisiblity(name, true) can bring any of them back.
        /// </summary>
        protected void ClearAllTabs()
        {
            TabPage currentTabPage;
            TabPageInfo currentTabPageInfo;
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new delegate_UIChanges(ClearAllTabs));
                    return;
                }
                m_tabControl.SelectedIndexChanged -= new EventHandler(m_tabControl_SelectedIndexChanged);
                if (null == m_tabControl.TabPages) return;
                foreach (object objCurrentTabPage in m_tabControl.TabPages)
                {
                    currentTabPage = (TabPage)objCurrentTabPage;
                    currentTabPageInfo = null;
                    try
                    {
                        currentTabPageInfo = m_objTabPagesInfo.GetInfo(currentTabPage.Name);
                        if (null != currentTabPageInfo)
                        {
                            currentTabPageInfo.IsVisible = false;
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        currentTabPageInfo = null;
                    }
                }
                m_tabControl.TabPages.Clear();
                m_tabControl.SelectedIndexChanged += new EventHandler(m_tabControl_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearAllTabs", ex);
            }
        }
       
        /// <summary>
        /// Showing a tab adds its page back at the end of the tab control, titled from the resource
        /// file, and only if a page with that key is not already present. Hiding a tab clears
        /// the stored flag and removes its page if present. An unknown tab name, or a call made
        /// before initTabPages, does nothing.
        /// </summary>
        protected void SetTabVisiblity(String p_tabName, bool p_visible)
        {
            String strMethodName = "SetTabVisiblity";
            TabPageInfo currentTabPageInfo = null;
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new delegate_SetTabVisiblity(SetTabVisiblity), new object[] { p_tabName, p_visible });
                    return;
                }
                if (null == m_objTabPagesInfo)
                    return;
                currentTabPageInfo = m_objTabPagesInfo.GetInfo(p_tabName);
                if (null != currentTabPageInfo)
                {
                    if (p_visible)// Make sure it is visible
                    {
                        currentTabPageInfo.IsVisible = true;

                        if (!m_tabControl.TabPages.ContainsKey(currentTabPageInfo.TabPageKey))
                        {
                            // The page is created with the view name as its key and the resource
                            // title as its text, and then the existing view control is moved into
                            // it.
                            m_tabControl.TabPages.Add(currentTabPageInfo.TabPageKey, currentTabPageInfo.DisplayName);
                            m_tabControl.TabPages[currentTabPageInfo.TabPageKey].Controls.Add(currentTabPageInfo.TabPageContents);
                            // A page added to an empty tab control becomes the selected one, but
                            // it had no child when it was added, so the selection handler skipped
                            // it; SetNoPreviewImage is therefore called here.
                            if (m_tabControl.TabPages.Count == 1)
                            {
                                currentTabPageInfo.TabPageContents.SetNoPreviewImage();
                            }
                        }
                    }
                    else
                    {
                        // Hiding twice is harmless: an already hidden or already removed tab is
                        // left as it is.
                        if (currentTabPageInfo.IsVisible)
                            currentTabPageInfo.IsVisible = false;
                        if (m_tabControl.TabPages.ContainsKey(currentTabPageInfo.TabPageKey))
                            m_tabControl.TabPages.RemoveByKey(currentTabPageInfo.TabPageKey);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
            }
            finally
            {
                currentTabPageInfo = null;
                strMethodName = null;
            }
        }

        /// <summary>
        /// Returns true before initTabPages has run, and false for a name that was never
        /// registered.
        /// </summary>
        protected bool GetTabVisiblity(String p_tabName)
        {
            if (null != m_objTabPagesInfo)
            {
                return m_objTabPagesInfo.VisibleState(p_tabName);
            }

            return true;
        }

        private void ChangeTabIndex(String p_tabName, int p_index)
        {
            String strMethodName = "ChangeTabIndex";
            TabPageInfo currentTabPageInfo = null;
            try
            {
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
            }
            finally
            {
                currentTabPageInfo = null;
                strMethodName = null;
            }
        }
        /// <summary>
        /// Returns the position recorded by initTabPages, or -1 when the name is unknown or nothing
        /// is registered. Unlike most methods here, it does not catch exceptions.
        /// </summary>
        private int GetTabIndex(String p_tabName)
        {
            TabPageInfo objTabPageInfo = null;
            try
            {
                if (null != m_objTabPagesInfo)
                {
                    objTabPageInfo = m_objTabPagesInfo.GetInfo(p_tabName);
                    if (null != objTabPageInfo)
                        return objTabPageInfo.TabIndex;
                }
            }
            finally
            {
                objTabPageInfo = null;
            }
            return -1;
        }

        /// <summary>
        /// Returns an empty string when the name is unknown or initTabPages has not run.
        /// </summary>
        protected String GetTabDisplayName(String p_tabName)
        {
            TabPageInfo objTabPageInfo = null;
            try
            {
                if (null != m_objTabPagesInfo)
                {
                    objTabPageInfo = m_objTabPagesInfo.GetInfo(p_tabName);
                    if (null != objTabPageInfo)
                        return objTabPageInfo.DisplayName;
                }
            }
            finally
            {
                objTabPageInfo = null;
            }
            return string.Empty;
        }

        /// <summary>
        /// Works only while the comments page is in the tab control. The lookup by
        /// m_commentsView.Name depends on initTabPages having renamed the page to that view name.
        /// </summary>
        public void SelectCommentsView()
        {
            try
            {
                m_tabControl.SelectedTab = m_tabControl.TabPages[m_commentsView.Name];
            }
            catch (Exception ex) { MainUserControl.LogError(CLASS_NAME, "SelectCommentsView", ex); }
        }

        /// <summary>
        /// Filled by initTabPages and read by the visibility, title and reset methods.
        /// SetTabVisiblity and the Get* helpers check it for null first; the other users catch and
        /// log the exception.
        /// </summary>
        TabPagesInformation m_objTabPagesInfo;
        /// <summary>
        /// Turns the designer's pages into registry entries in collection order, counting only
        /// pages whose first child is a view, so the four designer pages get indices 0 to 3. Each
        /// page's Name is replaced by its view's Name ("tabPageHexView" becomes "m_hexView"), so
        /// later TabPages lookups by view name work, and its text becomes the resource title. A new
        /// registry replaces any earlier one.
        /// </summary>
        protected void initTabPages()
        {
            TabControl.TabPageCollection InputTabPageCollection = null;
            try
            {
                if (null == m_tabControl.TabPages) return;
                InputTabPageCollection = m_tabControl.TabPages;
                m_objTabPagesInfo = new TabPagesInformation();
                int ctr = 0;
                foreach (object objTabPageToAdd in InputTabPageCollection)
                {
                    TabPage objCurrentTabPage = (TabPage)objTabPageToAdd;
                    ViewUserControl currentUserControl = null;
                    TabPageInfo tabPageInfo = null;
                    try
                    {
                        if (0 < objCurrentTabPage.Controls.Count && objCurrentTabPage.Controls[0] is ViewUserControl)
                        {
                            currentUserControl = objCurrentTabPage.Controls[0] as ViewUserControl;
                            tabPageInfo = m_objTabPagesInfo.AddTabPageInfo(currentUserControl);
                            objCurrentTabPage.BackColor = MessageClass.m_tabPageBackColor;
                            objCurrentTabPage.Name = tabPageInfo.TabPageKey;
                            objCurrentTabPage.Text = tabPageInfo.DisplayName;
                            tabPageInfo.TabIndex = ctr;
                            ctr++;
                            // The comments view gets its comment events in addition to the general
                            // view events registered below.
                            if (tabPageInfo.TabPageContents is CommentsView)
                            {
                                RegisterEvents_CommentsView(tabPageInfo.TabPageContents as CommentsView);
                            }
                            RegisterEvents_ViewUserControl(tabPageInfo.TabPageContents);
                            // ResetControl runs once here for each view; init then calls
                            // ResetTabPages, which resets all of them again.
                            tabPageInfo.TabPageContents.ResetControl();
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "initTabPages, foreach loop: m_tabControl.TabPages", ex);
                    }
                    finally
                    {
                        currentUserControl = null;
                        tabPageInfo = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "initTabPages", ex);
            }
            finally
            {
                InputTabPageCollection = null;
            }
        }

        /// <summary>
        /// Resets every registered view, hidden ones included. A view that fails is logged and the
        /// loop moves on to the next.
        /// </summary>
        private void ResetTabPages()
        {
            String strMethodName = "ResetTabPages";
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new delegate_UIChanges(ResetTabPages));
                    return;
                }
                foreach (TabPageInfo objCurrentTabPageInfo in m_objTabPagesInfo.TabPageInformationDictionary.Values)
                {
                    try
                    {
                        objCurrentTabPageInfo.TabPageContents.ResetControl();
                    }
                    catch (Exception ex) { MainUserControl.LogError(CLASS_NAME, strMethodName, ex); }
                }
            }
            catch (Exception ex) { MainUserControl.LogError(CLASS_NAME, strMethodName, ex); }
        }

        /// <summary>
        /// Clears the loaded flag on every registered view so OnTabChanged asks the presenter
        /// again. Unlike ResetTabPages, it is not marshalled to the UI thread.
        /// </summary>
        private void ResetAlreadyLoadedProperties()
        {
            String strMethodName = "ResetAlreadyLoadedProperties";
            try
            {
                foreach (TabPageInfo objCurrentTabPageInfo in m_objTabPagesInfo.TabPageInformationDictionary.Values)
                {
                    try
                    {
                        objCurrentTabPageInfo.TabPageContents.IsViewAlreadyLoaded = false;
                    }
                    catch (Exception ex) { MainUserControl.LogError(CLASS_NAME, strMethodName, ex); }
                }
            }
            catch (Exception ex) { MainUserControl.LogError(CLASS_NAME, strMethodName, ex); }
        }

        /// <summary>
        /// Disables the whole tab control while View_OnShowProcessing is in effect, so the user
        /// cannot switch tabs until View_OnHideProcessing enables it again.
        /// </summary>
        protected virtual void EnableTabControl(bool p_enable)
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke(new delegate_EnableTabControl(EnableTabControl), new object[] { p_enable });
                    return;
                }
                m_tabControl.Enabled = p_enable;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "EnableTabControl", ex);
            }
            finally { }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Returns the host's highlighted version, or the input unchanged when no handler is
        /// subscribed or the handler throws.
        /// </summary>
        protected string View_OnGetHighlightedHtmlBody(string p_HtmlBody)
        {
            try
            {
                if (null != m_getHighlightedHtmlBodyHandler)
                    return m_getHighlightedHtmlBodyHandler(p_HtmlBody);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnGetHighlightedHtmlBody", ex);
            }
            finally { }
            return p_HtmlBody;
        }

        /// <summary>
        /// Null means no tokens, and is returned when nobody subscribes or the handler throws.
        /// </summary>
        protected Dictionary<string, HighlightTokens[]> View_OnGetHighlightTokens()
        {
            try
            {
                if (m_getHighlightTokensHandler != null)
                    return m_getHighlightTokensHandler();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnGetHighlightTokens", ex);
            }
            return null;
        }

        /// <summary>
        /// The busy flag and the enabled state change only when OnHideProcessing has a subscriber.
        /// That subscriber receives the Name of the presenter's m_objectToViewType and is not
        /// called when there is none, yet the tab control is still re-enabled.
        /// </summary>
        protected void View_OnHideProcessing()
        {
            try
            {
                if (m_hideProcessingHandler != null)
                {
                    IsBusy = false;
                    if (ObjTabControlPresenter != null && null != ObjTabControlPresenter.m_objectToViewType)
                        m_hideProcessingHandler(ObjTabControlPresenter.m_objectToViewType.Name);
                    EnableTabControl(true);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnHideProcessing", ex);
            }
        }

        /// <summary>
        /// Counterpart of View_OnHideProcessing: with a subscriber, it marks the control busy,
        /// reports the object type name if one is set, and disables the tab control.
        /// </summary>
        protected void View_OnShowProcessing()
        {
            try
            {
                if (m_showProcessingHandler != null)
                {
                    IsBusy = true;
                    if (ObjTabControlPresenter != null && null != ObjTabControlPresenter.m_objectToViewType)
                        m_showProcessingHandler(ObjTabControlPresenter.m_objectToViewType.Name);
                    EnableTabControl(false);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnShowProcessing", ex);
            }
        }

        /// <summary>
        /// Returns null when no host handler is subscribed or the handler throws.
        /// </summary>
        protected virtual string CommentsView_OnGetComments()
        {
            try
            {
                if (null != m_getCommentsHandler)
                {
                    return m_getCommentsHandler();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CommentsView_OnGetComments", ex);
            }
            return null;
        }

        /// <summary>
        /// Forwards the comment text from the comments view to the host; with no subscriber the
        /// text is dropped.
        /// </summary>
        protected virtual void CommentsView_OnSubmitComments(string p_commentText)
        {
            try
            {
                if (null != m_submitCommentsHandler)
                {
                    m_submitCommentsHandler(p_commentText);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CommentsView_OnSubmitComments", ex);
            }
            finally { p_commentText = null; }
        }

        /// <summary>
        /// Shared by the presenter's OnRequestItem and every view's OnRequestItem. Returns null
        /// when the host has not subscribed.
        /// </summary>
        protected object SysPreviewTabControl_OnRequestItem(object p_ItemId)
        {
            try
            {
                if (null != m_requestItemHandler)
                {
                    return m_requestItemHandler(p_ItemId);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SysPreviewTabControl_OnRequestItem", ex);
            }
            finally { p_ItemId = null; }
            return null;
        }

        #endregion

        #region Language Change

        internal delegate void delegate_LanguageChanged(String p_language);
        /// <summary>
        /// Switches ResourceMapper.SelectedLanguage and refreshes the pages now in the tab control.
        /// Properties views that are already loaded are reloaded by clearing their flag and calling
        /// OnTabChanged; properties views not yet loaded load when selected; other views get
        /// OnLanguageChanged. Every page visited is retitled. Hidden views are skipped, but
        /// SetTabVisiblity reads DisplayName again when it adds them back.
        /// </summary>
        public void OnLanguageChanged(String p_language)
        {
            try
            {
                if (InvokeRequired)
                {
                    // The return inside try still runs the empty finally and then leaves the
                    // method, so the second block only runs on the UI thread.
                    Invoke(new delegate_LanguageChanged(OnLanguageChanged), new object[] { p_language });
                    return;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", ex);
            }
            finally { }
            try
            {
                // Processing is shown before the loop and hidden in the finally, so a hide always
                // follows the show, even if a page fails or TabPages is null.
                View_OnShowProcessing();
                ResourceMapper.SelectedLanguage = p_language;
                if (null == m_tabControl.TabPages) return;
                TabControl.TabPageCollection objTabPageCollection = m_tabControl.TabPages;
                foreach (object objTabPageToAdd in objTabPageCollection)
                {
                    TabPage objCurrentTabPage = (TabPage)objTabPageToAdd;
                    ViewUserControl currentUserControl = null;
                    TabPageInfo tabPageInfo = null;
                    try
                    {
                        if (0 < objCurrentTabPage.Controls.Count && objCurrentTabPage.Controls[0] is ViewUserControl)
                        {
                            currentUserControl = objCurrentTabPage.Controls[0] as ViewUserControl;
                            // The lookup by the view's Name matches the key set in initTabPages; a
                            // page whose view is not registered keeps its old text.
                            tabPageInfo = m_objTabPagesInfo.GetInfo(currentUserControl.Name);
                            if (null != tabPageInfo)
                            {
                                if (currentUserControl is PropertiesView)
                                {
                                    if (currentUserControl.IsViewAlreadyLoaded)
                                    {
                                        currentUserControl.IsViewAlreadyLoaded = false;
                                        // OnTabChanged also updates m_previouslySelectedTab when
                                        // an object type is set, so after a language change the
                                        // next SetObjectToView loads into this properties view.
                                        OnTabChanged(currentUserControl);
                                    }
                                }
                                else
                                {
                                    tabPageInfo.TabPageContents.OnLanguageChanged();
                                }
                                objCurrentTabPage.Text = tabPageInfo.DisplayName;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged, foreach loop: m_tabControl.TabPages", ex);
                    }
                    finally
                    {
                        currentUserControl = null;
                        tabPageInfo = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", ex);
            }
            finally
            {
                View_OnHideProcessing();
            }
        }
        #endregion

        #region Designer Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {

            // Only the designer's component container is disposed here; the views are child
            // controls and are left to base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.tabPageNormalMailView = new System.Windows.Forms.TabPage();
            this.m_normalMailView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.NormalMailView();
            this.tabPageHexView = new System.Windows.Forms.TabPage();
            this.m_hexView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.HexView();
            this.tabPageMailPropertiesView = new System.Windows.Forms.TabPage();
            this.m_mailPropertiesView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.PropertiesView();
            this.tabPageCommentsView = new System.Windows.Forms.TabPage();
            this.m_commentsView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.CommentsView();
            this.m_tabControl.SuspendLayout();
            this.tabPageNormalMailView.SuspendLayout();
            this.tabPageHexView.SuspendLayout();
            this.tabPageMailPropertiesView.SuspendLayout();
            this.tabPageCommentsView.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabPageNormalMailView);
            this.m_tabControl.Controls.Add(this.tabPageHexView);
            this.m_tabControl.Controls.Add(this.tabPageMailPropertiesView);
            this.m_tabControl.Controls.Add(this.tabPageCommentsView);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.ItemSize = new System.Drawing.Size(70, 30);
            this.m_tabControl.Location = new System.Drawing.Point(0, 0);
            this.m_tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.Padding = new System.Drawing.Point(0, 0);
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(532, 328);
            this.m_tabControl.TabIndex = 0;
            this.m_tabControl.SelectedIndexChanged += new System.EventHandler(this.m_tabControl_SelectedIndexChanged);
            // 
            // tabPageNormalMailView
            // 
            this.tabPageNormalMailView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageNormalMailView.Controls.Add(this.m_normalMailView);
            this.tabPageNormalMailView.Location = new System.Drawing.Point(4, 34);
            this.tabPageNormalMailView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageNormalMailView.Name = "tabPageNormalMailView";
            this.tabPageNormalMailView.Size = new System.Drawing.Size(524, 290);
            this.tabPageNormalMailView.TabIndex = 0;
            this.tabPageNormalMailView.Text = "NormalMailView";
            this.tabPageNormalMailView.UseVisualStyleBackColor = true;
            // 
            // m_normalMailView
            // 
            this.m_normalMailView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_normalMailView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_normalMailView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_normalMailView.IsViewAlreadyLoaded = false;
            this.m_normalMailView.Location = new System.Drawing.Point(0, 0);
            this.m_normalMailView.Margin = new System.Windows.Forms.Padding(0);
            this.m_normalMailView.Name = "m_normalMailView";
            this.m_normalMailView.Size = new System.Drawing.Size(524, 290);
            this.m_normalMailView.TabIndex = 0;
            this.m_normalMailView.ViewContainer = null;
            this.m_normalMailView.ViewParent = null;
            // 
            // tabPageHexView
            // 
            this.tabPageHexView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageHexView.Controls.Add(this.m_hexView);
            this.tabPageHexView.Location = new System.Drawing.Point(4, 34);
            this.tabPageHexView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageHexView.Name = "tabPageHexView";
            this.tabPageHexView.Size = new System.Drawing.Size(524, 290);
            this.tabPageHexView.TabIndex = 2;
            this.tabPageHexView.Text = "HexView";
            this.tabPageHexView.UseVisualStyleBackColor = true;
            // 
            // m_hexView
            // 
            this.m_hexView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_hexView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_hexView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_hexView.IsViewAlreadyLoaded = false;
            this.m_hexView.Location = new System.Drawing.Point(0, 0);
            this.m_hexView.Margin = new System.Windows.Forms.Padding(0);
            this.m_hexView.Name = "m_hexView";
            this.m_hexView.Size = new System.Drawing.Size(524, 290);
            this.m_hexView.TabIndex = 0;
            this.m_hexView.ViewContainer = null;
            this.m_hexView.ViewParent = null;
            // 
            // tabPageMailPropertiesView
            // 
            this.tabPageMailPropertiesView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMailPropertiesView.Controls.Add(this.m_mailPropertiesView);
            this.tabPageMailPropertiesView.Location = new System.Drawing.Point(4, 34);
            this.tabPageMailPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMailPropertiesView.Name = "tabPageMailPropertiesView";
            this.tabPageMailPropertiesView.Size = new System.Drawing.Size(524, 290);
            this.tabPageMailPropertiesView.TabIndex = 1;
            this.tabPageMailPropertiesView.Text = "MailPropertiesView";
            this.tabPageMailPropertiesView.UseVisualStyleBackColor = true;
            // 
            // m_mailPropertiesView
            // 
            this.m_mailPropertiesView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_mailPropertiesView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_mailPropertiesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mailPropertiesView.IsViewAlreadyLoaded = false;
            this.m_mailPropertiesView.Location = new System.Drawing.Point(0, 0);
            this.m_mailPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.m_mailPropertiesView.Name = "m_mailPropertiesView";
            this.m_mailPropertiesView.Size = new System.Drawing.Size(524, 290);
            this.m_mailPropertiesView.TabIndex = 0;
            this.m_mailPropertiesView.ViewContainer = null;
            this.m_mailPropertiesView.ViewParent = null;
            // 
            // tabPageCommentsView
            // 
            this.tabPageCommentsView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCommentsView.Controls.Add(this.m_commentsView);
            this.tabPageCommentsView.Location = new System.Drawing.Point(4, 34);
            this.tabPageCommentsView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageCommentsView.Name = "tabPageCommentsView";
            this.tabPageCommentsView.Size = new System.Drawing.Size(524, 290);
            this.tabPageCommentsView.TabIndex = 3;
            this.tabPageCommentsView.Text = "tabPageCommentsView";
            this.tabPageCommentsView.UseVisualStyleBackColor = true;
            // 
            // m_commentsView
            // 
            this.m_commentsView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_commentsView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_commentsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_commentsView.IsViewAlreadyLoaded = false;
            this.m_commentsView.Location = new System.Drawing.Point(0, 0);
            this.m_commentsView.Margin = new System.Windows.Forms.Padding(0);
            this.m_commentsView.Name = "m_commentsView";
            this.m_commentsView.Size = new System.Drawing.Size(524, 290);
            this.m_commentsView.TabIndex = 0;
            this.m_commentsView.ViewContainer = null;
            this.m_commentsView.ViewParent = null;
            // 
            // SysPreviewTabControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_tabControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SysPreviewTabControl";
            this.Size = new System.Drawing.Size(532, 328);
            this.Load += new System.EventHandler(this.SysPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPageNormalMailView.ResumeLayout(false);
            this.tabPageHexView.ResumeLayout(false);
            this.tabPageMailPropertiesView.ResumeLayout(false);
            this.tabPageCommentsView.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// These page fields are used by InitializeComponent. initTabPages renames the pages at run
        /// time, so their Name values no longer match these field names.
        /// </summary>
        private TabPage tabPageNormalMailView;
        private TabPage tabPageMailPropertiesView;
        private TabPage tabPageHexView;
        /// <summary>
        /// Designer-created views. Each view's Name, such as "m_normalMailView", is the key used by
        /// the registry, the Show* properties and SelectCommentsView.
        /// </summary>
        internal NormalMailView m_normalMailView;
        internal HexView m_hexView;
        /// <summary>
        /// Protected internal, so derived and same-assembly code can reach the tab control
        /// directly. Pages added or removed that way do not update the registry's visible flags.
        /// </summary>
        protected internal TabControl m_tabControl;
        private TabPage tabPageCommentsView;
        internal CommentsView m_commentsView;
        internal PropertiesView m_mailPropertiesView;
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
