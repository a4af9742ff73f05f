/*
 * Contact preview tab control that adds three tab pages to the inherited m_tabControl and picks
 * which tabs are shown. The pages hold a contact view, a properties view and an attachments view.
 * The constructor runs InitializeComponent before init, because init uses m_ContactPropertyView,
 * which exists only after InitializeComponent has created it. Each Show method calls ClearAllTabs
 * and then SetTabVisiblity with a view's Name, so tabs are found by the Name strings set in
 * InitializeComponent. On Load the control applies the visibility details held in
 * m_TabsVisibility.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalneVan.Widgets.SysMessagingPreviewList.TabControls.Presenter;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.View;
using TabControl = GalneVan.Widgets.SysMessagingPreviewList.TabControls.SysPreviewTabControl;
using System.Drawing;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabControls
{
    public class SysContactPreviewTabControl : SysPreviewTabControl
    {
        #region Private variables...
        /// <summary>
        /// Name passed to MainUserControl.LogError; init replaces the literal with the runtime type
        /// name.
        /// </summary>
        private string CLASS_NAME;
        /// <summary>
        /// Visibility details that the Load handler passes to ShowTabs.
        /// </summary>
        private SysPreviewTabControl.TabsVisibilityDetails m_TabsVisibility;
        #endregion

        #region Designer variables...
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private AttachmentView m_ObjAttachmentView;
        private PropertiesView m_ContactPropertyView;
        private NormalContactView normalContactView1;
        #endregion

        /// <summary>
        /// Constructor for the class SysContactPreviewTabControl
        /// </summary>
        public SysContactPreviewTabControl()
        {           
            //Initialize all variables to be used in the class.
            CLASS_NAME = "SysContactPreviewTabControl";
            m_TabsVisibility = null;
            //UI
            InitializeComponent();
           

            //Init.
            init();
           
        }

        /// <summary>
        /// Default class level initailizations. Any initailizations done through constructor is considered as default.
        /// </summary>
        private void init()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;             

                //Presenter/Views vs TabControl mapping
                ObjTabControlPresenter = new SysContactPreviewTabControlPresenter();
                // Needs m_ContactPropertyView from InitializeComponent; if this line throws, the
                // catch logs the error and initTabPages is not reached.
                m_ContactPropertyView.ObjViewPresenter = new ContactPropertyViewPresenter();
                initTabPages();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "init", ex);
            }
        }

        #region Tab visibility code section...

        /// <summary>
        /// render contact rel tabs.
        /// </summary>
        public void ShowAllContactTabs()
        {
            // Clears first and then turns on the contact, contact-properties and attachments tabs
            // by their view Names.
            this.ClearAllTabs();
            this.SetTabVisiblity(this.normalContactView1.Name, true);
            this.SetTabVisiblity(this.m_ContactPropertyView.Name, true);
            this.SetTabVisiblity(this.m_ObjAttachmentView.Name, true);
        }

        /// <summary>
        /// render contact with comments rel tabs.
        /// </summary>
        public void ShowAllContactTabsWithComments()
        {
            this.ClearAllTabs();
            this.SetTabVisiblity(this.normalContactView1.Name, true);
            this.SetTabVisiblity(this.m_ContactPropertyView.Name, true);
            this.SetTabVisiblity(this.m_ObjAttachmentView.Name, true);
            // Same three tabs as ShowAllContactTabs, plus the inherited comments view.
            this.SetTabVisiblity(this.m_commentsView.Name, true);

        }

        /// <summary>
        /// This event shows the tab depending on the tabs visiblity available.
        /// </summary>
        /// <param name="p_TabsVisibility">Tab visibility details. It's used to toggle tab visibility.</param>
        public void ShowTabs(SysPreviewTabControl.TabsVisibilityDetails p_TabsVisibility)
        {
            try
            {
                // Seven flags are applied, one per view; the mail views come from the base class,
                // so one details type serves mail and contact previews. A null p_TabsVisibility
                // throws on the first flag read after ClearAllTabs, and the catch logs it.
                this.ClearAllTabs();
                this.SetTabVisiblity(this.m_normalMailView.Name, p_TabsVisibility.NormalMailView);
                this.SetTabVisiblity(this.m_hexView.Name, p_TabsVisibility.HexView);
                this.SetTabVisiblity(this.m_mailPropertiesView.Name, p_TabsVisibility.MailPropertiesView);
                this.SetTabVisiblity(this.m_ObjAttachmentView.Name, p_TabsVisibility.AttachmentView);
                this.SetTabVisiblity(this.m_commentsView.Name, p_TabsVisibility.CommentsView);
                this.SetTabVisiblity(this.normalContactView1.Name, p_TabsVisibility.ContactView);
                this.SetTabVisiblity(this.m_ContactPropertyView.Name, p_TabsVisibility.ContactPropertyView);

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", ex);
            }
        }

        #endregion

        #region Form events...

        /// <summary>
        /// Hooked to Load in InitializeComponent; it applies m_TabsVisibility before the control is
        /// first displayed.
        /// </summary>
        private void SysContactPreviewTabControl_Load(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "SysContactPreviewTabControl_Load";
            try
            {
                ShowTabs(m_TabsVisibility);
                
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, FUNCTION_NAME, ex);  
            }
        }
        #endregion

        #region Dispose()...


        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, that is, when Dispose is called
            // from code; the base class releases the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The three pages are added to the inherited m_tabControl and each is then moved to index
        /// 0 in the order 3, 2, 1, which leaves tabPage1, tabPage2 and tabPage3 at indexes 0, 1 and
        /// 2 ahead of any pages already there. Each view docks to fill its page, and its Name here
        /// is the key the Show methods pass to SetTabVisiblity.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.normalContactView1 = new NormalContactView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.m_ContactPropertyView = new PropertiesView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.m_ObjAttachmentView = new AttachmentView();
            this.m_tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabPage1);
            this.m_tabControl.Controls.Add(this.tabPage2);
            this.m_tabControl.Controls.Add(this.tabPage3);
            this.m_tabControl.Size = new System.Drawing.Size(1590, 511);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.tabPage1.Controls.Add(this.normalContactView1);
            this.tabPage1.Location = new System.Drawing.Point(4, 34);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(0, 0);
            this.tabPage1.TabIndex = 4;
            this.tabPage1.Text = "tabPage1";
            // 
            // normalContactView1
            // 
            this.normalContactView1.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.normalContactView1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.normalContactView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.normalContactView1.IsDisplayed = false;
            this.normalContactView1.IsViewAlreadyLoaded = true;
            this.normalContactView1.Location = new System.Drawing.Point(3, 3);
            this.normalContactView1.Margin = new System.Windows.Forms.Padding(0);
            this.normalContactView1.Name = "normalContactView1";
            this.normalContactView1.Size = new System.Drawing.Size(0, 0);
            this.normalContactView1.TabIndex = 2;
            this.normalContactView1.ViewContainer = null;
            this.normalContactView1.ViewParent = null;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.tabPage2.Controls.Add(this.m_ContactPropertyView);
            this.tabPage2.Location = new System.Drawing.Point(4, 34);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(0, 0);
            this.tabPage2.TabIndex = 5;
            this.tabPage2.Text = "tabPage2";
            // 
            // m_ContactPropertyView
            // 
            this.m_ContactPropertyView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_ContactPropertyView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ContactPropertyView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ContactPropertyView.IsDisplayed = false;
            this.m_ContactPropertyView.IsViewAlreadyLoaded = true;
            this.m_ContactPropertyView.Location = new System.Drawing.Point(3, 3);
            this.m_ContactPropertyView.Margin = new System.Windows.Forms.Padding(0);
            this.m_ContactPropertyView.Name = "m_ContactPropertyView";
            this.m_ContactPropertyView.Size = new System.Drawing.Size(0, 0);
            this.m_ContactPropertyView.TabIndex = 0;
            this.m_ContactPropertyView.ViewContainer = null;
            this.m_ContactPropertyView.ViewParent = null;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.tabPage3.Controls.Add(this.m_ObjAttachmentView);
            this.tabPage3.Location = new System.Drawing.Point(4, 34);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(0, 0);
            this.tabPage3.TabIndex = 6;
            this.tabPage3.Text = "tabPage3";
            // 
            // m_ObjAttachmentView
            // 
            this.m_ObjAttachmentView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_ObjAttachmentView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_ObjAttachmentView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ObjAttachmentView.IsDisplayed = false;
            this.m_ObjAttachmentView.IsViewAlreadyLoaded = true;
            this.m_ObjAttachmentView.Location = new System.Drawing.Point(3, 3);
            this.m_ObjAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.m_ObjAttachmentView.Name = "m_ObjAttachmentView";
            this.m_ObjAttachmentView.Size = new System.Drawing.Size(0, 0);
            this.m_ObjAttachmentView.TabIndex = 0;
            this.m_ObjAttachmentView.ViewContainer = null;
            this.m_ObjAttachmentView.ViewParent = null;
            // 
            // SysContactPreviewTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SysContactPreviewTabControl";
            this.Size = new System.Drawing.Size(1590, 511);
            this.Load += new System.EventHandler(this.SysContactPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
