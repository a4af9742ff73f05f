/*
 * Shows a borderless, centred dialog with the file being searched and an item count while a search
 * runs, plus a Stop button. The caller fills the labels through SetViewParams and subscribes to
 * eSearchStopBtnClicked. m_SearchComplete gates closing: until SearchComplete sets it, every close
 * attempt is cancelled and sent to the stop handler, which asks Yes/No and raises the event on
 * Yes. A caller should therefore call SearchComplete before Close, or the close is refused and the
 * stop question appears instead. Errors in the handlers are logged through the shared static
 * logger and not rethrown.
 */
namespace PrinoVex.VMwareRecovery.View
{
    #region
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using global::GalneVan.Tools;
    using global::GalneVan.Tools.SysPanel;
    using global::GalneVan.Tools.SysTableLayout;
    using global::GalneVan.Tools.SysTreeView;
    using global::GalneVan.Tools.SysButton;
    using global::GalneVan.Tools.SysPictureBox;
    #endregion
    /// <summary>
    /// Class will display the view for performing search on file.
    /// </summary>
    internal class SearchProgressView : Form
    {

        #region Delegate / Events

        /// <summary>
        /// Takes no arguments, so subscribers learn only that the user confirmed stopping. They are
        /// invoked synchronously from the stop handler on the UI thread.
        /// </summary>
        public delegate void SearchStopBtnClicked();

        /// <summary>
        /// Event to stop the searching.
        /// </summary>
        internal event SearchStopBtnClicked eSearchStopBtnClicked;

        #endregion

        #region Globals

        /// <summary>
        /// Member variable for exception logging.
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");

        /// <summary>
        /// Member variable for variable indicating whether search is complete or not.
        /// </summary>
        internal bool m_SearchComplete;

		/// <summary>
		/// Used here only to shorten the item name shown in sysLabel_FolderName.
		/// </summary>
		private Classes.Helper m_objHelper;

		#endregion

        #region Controls

        /// <summary>
        /// Owns the tooltip created in InitializeComponent and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private global::GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Main;
        private global::GalneVan.Tools.SysPanel.SysPanel sysPanel_Title;
        private global::GalneVan.Tools.SysPanel.SysPanel sysPanel_Bottom;
        private global::GalneVan.Tools.SysButton.SysLabel sysLabel_Title;
        private global::GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Body;
        private global::GalneVan.Tools.SysPanel.SysPanel sysPanel_ImageContainer;
        private global::GalneVan.Tools.SysPictureBox.SysPictureBox sysPictureBox;
        private global::GalneVan.Tools.SysPanel.SysPanel sysPanel_Folder;
        private global::GalneVan.Tools.SysButton.SysLabel sysLabel_Folder;
        private global::GalneVan.Tools.SysPanel.SysPanel sysPanel_ItemCount;
        private global::GalneVan.Tools.SysButton.SysLabel sysLabel_ItemCnt;
        private global::GalneVan.Tools.SysButton.SysButton sysButton_Stop;
        private global::GalneVan.Tools.SysButton.SysLabel sysLabel_FolderName;
        private global::GalneVan.Tools.SysButton.SysLabel sysLabel_ItemCountValue;
        /// <summary>
        /// Holds the full item name while the label shows the shortened form, and is emptied when
        /// the mouse leaves the label.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipFile;

        #endregion

        #region Property

        /// <summary>
        /// Property to set the tilte.
        /// </summary>
        internal string sysLabel_TitleText
        {
            // Setter only; it writes straight to the label and cannot be read back.
            set
            {
                sysLabel_Title.Text = value;
            }
        }

        /// <summary>
        /// Property to set the folder name.
        /// </summary>
        internal string sysLabel_FolderText
        {
            set
            {
                sysLabel_Folder.Text = value;
            }
        }

        /// <summary>
        /// Property to set the item count.
        /// </summary>
        internal string sysLabel_ItemCntText
        {
            set
            {
                sysLabel_ItemCnt.Text = value;
            }
        }

