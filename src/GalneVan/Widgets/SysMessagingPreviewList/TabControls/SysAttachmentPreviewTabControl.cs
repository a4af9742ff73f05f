/*
 * Previews an attachment in tabs. The class adds four pages to the inherited m_tabControl:
 * attachment properties, normal attachment, contact and contact properties. Both constructors run
 * init, which builds the pages, gives views their presenters and then calls initTabPages. Every
 * visibility call is keyed on a view control's Name, so each show or hide property and preset
 * method maps to one view through that string. On Load the tab control is hidden while ShowTabs
 * clears all tabs and re-adds those flagged in TabsVisibility, so that object must be set before
 * the control loads.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.ComponentModel;
namespace GalneVan.Widgets.SysMessagingPreviewList.TabControls
{
    /// <summary>
    /// This Tab control is used to view the Attachments as the following : 
    /// 1.) Hex View
    /// 2.) Normal Attachment View
    /// 3.) Attachment Property View
    /// 4.) Normal Mail View
    /// 5.) Mail Property View
    /// 6.) Comments View
    /// </summary>
    public class SysAttachmentPreviewTabControl : SysPreviewTabControl
    {
        #region Intialize Components
        private IContainer components = null;
        private TabPage tabPageAttachmentPropertiesView;
        private GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.PropertiesView m_attachmentPropertiesView;
        private TabPage tabPageNormalAttachmentView;
        private GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.NormalAttachmentView m_normalAttachmentView;
        private TabPage tabNormalContactView;
        private GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.NormalContactView m_NormalContactView;
        private TabPage tabPage1;
        private GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.PropertiesView m_ObjContactPropertyView;
        private String CLASS_NAME;
        private TabsVisibilityDetails m_TabsVisibility;
        /// <summary>
        /// Only disposes components when it is non-null; the constructors set it to null, then the
        /// base class disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each SetChildIndex(..., 0) call moves a page to the front of the collection, and a
        /// TabControl shows pages in collection order. The four calls therefore leave the contact
        /// page first, followed by normal attachment, attachment properties and tabPage1. The Name
        /// strings assigned to the views here are the keys that the visibility members use, so
        /// renaming a view changes the key.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageAttachmentPropertiesView = new System.Windows.Forms.TabPage();
            this.m_attachmentPropertiesView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.PropertiesView();
            this.tabPageNormalAttachmentView = new System.Windows.Forms.TabPage();
            this.m_normalAttachmentView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.NormalAttachmentView();
            this.tabNormalContactView = new System.Windows.Forms.TabPage();
            this.m_NormalContactView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.NormalContactView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.m_ObjContactPropertyView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.PropertiesView();
            this.m_tabControl.SuspendLayout();
            this.tabPageAttachmentPropertiesView.SuspendLayout();
            this.tabPageNormalAttachmentView.SuspendLayout();
            this.tabNormalContactView.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabNormalContactView);
            this.m_tabControl.Controls.Add(this.tabPageNormalAttachmentView);
            this.m_tabControl.Controls.Add(this.tabPageAttachmentPropertiesView);
            this.m_tabControl.Controls.Add(this.tabPage1);
            this.m_tabControl.Size = new System.Drawing.Size(1141, 684);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage1, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageAttachmentPropertiesView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageNormalAttachmentView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabNormalContactView, 0);
            // 
            // tabPageAttachmentPropertiesView
            // 
            this.tabPageAttachmentPropertiesView.Controls.Add(this.m_attachmentPropertiesView);
            this.tabPageAttachmentPropertiesView.Location = new System.Drawing.Point(4, 34);
            this.tabPageAttachmentPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageAttachmentPropertiesView.Name = "tabPageAttachmentPropertiesView";
            this.tabPageAttachmentPropertiesView.Size = new System.Drawing.Size(0, 0);
            this.tabPageAttachmentPropertiesView.TabIndex = 3;
            this.tabPageAttachmentPropertiesView.Text = "tabPageAttachmentPropertiesView";
            this.tabPageAttachmentPropertiesView.UseVisualStyleBackColor = true;
            // 
            // m_attachmentPropertiesView
            // 
            this.m_attachmentPropertiesView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_attachmentPropertiesView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_attachmentPropertiesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_attachmentPropertiesView.IsViewAlreadyLoaded = true;
            this.m_attachmentPropertiesView.Location = new System.Drawing.Point(0, 0);
            this.m_attachmentPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.m_attachmentPropertiesView.Name = "m_attachmentPropertiesView";
            this.m_attachmentPropertiesView.Size = new System.Drawing.Size(0, 0);
            this.m_attachmentPropertiesView.TabIndex = 0;
            this.m_attachmentPropertiesView.ViewContainer = null;
            this.m_attachmentPropertiesView.ViewParent = null;
            // 
            // tabPageNormalAttachmentView
            // 
            this.tabPageNormalAttachmentView.Controls.Add(this.m_normalAttachmentView);
            this.tabPageNormalAttachmentView.Location = new System.Drawing.Point(4, 34);
            this.tabPageNormalAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageNormalAttachmentView.Name = "tabPageNormalAttachmentView";
            this.tabPageNormalAttachmentView.Size = new System.Drawing.Size(0, 0);
            this.tabPageNormalAttachmentView.TabIndex = 4;
            this.tabPageNormalAttachmentView.Text = "tabPageNormalAttachmentView";
            this.tabPageNormalAttachmentView.UseVisualStyleBackColor = true;
            // 
            // m_normalAttachmentView
            // 
            this.m_normalAttachmentView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_normalAttachmentView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_normalAttachmentView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_normalAttachmentView.IsViewAlreadyLoaded = true;
            this.m_normalAttachmentView.Location = new System.Drawing.Point(0, 0);
            this.m_normalAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.m_normalAttachmentView.Name = "m_normalAttachmentView";
            this.m_normalAttachmentView.Size = new System.Drawing.Size(0, 0);
            this.m_normalAttachmentView.TabIndex = 0;
            this.m_normalAttachmentView.ViewContainer = null;
            this.m_normalAttachmentView.ViewParent = null;
            // 
            // tabNormalContactView
            // 
            this.tabNormalContactView.Controls.Add(this.m_NormalContactView);
            this.tabNormalContactView.Location = new System.Drawing.Point(4, 34);
            this.tabNormalContactView.Name = "tabNormalContactView";
            this.tabNormalContactView.Padding = new System.Windows.Forms.Padding(3);
            this.tabNormalContactView.Size = new System.Drawing.Size(0, 0);
            this.tabNormalContactView.TabIndex = 5;
            this.tabNormalContactView.Text = "TabPage Contact";
            this.tabNormalContactView.UseVisualStyleBackColor = true;
            // 
            // m_NormalContactView
            // 
            this.m_NormalContactView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.m_NormalContactView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_NormalContactView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NormalContactView.IsViewAlreadyLoaded = true;
            this.m_NormalContactView.Location = new System.Drawing.Point(3, 3);
            this.m_NormalContactView.Margin = new System.Windows.Forms.Padding(0);
            this.m_NormalContactView.Name = "m_NormalContactView";
            this.m_NormalContactView.Size = new System.Drawing.Size(0, 0);
            this.m_NormalContactView.TabIndex = 0;
            this.m_NormalContactView.ViewContainer = null;
            this.m_NormalContactView.ViewParent = null;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.m_ObjContactPropertyView);
            this.tabPage1.Location = new System.Drawing.Point(4, 34);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(0, 0);
            this.tabPage1.TabIndex = 6;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // m_ObjContactPropertyView
            // 
            this.m_ObjContactPropertyView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_ObjContactPropertyView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ObjContactPropertyView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ObjContactPropertyView.IsViewAlreadyLoaded = true;
            this.m_ObjContactPropertyView.Location = new System.Drawing.Point(3, 3);
            this.m_ObjContactPropertyView.Margin = new System.Windows.Forms.Padding(0);
            this.m_ObjContactPropertyView.Name = "m_ObjContactPropertyView";
            this.m_ObjContactPropertyView.Size = new System.Drawing.Size(0, 0);
            this.m_ObjContactPropertyView.TabIndex = 0;
            this.m_ObjContactPropertyView.ViewContainer = null;
            this.m_ObjContactPropertyView.ViewParent = null;
            // 
            // SysAttachmentPreviewTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SysAttachmentPreviewTabControl";
            this.Size = new System.Drawing.Size(1141, 684);
            this.Load += new System.EventHandler(this.SysAttachmentPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPageAttachmentPropertiesView.ResumeLayout(false);
            this.tabPageNormalAttachmentView.ResumeLayout(false);
            this.tabNormalContactView.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #region Properties
        /// <summary>
        /// Only stored here. Its value is read once, in the Load handler, so a later assignment has
        /// no effect until ShowTabs is called again.
        /// </summary>
        public TabsVisibilityDetails TabsVisibility
        {
            get
            {
                return m_TabsVisibility;
            }
            set
            {
                m_TabsVisibility = value;
            }
        }

        // 
        // Attachment Properties View TabPage Properties
        // 
        /// <summary>
        /// Show/Hide Attachment Property View.
        /// </summary>
        [Category("AttachmentPropertiesView")]
        [Description("Select true if you want to show the Properties View")]
        public bool ShowAttachmentPropertiesView
        {
            // Reads visibility through the view's Name, not the TabPage's Name.
            get
            {
                String Name = m_attachmentPropertiesView.Name;
                return GetTabVisiblity(Name);
            }
            set
            {
                String Name = m_attachmentPropertiesView.Name;
                SetTabVisiblity(Name, value);
            }
        }
        /// <summary>
        /// Display property. 
        /// Attachment PropertiesView TabPage Text.
        /// Display Name will be changed according to current language file.
        /// </summary>
        [Description("Display can be changed from resource file")]
        [Category("AttachmentPropertiesView")]
        public String AttachmentPropertiesView_DisplayName
        {
            // Read-only. The text comes from GetTabDisplayName for the view's Name, so it cannot
            // be set through this property.
            get
            {
                String Name = m_attachmentPropertiesView.Name;
                return GetTabDisplayName(Name);
            }
        }

        // 
        // Attachment NormalAttachment View TabPage Properties
        // 
        /// <summary>
        /// Show/Hide Normal Attachment View.
        /// </summary>
        [Description("Select true if you want to show the Properties View")]
        [Category("NormalAttachmentView")]
        public bool ShowNormalAttachmentView
        {
            get
            {
                String Name = m_normalAttachmentView.Name;
                return GetTabVisiblity(Name);
            }
            set
            {
                String Name = m_normalAttachmentView.Name;
                SetTabVisiblity(Name, value);
            }
        }
        /// <summary>
        /// Display property. 
        /// Normal Attachment View TabPage Text.
        /// Display Name will be changed according to current language file.
        /// </summary>
        [Description("Display can be changed from resource file")]
        [Category("NormalAttachmentView")]
        public String NormalAttachmentView_DisplayName
        {
            get
            {
                String Name = m_normalAttachmentView.Name;
                return GetTabDisplayName(Name);
            }
        }

        // 
        // NormalContactView TabPage Properties
        // 
        /// <summary>
        /// Show/Hide Normal Contact View.
        /// </summary>
        [Description("Select true if you want to show the Contact View")]
        [Category("NormalContactView")]
        public bool ShowNormalContactView
        {
            // Controls the contact page that m_NormalContactView fills.
            get
            {
                String Name = m_NormalContactView.Name;
                return GetTabVisiblity(Name);
            }
            set
            {
                String Name = m_NormalContactView.Name;
                SetTabVisiblity(Name, value);
            }
        }
       
        // 
        // Contact Property View TabPage Properties
        // 
        /// <summary>
        /// Show/Hide Contact Property View.
        /// </summary>
        [Category("ShowContactPropertyView")]
        [Description("Select true if you want to show the Contact Property View")]
        public bool ShowContactPropertyView
        {
            // Controls tabPage1, the page that hosts m_ObjContactPropertyView, through that view's
            // Name.
            get
            {
                String Name = m_ObjContactPropertyView.Name;
                return GetTabVisiblity(Name);
            }
            set
            {
                String Name = m_ObjContactPropertyView.Name;
                SetTabVisiblity(Name, value);
            }
        }
        #endregion

        #region Methods
        
        /// <summary>
        /// This Method is used to show all the Contact Tabs with Comments.
        /// </summary>
        public void ShowAllContactTabsWithComments()
        {
            // Clearing first means only the pages listed next remain visible. The hex view and
            // comments view are inherited members shown alongside the four pages of this class.
            ClearAllPreviewTabs();
            SetTabVisiblity(m_normalAttachmentView.Name, true);
            SetTabVisiblity(m_attachmentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_NormalContactView.Name, true);
            SetTabVisiblity(m_ObjContactPropertyView.Name, true);
            SetTabVisiblity(m_commentsView.Name, true);
        }

        /// <summary>
        /// This Method is used to show all the Contact Tabs without Comments.
        /// </summary>
        public void ShowAllContactTabsWithoutComments()
        {
            // The same contact set as the method above, without the comments view.
            ClearAllPreviewTabs();
            SetTabVisiblity(m_normalAttachmentView.Name, true);
            SetTabVisiblity(m_attachmentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_NormalContactView.Name, true);
            SetTabVisiblity(m_ObjContactPropertyView.Name, true);
        }

        /// <summary>
        /// This Method is used to show all the Mail Tabs with Comments.
        /// </summary>
        private void ShowAllMailTabsWithComments()
        {
            // The mail set swaps the two contact views for the inherited mail and mail-properties
            // views.
            ClearAllPreviewTabs();
            SetTabVisiblity(m_normalAttachmentView.Name, true);
            SetTabVisiblity(m_attachmentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_mailPropertiesView.Name, true);
            SetTabVisiblity(m_commentsView.Name, true);
        }

        /// <summary>
        /// This Method is used to show all the Mail Tabs without Comments.
        /// </summary>
        private void ShowAllMailTabsWithoutComments()
        {
            ClearAllPreviewTabs();
            SetTabVisiblity(m_normalAttachmentView.Name, true);
            SetTabVisiblity(m_attachmentPropertiesView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_mailPropertiesView.Name, true);
        }
        
        
        /// <summary>
        /// Show or Hide Tabs using Tabs visibility Structure
        /// </summary>
        /// <param name="p_TabsVisibility"></param>
        public void ShowTabs(TabsVisibilityDetails p_TabsVisibility)
        {
            // A failure here is logged, not rethrown. Tabs already cleared or set before the
            // failure stay that way; for example, a null argument fails on its first flag, after
            // ClearAllTabs.
            try
            {
                //first clear all tabs
                ClearAllTabs();

                // Each flag controls exactly one view: the AttachmentView flag maps to the normal
                // attachment view and the ContactPropertyView flag to tabPage1's view.
                SetTabVisiblity(m_normalAttachmentView.Name, p_TabsVisibility.AttachmentView);
                SetTabVisiblity(m_hexView.Name, p_TabsVisibility.HexView);
                SetTabVisiblity(m_attachmentPropertiesView.Name, p_TabsVisibility.AttachmentPropertiesView);
                SetTabVisiblity(m_normalMailView.Name, p_TabsVisibility.NormalMailView);
                SetTabVisiblity(m_mailPropertiesView.Name, p_TabsVisibility.MailPropertiesView);
                SetTabVisiblity(m_commentsView.Name, p_TabsVisibility.CommentsView);
                SetTabVisiblity(m_NormalContactView.Name, p_TabsVisibility.ContactView);
                SetTabVisiblity(m_ObjContactPropertyView.Name, p_TabsVisibility.ContactPropertyView);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", ex);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// CLASS_NAME is set before init so that a failure logged from here has a tag. init then
        /// replaces it with the runtime type name.
        /// </summary>
        public SysAttachmentPreviewTabControl()
        {

            components = null;
            CLASS_NAME = "SysAttachmentPreviewTabControl";
            m_TabsVisibility = null;
            try
            {
                init();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
            }
        }

        /// <summary>
        /// Passes both paths to the base class before this class builds its own pages.
        /// </summary>
        public SysAttachmentPreviewTabControl(String p_AppDestinationPath, String p_PreviewFolderPath)
            : base(p_AppDestinationPath, p_PreviewFolderPath)
        {

            components = null;
            CLASS_NAME = "SysAttachmentPreviewTabControl";
            m_TabsVisibility = null;
            try
            {
                init();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
            }
        }
        
        /// <summary>
        /// Initializes the instances
        /// </summary>
        private void init()
        {
            try
            {
                // GetType returns the runtime type, so a derived class logs under its own name.
                CLASS_NAME = this.GetType().Name;
                // The views must be created before the presenters below can be attached to them.
                InitializeComponent();

                ObjTabControlPresenter = new GalneVan.Widgets.SysMessagingPreviewList.TabControls.Presenter.SysAttachmentPreviewTabControlPresenter();
                m_attachmentPropertiesView.ObjViewPresenter = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.AttachmentPropertyViewPresenter();
                // m_hexView is inherited, and its presenter is replaced here with an attachment
                // hex presenter.
                m_hexView.ObjViewPresenter = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.AttachmentHexViewPresenter();
                m_NormalContactView.ObjViewPresenter = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.NormalContactViewPresenter();
                m_ObjContactPropertyView.ObjViewPresenter = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.ContactPropertyViewPresenter();

                // Runs after every presenter is assigned, so page setup sees the final presenters.
                initTabPages();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "init", exc);
            }
        }

        #endregion
        
        #region Public Methods
        /// <summary>
        /// This method is used to Clear all the preview tabs.
        /// </summary>
        public void ClearAllPreviewTabs()
        {
            ClearAllTabs();
        }
        #endregion

        /// <summary>
        /// Only forwards to the base class, so painting is unchanged.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void SysAttachmentPreviewTabControl_Load(object sender, EventArgs e)
        {
            try
            {
                // ShowTabs removes and re-adds pages while the tab control is hidden. Because
                // ShowTabs catches its own exceptions, the line that makes the control visible
                // again still runs after a failure.
                m_tabControl.Visible = false;
                ShowTabs(this.m_TabsVisibility);
                m_tabControl.Visible = true;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "SysAttachmentPreviewTabControl_Load", exc);
            }
        }
    }
}
