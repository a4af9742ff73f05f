/*
 * Builds a mail preview control by adding six tab pages to the base class's tab control: message
 * header, MIME, email hop, HTML, RTF and attachment, each holding one docked view. Each
 * constructor runs init, which builds the controls, attaches the mail presenters and then calls
 * the base initTabPages. Designer properties show or hide a tab, or read its display name, by
 * passing the hosted view's Name to the base class's GetTabVisiblity, SetTabVisiblity or
 * GetTabDisplayName. When the control loads, it applies the stored TabsVisibility settings to
 * every tab at once while the tab control is hidden. Errors are logged through
 * MainUserControl.LogError and are not rethrown.
 */
namespace GalneVan.Widgets.SysMessagingPreviewList.TabControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using GalneVan.Widgets.SysMessagingPreviewList.TabPages.View;
    using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;
    using GalneVan.Widgets.SysMessagingPreviewList.TabControls.Presenter;

    /// <summary>
    /// Adds the mail-specific tab pages to the m_tabControl and m_hexView it inherits, and uses the
    /// base tab views m_normalMailView, m_mailPropertiesView and m_commentsView.
    /// </summary>
    public class SysMailPreviewTabControl : SysPreviewTabControl
    {
        /// <summary>
        /// Designer container; InitializeComponent never assigns it, so it stays null unless other
        /// code sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Control Declaration

        /// <summary>
        /// Each view field below is the only child of the tab page declared next to it, and its
        /// Name is the key used to show or hide that tab.
        /// </summary>
        TabPage tabPageMessageHeaderView;
        MessageHeaderView m_messageHeaderView;
        TabPage tabPageMIMEView;
        TabPage tabPageHTMLView;
        TabPage tabPageRTFView;
        MIMEView m_mimeView;
        HTMLView m_htmlView;
        RTFView m_rtfView;
        TabPage tabPageAttachmentView;
        AttachmentView m_attachmentView;
        TabPage tabPageEmailHopView; 
        EmailHopView m_emailHopView;
        #endregion

        #region Variable declaration
        /// <summary>
        /// Starts as a literal name for logging; init replaces it with the runtime type name, so a
        /// subclass logs under its own name.
        /// </summary>
        private string CLASS_NAME = "SysMailPreviewTabControl";
        /// <summary>
        /// Set through TabsVisibility and read only by the Load handler, so changes made after Load
        /// are not applied until ShowTabs runs again.
        /// </summary>
        private TabsVisibilityDetails m_TabsVisibility;
        #endregion
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose that has a container, then always
            // hands off to the base Dispose.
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
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
        {
            this.tabPageMessageHeaderView = new System.Windows.Forms.TabPage();
            this.m_messageHeaderView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.MessageHeaderView();
            this.tabPageMIMEView = new System.Windows.Forms.TabPage();
            this.m_mimeView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.MIMEView();
            this.tabPageHTMLView = new System.Windows.Forms.TabPage();
            this.m_htmlView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.HTMLView();
            this.tabPageRTFView = new System.Windows.Forms.TabPage();
            this.m_rtfView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.RTFView();
            this.tabPageAttachmentView = new System.Windows.Forms.TabPage();
            this.m_attachmentView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.AttachmentView();
            this.tabPageEmailHopView = new System.Windows.Forms.TabPage();
            this.m_emailHopView = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.EmailHopView();
            this.m_tabControl.SuspendLayout();
            this.tabPageMessageHeaderView.SuspendLayout();
            this.tabPageMIMEView.SuspendLayout();
            this.tabPageHTMLView.SuspendLayout();
            this.tabPageRTFView.SuspendLayout();
            this.tabPageAttachmentView.SuspendLayout();
            this.tabPageEmailHopView.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabPageMessageHeaderView);
            this.m_tabControl.Controls.Add(this.tabPageMIMEView);
            this.m_tabControl.Controls.Add(this.tabPageEmailHopView);
            this.m_tabControl.Controls.Add(this.tabPageHTMLView);
            this.m_tabControl.Controls.Add(this.tabPageRTFView);
            this.m_tabControl.Controls.Add(this.tabPageAttachmentView);
            this.m_tabControl.Size = new System.Drawing.Size(1544, 684);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageAttachmentView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageRTFView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageHTMLView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageEmailHopView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageMIMEView, 0);
            this.m_tabControl.Controls.SetChildIndex(this.tabPageMessageHeaderView, 0);
            // 
            // tabPageMessageHeaderView
            // 
            this.tabPageMessageHeaderView.Controls.Add(this.m_messageHeaderView);
            this.tabPageMessageHeaderView.Location = new System.Drawing.Point(4, 34);
            this.tabPageMessageHeaderView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMessageHeaderView.Name = "tabPageMessageHeaderView";
            this.tabPageMessageHeaderView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageMessageHeaderView.TabIndex = 3;
            this.tabPageMessageHeaderView.Text = "tabPageMessageHeaderView";
            this.tabPageMessageHeaderView.UseVisualStyleBackColor = true;
            // 
            // m_messageHeaderView
            // 
            this.m_messageHeaderView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_messageHeaderView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_messageHeaderView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_messageHeaderView.IsViewAlreadyLoaded = true;
            this.m_messageHeaderView.Location = new System.Drawing.Point(0, 0);
            this.m_messageHeaderView.Margin = new System.Windows.Forms.Padding(0);
            this.m_messageHeaderView.Name = "m_messageHeaderView";
            this.m_messageHeaderView.Size = new System.Drawing.Size(1536, 646);
            this.m_messageHeaderView.TabIndex = 0;
            this.m_messageHeaderView.ViewContainer = null;
            this.m_messageHeaderView.ViewParent = null;
            // 
            // tabPageMIMEView
            // 
            this.tabPageMIMEView.Controls.Add(this.m_mimeView);
            this.tabPageMIMEView.Location = new System.Drawing.Point(4, 34);
            this.tabPageMIMEView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMIMEView.Name = "tabPageMIMEView";
            this.tabPageMIMEView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageMIMEView.TabIndex = 4;
            this.tabPageMIMEView.Text = "tabPageMIMEView";
            this.tabPageMIMEView.UseVisualStyleBackColor = true;
            // 
            // m_mimeView
            // 
            this.m_mimeView.AutoScroll = true;
            this.m_mimeView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_mimeView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_mimeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mimeView.IsViewAlreadyLoaded = false;
            this.m_mimeView.Location = new System.Drawing.Point(0, 0);
            this.m_mimeView.Margin = new System.Windows.Forms.Padding(0);
            this.m_mimeView.Name = "m_mimeView";
            this.m_mimeView.Size = new System.Drawing.Size(1536, 646);
            this.m_mimeView.TabIndex = 0;
            this.m_mimeView.ViewContainer = null;
            this.m_mimeView.ViewParent = null;
            // 
            // tabPageHTMLView
            // 
            this.tabPageHTMLView.Controls.Add(this.m_htmlView);
            this.tabPageHTMLView.Location = new System.Drawing.Point(4, 34);
            this.tabPageHTMLView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageHTMLView.Name = "tabPageHTMLView";
            this.tabPageHTMLView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageHTMLView.TabIndex = 5;
            this.tabPageHTMLView.Text = "tabPageHTMLView";
            this.tabPageHTMLView.UseVisualStyleBackColor = true;
            // 
            // m_htmlView
            // 
            this.m_htmlView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_htmlView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_htmlView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_htmlView.IsViewAlreadyLoaded = false;
            this.m_htmlView.Location = new System.Drawing.Point(0, 0);
            this.m_htmlView.Margin = new System.Windows.Forms.Padding(0);
            this.m_htmlView.Name = "m_htmlView";
            this.m_htmlView.Size = new System.Drawing.Size(1536, 646);
            this.m_htmlView.TabIndex = 0;
            this.m_htmlView.ViewContainer = null;
            this.m_htmlView.ViewParent = null;
            // 
            // tabPageRTFView
            // 
            this.tabPageRTFView.Controls.Add(this.m_rtfView);
            this.tabPageRTFView.Location = new System.Drawing.Point(4, 34);
            this.tabPageRTFView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageRTFView.Name = "tabPageRTFView";
            this.tabPageRTFView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageRTFView.TabIndex = 6;
            this.tabPageRTFView.Text = "tabPageRTFView";
            this.tabPageRTFView.UseVisualStyleBackColor = true;
            // 
            // m_rtfView
            // 
            this.m_rtfView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_rtfView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_rtfView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rtfView.IsViewAlreadyLoaded = false;
            this.m_rtfView.Location = new System.Drawing.Point(0, 0);
            this.m_rtfView.Margin = new System.Windows.Forms.Padding(0);
            this.m_rtfView.Name = "m_rtfView";
            this.m_rtfView.Size = new System.Drawing.Size(1536, 646);
            this.m_rtfView.TabIndex = 0;
            this.m_rtfView.ViewContainer = null;
            this.m_rtfView.ViewParent = null;
            // 
            // tabPageAttachmentView
            // 
            this.tabPageAttachmentView.Controls.Add(this.m_attachmentView);
            this.tabPageAttachmentView.Location = new System.Drawing.Point(4, 34);
            this.tabPageAttachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageAttachmentView.Name = "tabPageAttachmentView";
            this.tabPageAttachmentView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageAttachmentView.TabIndex = 7;
            this.tabPageAttachmentView.Text = "tabPageAttachmentView";
            this.tabPageAttachmentView.UseVisualStyleBackColor = true;
            // 
            // m_attachmentView
            // 
            this.m_attachmentView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.m_attachmentView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_attachmentView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_attachmentView.IsViewAlreadyLoaded = true;
            this.m_attachmentView.Location = new System.Drawing.Point(0, 0);
            this.m_attachmentView.Margin = new System.Windows.Forms.Padding(0);
            this.m_attachmentView.Name = "m_attachmentView";
            this.m_attachmentView.Size = new System.Drawing.Size(1536, 646);
            this.m_attachmentView.TabIndex = 0;
            this.m_attachmentView.ViewContainer = null;
            this.m_attachmentView.ViewParent = null;
            // 
            // tabPageEmailHopView
            // 
            this.tabPageEmailHopView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.tabPageEmailHopView.Controls.Add(this.m_emailHopView);
            this.tabPageEmailHopView.Location = new System.Drawing.Point(4, 34);
            this.tabPageEmailHopView.Name = "tabPageEmailHopView";
            this.tabPageEmailHopView.Size = new System.Drawing.Size(1536, 646);
            this.tabPageEmailHopView.TabIndex = 8;
            this.tabPageEmailHopView.Text = "Email Hop View";
            this.tabPageEmailHopView.UseVisualStyleBackColor = true;
            // 
            // m_emailHopView
            // 
            this.m_emailHopView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_emailHopView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_emailHopView.IsViewAlreadyLoaded = false;
            this.m_emailHopView.Location = new System.Drawing.Point(0, 0);
            this.m_emailHopView.Margin = new System.Windows.Forms.Padding(0);
            this.m_emailHopView.Name = "m_emailHopView";
            this.m_emailHopView.Size = new System.Drawing.Size(1536, 646);
            this.m_emailHopView.TabIndex = 0;
            this.m_emailHopView.ViewContainer = null;
            this.m_emailHopView.ViewParent = null;
            // 
            // SysMailPreviewTabControl
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Name = "SysMailPreviewTabControl";
            this.Size = new System.Drawing.Size(1544, 684);
            this.Load += new System.EventHandler(this.SysMailPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.tabPageMessageHeaderView.ResumeLayout(false);
            this.tabPageMIMEView.ResumeLayout(false);
            this.tabPageHTMLView.ResumeLayout(false);
            this.tabPageRTFView.ResumeLayout(false);
            this.tabPageAttachmentView.ResumeLayout(false);
            this.tabPageEmailHopView.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Stores the tab settings that the Load handler passes to ShowTabs; the getter returns the
        /// same stored value.
        /// </summary>
        public TabsVisibilityDetails TabsVisibility
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                TabsVisibilityDetails l_TabsVisibilityDetails;
                l_TabsVisibilityDetails = m_TabsVisibility;
                return l_TabsVisibilityDetails;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                m_TabsVisibility = value;
            }
        }
        /// <summary>
        /// Reads and writes a static field on MessageClass, so a value set through any instance is
        /// shared by all of them and by MessageClass.
        /// </summary>
        public static string AttachmentIconPathXML
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                return MessageClass.m_AttachIconPathXML;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                MessageClass.m_AttachIconPathXML = value;
            }
        }
        
        /// <summary>
        /// The key passed to the base visibility methods is the view's Name, "m_messageHeaderView",
        /// not the tab page's Name. This works only after InitializeComponent has created the view.
        /// </summary>
        [System.ComponentModel.Category("MessageHeaderView"),
        System.ComponentModel.Description("Select true if you want to show the Message Header View")
      ]
        public bool ShowMessageHeaderView
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_messageHeaderView.Name;
                return GetTabVisiblity(l_TabName);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                String l_TabName = m_messageHeaderView.Name;
                SetTabVisiblity(l_TabName, value);
            }
        }
        /// <summary>
        /// Read-only; the text comes from the base GetTabDisplayName, keyed by the view's Name.
        /// </summary>
        [System.ComponentModel.Category("MessageHeaderView"),
        System.ComponentModel.Description("Display can be changed from resource file"),
        ]
        public String MessageHeaderView_DisplayName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_messageHeaderView.Name;
                return GetTabDisplayName(l_TabName);
            }
        }

        /// <summary>
        /// Has no matching Show property here, so the email hop tab can be switched only through
        /// TabsVisibility or SetTabVisiblity.
        /// </summary>
        [System.ComponentModel.Category("EmailHopView"),
        System.ComponentModel.Description("Display can be changed from resource file"),
        System.ComponentModel.PropertyTab("TabPagesInfo")
        ]
        public String EmailHopView_DisplayName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_emailHopView.Name;
                return GetTabDisplayName(l_TabName);
            }
        }
        /// <summary>
        /// Toggles the MIME tab through the base class, using the key "m_mimeView".
        /// </summary>
        [System.ComponentModel.Category("MIMEView"),
        System.ComponentModel.Description("Select true if you want to show the MIME View")
        ]
        public bool ShowMIMEView
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_mimeView.Name;
                return GetTabVisiblity(l_TabName);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                String l_TabName = m_mimeView.Name;
                SetTabVisiblity(l_TabName, value);
            }
        }
        [System.ComponentModel.Category("MIMEView"),
        System.ComponentModel.Description("Display can be changed from resource file"),
        ]
        public String MIMEView_DisplayName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_mimeView.Name;
                return GetTabDisplayName(l_TabName);
            }
        }
        /// <summary>
        /// Toggles the HTML tab through the base class, using the key "m_htmlView".
        /// </summary>
        [System.ComponentModel.Category("HTMLView"),
        System.ComponentModel.Description("Select true if you want to show the HTML View"),
        ]
        public bool ShowHTMLView
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_htmlView.Name;
                return GetTabVisiblity(l_TabName);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                String l_TabName = m_htmlView.Name;
                SetTabVisiblity(l_TabName, value);
            }
        }
        [System.ComponentModel.Category("HTMLView"),
        System.ComponentModel.Description("Display can be changed from resource file")
        ]
        public String HTMLView_DisplayName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_htmlView.Name;
                return GetTabDisplayName(l_TabName);
            }
        }
        /// <summary>
        /// Toggles the RTF tab through the base class, using the key "m_rtfView".
        /// </summary>
        [System.ComponentModel.Category("RTFView"), System.ComponentModel.Description("Select true if you want to show the RTF View")
        ]
        public bool ShowRTFView
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_rtfView.Name;
                return GetTabVisiblity(l_TabName);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                String l_TabName = m_rtfView.Name;
                SetTabVisiblity(l_TabName, value);
            }
        }
        [System.ComponentModel.Category("RTFView"),
        System.ComponentModel.Description("Display can be changed from resource file")
        ]
        public String RTFView_DisplayName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_rtfView.Name;
                return GetTabDisplayName(l_TabName);
            }
        }
        /// <summary>
        /// Toggles the attachment tab through the base class, using the key "m_attachmentView".
        /// </summary>
        [System.ComponentModel.Category("AttachmentView"), System.ComponentModel.Description("Select true if you want to show the Attachment View")
        ]
        public bool ShowAttachmentView
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_attachmentView.Name;
                return GetTabVisiblity(l_TabName);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                String l_TabName = m_attachmentView.Name;
                SetTabVisiblity(l_TabName, value);
            }
        }
        [System.ComponentModel.Category("AttachmentView"),
        System.ComponentModel.Description("Display can be changed from resource file")
        ]
        public String AttachmentView_DisplayName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                String l_TabName = m_attachmentView.Name;
                return GetTabDisplayName(l_TabName);
            }
        }

        /// <summary>
        /// Stores nothing itself; it reads and writes the Orientation of the split container inside
        /// the attachment view.
        /// </summary>
        [System.ComponentModel.Category("AttachmentView"),
        System.ComponentModel.Description("Determines if splitter is vertical or horizontal.")
        ]
        public Orientation SplitterOrientation
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                return m_attachmentView.m_nonFlickerSplitContainer.Orientation;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                m_attachmentView.m_nonFlickerSplitContainer.Orientation = value;
            }
        }

        #endregion

        #region Constructors
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SysMailPreviewTabControl():base()
        {
            
            // A failure in init is logged and the constructor still returns, so the control can
            // exist with only part of its setup done.
            try
            {
                init();
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", excep);
            }
        }

        /// <summary>
        /// Passes both paths unchanged to the base constructor before init runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SysMailPreviewTabControl(
            string p_AppDestinationPath, 
            string p_PreviewFolderPath)
            : base(p_AppDestinationPath, p_PreviewFolderPath)
        {
            
            try
            {
                init();
                
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", excep);
            }

        }
        #endregion

        #region Private Methods
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void init()
        {
            try
            {
                // Runs first so that any failure logged further down in init already carries the
                // runtime type name.
                CLASS_NAME = GetType().Name;
                // Has to run before initTabPages, because the new views and tab pages are created
                // here.
                InitializeComponent();
                ObjTabControlPresenter = new SysMailPreviewTabControlPresenter();                               
                // Replaces the presenter of the inherited hex view with the mail-specific one, so
                // the hex view must already exist when the base constructor finishes.
                m_hexView.ObjViewPresenter = new MailHexViewPresenter();                
                initTabPages();
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "init", excep);
            }

        }
        /// <summary>
        /// To show all mail tabs except comments
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowAllMailTabsWithoutComment()
        {
            // Clears the tabs, then switches eight tabs on; the email hop and comments tabs are
            // not among them.
            ClearAllTabs();
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_mailPropertiesView.Name, true);

            SetTabVisiblity(m_messageHeaderView.Name, true);
            SetTabVisiblity(m_mimeView.Name, true);
            SetTabVisiblity(m_htmlView.Name, true);
            SetTabVisiblity(m_rtfView.Name, true);
            SetTabVisiblity(m_attachmentView.Name, true);

        }
        /// <summary>
        /// To Show All Mail Nodes including comments
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowAllMailTabsWithComments()
        {
            // Same as the method above, plus the comments tab; the email hop tab is still not
            // switched on.
            ClearAllTabs();
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_hexView.Name, true);
            SetTabVisiblity(m_mailPropertiesView.Name, true);
            SetTabVisiblity(m_messageHeaderView.Name, true);
            SetTabVisiblity(m_mimeView.Name, true);
            SetTabVisiblity(m_htmlView.Name, true);
            SetTabVisiblity(m_rtfView.Name, true);
            SetTabVisiblity(m_attachmentView.Name, true);
            SetTabVisiblity(m_commentsView.Name, true);

        }
        /// <summary>
        /// To show only normal view, attachment view
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowNormalMailandAttachTabsWithoutComments()
        {
            // After clearing, switches on only the normal mail tab and the attachment tab.
            ClearAllTabs();
            SetTabVisiblity(m_normalMailView.Name, true);
            SetTabVisiblity(m_attachmentView.Name, true);
        }
        /// <summary>
        /// To show only specifiec Tabs
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowTabs(TabsVisibilityDetails p_TabsVisibility)
        {
            // An exception from a property read or a visibility call is logged, and any calls
            // after it are skipped.
            try
            {
                // Clears first, so each tab ends up in exactly the state its flag in
                // p_TabsVisibility gives. For example, with only NormalMailView and HTMLView true,
                // just those two tabs are visible.
                ClearAllTabs();
                SetTabVisiblity(m_normalMailView.Name, p_TabsVisibility.NormalMailView);
                SetTabVisiblity(m_hexView.Name, p_TabsVisibility.HexView);
                SetTabVisiblity(m_mailPropertiesView.Name, p_TabsVisibility.MailPropertiesView);

                SetTabVisiblity(m_messageHeaderView.Name, p_TabsVisibility.MessageHeaderView);
                SetTabVisiblity(m_mimeView.Name, p_TabsVisibility.MIMEView);
                SetTabVisiblity(m_emailHopView.Name, p_TabsVisibility.EmailHopView);
                SetTabVisiblity(m_htmlView.Name, p_TabsVisibility.HTMLView);
                SetTabVisiblity(m_rtfView.Name, p_TabsVisibility.RTFView);
                SetTabVisiblity(m_attachmentView.Name, p_TabsVisibility.AttachmentView);
                SetTabVisiblity(m_commentsView.Name, p_TabsVisibility.CommentsView);

                SetTabVisiblity(m_commentsView.Name, p_TabsVisibility.CommentsView);
            }
            catch (Exception l_Excep)
            {
                MainUserControl.LogError(CLASS_NAME, "ShowTabs", l_Excep);
            }
        }
        #endregion
        /// <summary>
        /// Adds no drawing of its own; painting is left entirely to the base control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        #region Events

        /// <summary>
        /// Hooked to Load in InitializeComponent, so the settings are applied once, when the
        /// control is first loaded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SysMailPreviewTabControl_Load(Object sender, EventArgs e)
        {
            string l_MethodName = "SysMailPreviewTabControl_Load";
            try
            {
                // The tab control is hidden while ShowTabs changes visibility tab by tab, then
                // shown once with the final set of tabs.
                m_tabControl.Visible = false;
                ShowTabs(m_TabsVisibility);
                m_tabControl.Visible = true;
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, l_MethodName, excep);
            }
        }
        #endregion
    }
}