        /// <summary>
        /// Property to set the stop button name.
        /// </summary>
        internal string sysButton_StopText
        {
            set
            {
                sysButton_Stop.Text = value;
            }
        }

        /// <summary>
        /// Property to set the folder name.
        /// </summary>
        internal string sysLabel_FolderNameText
        {
            set
            {
                sysLabel_FolderName.Text = value;
            }
        }

        /// <summary>
        /// Property to set the item count.
        /// </summary>
        internal string sysLabel_ItemCountText
        {
            set
            {
                sysLabel_ItemCountValue.Text = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor to initialize the services
        /// </summary>
        internal SearchProgressView()
        {
            
            // Must run first, because every property setter and SetViewParams use controls that
            // are created here.
            InitializeComponent();
            m_objHelper = new Classes.Helper();
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Method handles on click event of stop button.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event argument.</param>
        private void sysButton_Stop_Click(object sender, EventArgs e)
        {
            try
            {
                // The alert blocks until answered. Any answer but Yes leaves the search running
                // and the form open.
                DialogResult dlgRes = SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Are you sure, you want to stop search ?", Choice.YESNO, IconType.QUESTION);
                if (DialogResult.Yes == dlgRes)
                {
                    // With no subscribers the event is null, so invoking it without this check
                    // would throw.
                    if (null != eSearchStopBtnClicked)
                    {
                        eSearchStopBtnClicked();
                    }
                    // A search that ended while this question was open was closed inside it,
                    // which Mono does not carry out; it is closed again now.
                    if (m_SearchComplete)
                    {
                        // Close raises FormClosing again, and since the flag is now set, the close
                        // goes through this time.
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown by subscribers also land here, so a failing stop is logged and
                // the dialog stays open.
                m_objLogFile.LogError("SearchProgressView", "sysButton_Stop_Click", ex);
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to indicate, search is complete.
        /// </summary>
        internal void SearchComplete()
        {
            // Only sets the flag and does not close the form; the caller still has to call Close.
            m_SearchComplete = true;
        }

		/// <summary>
		/// Method to set vier parameters.
		/// </summary>
		/// <param name="searchViewParams">View parameters.</param>
		internal void SetViewParams(Classes.SearchViewParams searchViewParams)
		{
			try
			{
				// A null argument leaves all labels unchanged.
				if (null != searchViewParams)
				{
					// The tooltip gets the untruncated name so the full path stays readable when
					// the label shows the shortened one.
					toolTipFile.SetToolTip(this.sysLabel_FolderName, searchViewParams.m_ItemName);
					sysLabel_FolderName.Text = m_objHelper.getShortPath(searchViewParams.m_ItemName);
					// Assigned as text without formatting, so the caller supplies the count
					// already as a string.
					sysLabel_ItemCountValue.Text = searchViewParams.m_ItemCount;

				}
			}
			catch (Exception ex)
			{
				m_objLogFile.LogError("SearchProgressView", "SetViewParams", ex);
			}
		}

        #endregion

        private void SearchProgressView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Example: a close is attempted mid-search, so e.Cancel becomes true and the stop
                // question opens. If the user answers Yes and a subscriber calls SearchComplete,
                // the handler calls Close again, and that second close succeeds.
                if (!m_SearchComplete)
                {
                    e.Cancel = true;
                    sysButton_Stop_Click(sender, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SearchProgressView", "SearchProgressView_FormClosing", ex);
            }
        }

        private void sysLabel_FolderName_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Removes the tooltip after the pointer leaves the label; it comes back only on
                // the next SetViewParams call. Errors here are silently ignored.
                toolTipFile.SetToolTip(this.sysLabel_FolderName, string.Empty);
            }
            catch (Exception ex)
            { }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The only member of components is the tooltip; child controls are disposed by the
            // base call.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchProgressView));
            this.toolTipFile = new System.Windows.Forms.ToolTip(this.components);
            this.sysTableLayoutPanel_Main = new global::GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPanel_Title = new global::GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Title = new global::GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_Bottom = new global::GalneVan.Tools.SysPanel.SysPanel();
            this.sysButton_Stop = new global::GalneVan.Tools.SysButton.SysButton();
            this.sysTableLayoutPanel_Body = new global::GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPanel_ImageContainer = new global::GalneVan.Tools.SysPanel.SysPanel();
            this.sysPictureBox = new global::GalneVan.Tools.SysPictureBox.SysPictureBox();
            this.sysPanel_Folder = new global::GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_FolderName = new global::GalneVan.Tools.SysButton.SysLabel();
            this.sysLabel_Folder = new global::GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_ItemCount = new global::GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_ItemCountValue = new global::GalneVan.Tools.SysButton.SysLabel();
            this.sysLabel_ItemCnt = new global::GalneVan.Tools.SysButton.SysLabel();
            this.sysTableLayoutPanel_Main.SuspendLayout();
            this.sysPanel_Title.SuspendLayout();
            this.sysPanel_Bottom.SuspendLayout();
            this.sysTableLayoutPanel_Body.SuspendLayout();
            this.sysPanel_ImageContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysPictureBox)).BeginInit();
            this.sysPanel_Folder.SuspendLayout();
            this.sysPanel_ItemCount.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTipFile
            // 
            this.toolTipFile.BackColor = System.Drawing.SystemColors.Control;
            // 
            // sysTableLayoutPanel_Main
            // 
            this.sysTableLayoutPanel_Main.ColumnCount = 1;
            this.sysTableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Title, 0, 0);
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Bottom, 0, 2);
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysTableLayoutPanel_Body, 0, 1);
            this.sysTableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.sysTableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.sysTableLayoutPanel_Main.Name = "sysTableLayoutPanel_Main";
            this.sysTableLayoutPanel_Main.RowCount = 3;
            this.sysTableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.sysTableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.sysTableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.sysTableLayoutPanel_Main.Size = new System.Drawing.Size(500, 189);
            this.sysTableLayoutPanel_Main.TabIndex = 0;
            // 
            // sysPanel_Title
            // 
            this.sysPanel_Title.BackgroundImage = Properties.Resources.TitleBack;
            this.sysPanel_Title.Controls.Add(this.sysLabel_Title);
            this.sysPanel_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Title.DoubleBuffer = false;
            this.sysPanel_Title.IsCurledEdge = false;
            this.sysPanel_Title.Location = new System.Drawing.Point(0, 0);
            this.sysPanel_Title.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Title.Movable = true;
            this.sysPanel_Title.Name = "sysPanel_Title";
            this.sysPanel_Title.PanelBorderColor = global::GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Title.Size = new System.Drawing.Size(500, 28);
            this.sysPanel_Title.TabIndex = 0;
            // 
            // sysLabel_Title
            // 
            this.sysLabel_Title.AutoSize = true;
            this.sysLabel_Title.BackColor = System.Drawing.Color.Transparent;
            this.sysLabel_Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Title.ForeColor = System.Drawing.Color.White;
            this.sysLabel_Title.Location = new System.Drawing.Point(4, 8);
            this.sysLabel_Title.Movable = true;
            this.sysLabel_Title.Name = "sysLabel_Title";
            this.sysLabel_Title.Size = new System.Drawing.Size(67, 14);
            this.sysLabel_Title.TabIndex = 0;
            this.sysLabel_Title.Text = "Searching";
            // 
            // sysPanel_Bottom
            // 
            this.sysPanel_Bottom.BackgroundImage = Properties.Resources.back3;
            this.sysPanel_Bottom.Controls.Add(this.sysButton_Stop);
            this.sysPanel_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Bottom.DoubleBuffer = false;
            this.sysPanel_Bottom.IsCurledEdge = false;
            this.sysPanel_Bottom.Location = new System.Drawing.Point(0, 150);
            this.sysPanel_Bottom.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Bottom.Movable = false;
            this.sysPanel_Bottom.Name = "sysPanel_Bottom";
            this.sysPanel_Bottom.PanelBorderColor = global::GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Bottom.Size = new System.Drawing.Size(500, 39);
            this.sysPanel_Bottom.TabIndex = 1;
            // 
            // sysButton_Stop
            // 
            this.sysButton_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysButton_Stop.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysButton_Stop.Location = new System.Drawing.Point(413, 4);
            this.sysButton_Stop.Name = "sysButton_Stop";
            this.sysButton_Stop.Size = new System.Drawing.Size(75, 27);
            this.sysButton_Stop.TabIndex = 0;
            this.sysButton_Stop.Text = "Stop";
            this.sysButton_Stop.UseVisualStyleBackColor = true;
            this.sysButton_Stop.Click += new System.EventHandler(this.sysButton_Stop_Click);
            // 
            // sysTableLayoutPanel_Body
            // 
            this.sysTableLayoutPanel_Body.ColumnCount = 2;
            this.sysTableLayoutPanel_Body.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26F));
            this.sysTableLayoutPanel_Body.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 74F));
            this.sysTableLayoutPanel_Body.Controls.Add(this.sysPanel_ImageContainer, 0, 0);
            this.sysTableLayoutPanel_Body.Controls.Add(this.sysPanel_Folder, 1, 0);
            this.sysTableLayoutPanel_Body.Controls.Add(this.sysPanel_ItemCount, 1, 1);
            this.sysTableLayoutPanel_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTableLayoutPanel_Body.Location = new System.Drawing.Point(0, 28);
            this.sysTableLayoutPanel_Body.Margin = new System.Windows.Forms.Padding(0);
            this.sysTableLayoutPanel_Body.Name = "sysTableLayoutPanel_Body";
            this.sysTableLayoutPanel_Body.RowCount = 2;
            this.sysTableLayoutPanel_Body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.sysTableLayoutPanel_Body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.sysTableLayoutPanel_Body.Size = new System.Drawing.Size(500, 122);
            this.sysTableLayoutPanel_Body.TabIndex = 2;
            // 
            // sysPanel_ImageContainer
            // 
            this.sysPanel_ImageContainer.Controls.Add(this.sysPictureBox);
            this.sysPanel_ImageContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_ImageContainer.DoubleBuffer = false;
            this.sysPanel_ImageContainer.IsCurledEdge = false;
            this.sysPanel_ImageContainer.Location = new System.Drawing.Point(0, 0);
            this.sysPanel_ImageContainer.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_ImageContainer.Movable = false;
            this.sysPanel_ImageContainer.Name = "sysPanel_ImageContainer";
            this.sysPanel_ImageContainer.PanelBorderColor = global::GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysTableLayoutPanel_Body.SetRowSpan(this.sysPanel_ImageContainer, 2);
            this.sysPanel_ImageContainer.Size = new System.Drawing.Size(130, 122);
            this.sysPanel_ImageContainer.TabIndex = 0;
            // 
            // sysPictureBox
            // 
            this.sysPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.sysPictureBox.Image = Properties.Resources._350__1_;
            this.sysPictureBox.Location = new System.Drawing.Point(14, 16);
            this.sysPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.sysPictureBox.Name = "sysPictureBox";
            this.sysPictureBox.ParentPanel = null;
            this.sysPictureBox.Size = new System.Drawing.Size(102, 102);
            this.sysPictureBox.TabIndex = 1;
            this.sysPictureBox.TabStop = false;
            // 
            // sysPanel_Folder
            // 
            this.sysPanel_Folder.Controls.Add(this.sysLabel_FolderName);
            this.sysPanel_Folder.Controls.Add(this.sysLabel_Folder);
            this.sysPanel_Folder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Folder.DoubleBuffer = false;
            this.sysPanel_Folder.IsCurledEdge = false;
            this.sysPanel_Folder.Location = new System.Drawing.Point(130, 0);
            this.sysPanel_Folder.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Folder.Movable = false;
            this.sysPanel_Folder.Name = "sysPanel_Folder";
            this.sysPanel_Folder.PanelBorderColor = global::GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Folder.Size = new System.Drawing.Size(370, 61);
            this.sysPanel_Folder.TabIndex = 1;
            // 
            // sysLabel_FolderName
            // 
            this.sysLabel_FolderName.AutoSize = true;
            this.sysLabel_FolderName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_FolderName.Location = new System.Drawing.Point(80, 32);
            this.sysLabel_FolderName.Movable = false;
            this.sysLabel_FolderName.Name = "sysLabel_FolderName";
            this.sysLabel_FolderName.Size = new System.Drawing.Size(0, 13);
            this.sysLabel_FolderName.TabIndex = 1;
            this.sysLabel_FolderName.MouseLeave += new System.EventHandler(this.sysLabel_FolderName_MouseLeave);
            // 
            // sysLabel_Folder
            // 
            this.sysLabel_Folder.AutoSize = true;
            this.sysLabel_Folder.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Folder.Location = new System.Drawing.Point(3, 32);
            this.sysLabel_Folder.Movable = false;
            this.sysLabel_Folder.Name = "sysLabel_Folder";
            this.sysLabel_Folder.Size = new System.Drawing.Size(35, 15);
            this.sysLabel_Folder.TabIndex = 0;
            this.sysLabel_Folder.Text = "File : ";
            // 
            // sysPanel_ItemCount
            // 
            this.sysPanel_ItemCount.Controls.Add(this.sysLabel_ItemCountValue);
            this.sysPanel_ItemCount.Controls.Add(this.sysLabel_ItemCnt);
            this.sysPanel_ItemCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_ItemCount.DoubleBuffer = false;
            this.sysPanel_ItemCount.IsCurledEdge = false;
            this.sysPanel_ItemCount.Location = new System.Drawing.Point(130, 61);
            this.sysPanel_ItemCount.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_ItemCount.Movable = false;
            this.sysPanel_ItemCount.Name = "sysPanel_ItemCount";
            this.sysPanel_ItemCount.PanelBorderColor = global::GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_ItemCount.Size = new System.Drawing.Size(370, 61);
            this.sysPanel_ItemCount.TabIndex = 2;
            // 
            // sysLabel_ItemCountValue
            // 
            this.sysLabel_ItemCountValue.AutoSize = true;
            this.sysLabel_ItemCountValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_ItemCountValue.Location = new System.Drawing.Point(97, 19);
            this.sysLabel_ItemCountValue.Movable = false;
            this.sysLabel_ItemCountValue.Name = "sysLabel_ItemCountValue";
            this.sysLabel_ItemCountValue.Size = new System.Drawing.Size(0, 13);
            this.sysLabel_ItemCountValue.TabIndex = 1;
            // 
            // sysLabel_ItemCnt
            // 
            this.sysLabel_ItemCnt.AutoSize = true;
            this.sysLabel_ItemCnt.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_ItemCnt.Location = new System.Drawing.Point(3, 19);
            this.sysLabel_ItemCnt.Movable = false;
            this.sysLabel_ItemCnt.Name = "sysLabel_ItemCnt";
            this.sysLabel_ItemCnt.Size = new System.Drawing.Size(79, 15);
            this.sysLabel_ItemCnt.TabIndex = 0;
            this.sysLabel_ItemCnt.Text = "Item Count : ";
            // 
            // SearchProgressView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 189);
            this.ControlBox = false;
            this.Controls.Add(this.sysTableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SearchProgressView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Searching";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchProgressView_FormClosing);
            this.sysTableLayoutPanel_Main.ResumeLayout(false);
            this.sysPanel_Title.ResumeLayout(false);
            this.sysPanel_Title.PerformLayout();
            this.sysPanel_Bottom.ResumeLayout(false);
            this.sysTableLayoutPanel_Body.ResumeLayout(false);
            this.sysPanel_ImageContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sysPictureBox)).EndInit();
            this.sysPanel_Folder.ResumeLayout(false);
            this.sysPanel_Folder.PerformLayout();
            this.sysPanel_ItemCount.ResumeLayout(false);
            this.sysPanel_ItemCount.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
