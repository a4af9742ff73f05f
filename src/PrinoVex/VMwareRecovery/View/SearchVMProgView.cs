/*
 * Shows a borderless progress dialog while virtual machines are searched, with the current folder
 * and VM number, and lets the user stop the search. The caller feeds progress through
 * SetViewParams, subscribes to eSearchStopBtnClicked to learn of a confirmed stop, and ends the
 * dialog with SearchComplete. m_bSearchComplete is shared between SearchComplete and the
 * FormClosing handler: until it is set, every close attempt is cancelled and turned into the stop
 * confirmation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalneVan.Tools.SysButton;
using GalneVan.Tools.SysPanel;
using GalneVan.Tools.SysPictureBox;
using GalneVan.Tools.SysTableLayout;

using PrinoVex.VMwareRecovery.Properties;
using PrinoVex.VMwareRecovery.Classes;

namespace PrinoVex.VMwareRecovery.View
{
    internal class SearchVMProgView : Form
    {
        #region Fields

        private IContainer components;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Main;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Title;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Bottom;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Title;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Body;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_ImageContainer;
        private GalneVan.Tools.SysPictureBox.SysPictureBox sysPictureBox;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Folder;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Folder;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_ItemCount;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_VMNo;
        private GalneVan.Tools.SysButton.SysButton sysButton_Stop;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_FolderName;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_VMNoValue;
        private System.Windows.Forms.ToolTip toolTipFolder;

        /// <summary>
        /// One logger shared by all instances; each handler logs caught exceptions to it with the
        /// class and method name instead of rethrowing.
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile;
        /// <summary>
        /// Becomes true once the user confirms a stop and is readable from elsewhere in the
        /// assembly.
        /// </summary>
        internal bool m_SearchStopped = false;
        private SearchStopBtnClicked m_SearchStopBtnClicked = null;
        /// <summary>
        /// Stays false until SearchComplete runs; while false, the FormClosing handler cancels
        /// every close.
        /// </summary>
        private bool m_bSearchComplete = false;
        private Helper m_objHelper;

        #endregion
                        
        #region UI Files

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SearchVMProgView));
            this.toolTipFolder = new ToolTip(this.components);
            this.sysTableLayoutPanel_Main = new SysTableLayoutPanel();
            this.sysPanel_Title = new SysPanel();
            this.sysLabel_Title = new SysLabel();
            this.sysPanel_Bottom = new SysPanel();
            this.sysButton_Stop = new SysButton();
            this.sysTableLayoutPanel_Body = new SysTableLayoutPanel();
            this.sysPanel_ImageContainer = new SysPanel();
            this.sysPictureBox = new SysPictureBox();
            this.sysPanel_Folder = new SysPanel();
            this.sysLabel_FolderName = new SysLabel();
            this.sysLabel_Folder = new SysLabel();
            this.sysPanel_ItemCount = new SysPanel();
            this.sysLabel_VMNoValue = new SysLabel();
            this.sysLabel_VMNo = new SysLabel();
            this.sysTableLayoutPanel_Main.SuspendLayout();
            this.sysPanel_Title.SuspendLayout();
            this.sysPanel_Bottom.SuspendLayout();
            this.sysTableLayoutPanel_Body.SuspendLayout();
            this.sysPanel_ImageContainer.SuspendLayout();
            this.sysPictureBox.BeginInit();
            this.sysPanel_Folder.SuspendLayout();
            this.sysPanel_ItemCount.SuspendLayout();
            this.SuspendLayout();
            this.toolTipFolder.BackColor = SystemColors.Control;
            this.sysTableLayoutPanel_Main.ColumnCount = 1;
            this.sysTableLayoutPanel_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Title, 0, 0);
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Bottom, 0, 2);
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysTableLayoutPanel_Body, 0, 1);
            this.sysTableLayoutPanel_Main.Dock = DockStyle.Fill;
            this.sysTableLayoutPanel_Main.Location = new Point(0, 0);
            this.sysTableLayoutPanel_Main.Margin = new Padding(0);
            this.sysTableLayoutPanel_Main.Name = "sysTableLayoutPanel_Main";
            this.sysTableLayoutPanel_Main.RowCount = 3;
            this.sysTableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 15f));
            this.sysTableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 65f));
            this.sysTableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));
            this.sysTableLayoutPanel_Main.Size = new Size(500, 189);
            this.sysTableLayoutPanel_Main.TabIndex = 0;
            this.sysPanel_Title.BackgroundImage = Resources.TitleBack;
            this.sysPanel_Title.Controls.Add(this.sysLabel_Title);
            this.sysPanel_Title.Dock = DockStyle.Fill;
            this.sysPanel_Title.DoubleBuffer = false;
            this.sysPanel_Title.IsCurledEdge = false;
            this.sysPanel_Title.Location = new Point(0, 0);
            this.sysPanel_Title.Margin = new Padding(0);
            this.sysPanel_Title.Movable = true;
            this.sysPanel_Title.Name = "sysPanel_Title";
            this.sysPanel_Title.PanelBorderColor = SysPanel.BorderColor.Default;
            this.sysPanel_Title.Size = new Size(500, 28);
            this.sysPanel_Title.TabIndex = 0;
            this.sysLabel_Title.AutoSize = true;
            this.sysLabel_Title.BackColor = Color.Transparent;
            this.sysLabel_Title.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.sysLabel_Title.ForeColor = Color.White;
            this.sysLabel_Title.Location = new Point(4, 6);
            this.sysLabel_Title.Movable = true;
            this.sysLabel_Title.Name = "sysLabel_Title";
            this.sysLabel_Title.Size = new Size(157, 15);
            this.sysLabel_Title.TabIndex = 0;
            this.sysLabel_Title.Text = "Searching Virtual Machines";
            this.sysPanel_Bottom.BackgroundImage = Resources.back3;
            this.sysPanel_Bottom.Controls.Add(this.sysButton_Stop);
            this.sysPanel_Bottom.Dock=DockStyle.Fill;
            this.sysPanel_Bottom.DoubleBuffer = false;
            this.sysPanel_Bottom.IsCurledEdge = false;
            this.sysPanel_Bottom.Location = new Point(0, 150);
            this.sysPanel_Bottom.Margin = new Padding(0);
            this.sysPanel_Bottom.Movable = false;
            this.sysPanel_Bottom.Name = "sysPanel_Bottom";
            this.sysPanel_Bottom.PanelBorderColor = SysPanel.BorderColor.Default;
            this.sysPanel_Bottom.Size = new Size(500, 39);
            this.sysPanel_Bottom.TabIndex = 1;
            this.sysButton_Stop.FlatStyle = FlatStyle.Flat;
            this.sysButton_Stop.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.sysButton_Stop.Location = new Point(413, 6);
            this.sysButton_Stop.Name = "sysButton_Stop";
            this.sysButton_Stop.Size = new Size(75, 27);
            this.sysButton_Stop.TabIndex = 0;
            this.sysButton_Stop.Text = "Stop";
            this.sysButton_Stop.UseVisualStyleBackColor = true;
            this.sysButton_Stop.Click += new EventHandler(this.sysButton_Stop_Click);
            this.sysTableLayoutPanel_Body.ColumnCount = 2;
            this.sysTableLayoutPanel_Body.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 26f));
            this.sysTableLayoutPanel_Body.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 74f));
            this.sysTableLayoutPanel_Body.Controls.Add(this.sysPanel_ImageContainer, 0, 0);
            this.sysTableLayoutPanel_Body.Controls.Add(this.sysPanel_Folder, 1, 0);
            this.sysTableLayoutPanel_Body.Controls.Add(this.sysPanel_ItemCount, 1, 1);
            this.sysTableLayoutPanel_Body.Dock = DockStyle.Fill;
            this.sysTableLayoutPanel_Body.Location = new Point(0, 28);
            this.sysTableLayoutPanel_Body.Margin = new Padding(0);
            this.sysTableLayoutPanel_Body.Name = "sysTableLayoutPanel_Body";
            this.sysTableLayoutPanel_Body.RowCount = 2;
            this.sysTableLayoutPanel_Body.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.sysTableLayoutPanel_Body.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.sysTableLayoutPanel_Body.Size = new Size(500, 122);
            this.sysTableLayoutPanel_Body.TabIndex = 2;
            this.sysPanel_ImageContainer.Controls.Add(this.sysPictureBox);
            this.sysPanel_ImageContainer.Dock = DockStyle.Fill;
            this.sysPanel_ImageContainer.DoubleBuffer = false;
            this.sysPanel_ImageContainer.IsCurledEdge = false;
            this.sysPanel_ImageContainer.Location = new Point(0, 0);
            this.sysPanel_ImageContainer.Margin = new Padding(0);
            this.sysPanel_ImageContainer.Movable = false;
            this.sysPanel_ImageContainer.Name = "sysPanel_ImageContainer";
            this.sysPanel_ImageContainer.PanelBorderColor = SysPanel.BorderColor.Default;
            this.sysTableLayoutPanel_Body.SetRowSpan(this.sysPanel_ImageContainer, 2);
            this.sysPanel_ImageContainer.Size = new Size(130, 122);
            this.sysPanel_ImageContainer.TabIndex = 0;
            this.sysPictureBox.BackColor = Color.Transparent;
            this.sysPictureBox.Image = Resources._350__1_;
            this.sysPictureBox.Location = new Point(14, 16);
            this.sysPictureBox.Margin = new Padding(0);
            this.sysPictureBox.Name = "sysPictureBox";
            this.sysPictureBox.ParentPanel = null;
            this.sysPictureBox.Size = new Size(102, 102);
            this.sysPictureBox.TabIndex = 1;
            this.sysPictureBox.TabStop = false;
            this.sysPanel_Folder.Controls.Add(this.sysLabel_FolderName);
            this.sysPanel_Folder.Controls.Add(this.sysLabel_Folder);
            this.sysPanel_Folder.Dock = DockStyle.Fill;
            this.sysPanel_Folder.DoubleBuffer = false;
            this.sysPanel_Folder.IsCurledEdge = false;
            this.sysPanel_Folder.Location = new Point(130, 0);
            this.sysPanel_Folder.Margin = new Padding(0);
            this.sysPanel_Folder.Movable = false;
            this.sysPanel_Folder.Name = "sysPanel_Folder";
            this.sysPanel_Folder.PanelBorderColor = SysPanel.BorderColor.Default;
            this.sysPanel_Folder.Size = new Size(370, 61);
            this.sysPanel_Folder.TabIndex = 1;
            this.sysLabel_FolderName.AutoSize = true;
            this.sysLabel_FolderName.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.sysLabel_FolderName.Location = new Point(80, 32);
            this.sysLabel_FolderName.Movable = false;
            this.sysLabel_FolderName.Name = "sysLabel_FolderName";
            this.sysLabel_FolderName.Size = new Size(0, 13);
            this.sysLabel_FolderName.TabIndex = 1;
            this.sysLabel_Folder.AutoSize = true;
            this.sysLabel_Folder.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.sysLabel_Folder.Location = new Point(3, 32);
            this.sysLabel_Folder.Movable = false;
            this.sysLabel_Folder.Name = "sysLabel_Folder";
            this.sysLabel_Folder.Size = new Size(51, 15);
            this.sysLabel_Folder.TabIndex = 0;
            this.sysLabel_Folder.Text = "Folder : ";
            this.sysPanel_ItemCount.Controls.Add(this.sysLabel_VMNoValue);
            this.sysPanel_ItemCount.Controls.Add(this.sysLabel_VMNo);
            this.sysPanel_ItemCount.Dock = DockStyle.Fill;
            this.sysPanel_ItemCount.DoubleBuffer = false;
            this.sysPanel_ItemCount.IsCurledEdge = false;
            this.sysPanel_ItemCount.Location = new Point(130, 61);
            this.sysPanel_ItemCount.Margin = new Padding(0);
            this.sysPanel_ItemCount.Movable = false;
            this.sysPanel_ItemCount.Name = "sysPanel_ItemCount";
            this.sysPanel_ItemCount.PanelBorderColor = SysPanel.BorderColor.Default;
            this.sysPanel_ItemCount.Size = new Size(370, 61);
            this.sysPanel_ItemCount.TabIndex = 2;
            this.sysLabel_VMNoValue.AutoSize = true;
            this.sysLabel_VMNoValue.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.sysLabel_VMNoValue.Location = new Point(105, 19);
            this.sysLabel_VMNoValue.Movable = false;
            this.sysLabel_VMNoValue.Name = "sysLabel_VMNoValue";
            this.sysLabel_VMNoValue.Size = new Size(0, 13);
            this.sysLabel_VMNoValue.TabIndex = 1;
            this.sysLabel_VMNo.AutoSize = true;
            this.sysLabel_VMNo.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.sysLabel_VMNo.Location = new Point(3, 19);
            this.sysLabel_VMNo.Movable = false;
            this.sysLabel_VMNo.Name = "sysLabel_VMNo";
            this.sysLabel_VMNo.Size = new Size(84, 15);
            this.sysLabel_VMNo.TabIndex = 0;
            this.sysLabel_VMNo.Text = "VM Number : ";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 189);
            this.ControlBox = false;
            this.Controls.Add(this.sysTableLayoutPanel_Main);
            this.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.Name = "SearchVMProgView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Searching Virtual Machines";
            this.FormClosing += new FormClosingEventHandler(this.SearchVMProgView_FormClosing);
            this.sysTableLayoutPanel_Main.ResumeLayout(false);
            this.sysPanel_Title.ResumeLayout(false);
            this.sysPanel_Title.PerformLayout();
            this.sysPanel_Bottom.ResumeLayout(false);
            this.sysTableLayoutPanel_Body.ResumeLayout(false);
            this.sysPanel_ImageContainer.ResumeLayout(false);
            this.sysPictureBox.EndInit();
            this.sysPanel_Folder.ResumeLayout(false);
            this.sysPanel_Folder.PerformLayout();
            this.sysPanel_ItemCount.ResumeLayout(false);
            this.sysPanel_ItemCount.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        
        #region Public Events
        
        internal delegate void SearchStopBtnClicked();

        /// <summary>
        /// Handlers are kept in m_SearchStopBtnClicked through Delegate.Combine and
        /// Delegate.Remove, so the stop handler can invoke the combined list directly; removing a
        /// handler that was never added leaves the list unchanged.
        /// </summary>
        internal event SearchStopBtnClicked eSearchStopBtnClicked
        {
            add
            {
                this.m_SearchStopBtnClicked= (SearchStopBtnClicked) Delegate.Combine(this.m_SearchStopBtnClicked, value);
            }
            remove
            {
                this.m_SearchStopBtnClicked = (SearchStopBtnClicked)Delegate.Remove(this.m_SearchStopBtnClicked, value);
            }
        }
        #endregion

        #region Public Properties
        internal string sysLabel_TitleText { set { this.sysLabel_Title.Text = value; } }
        /// <summary>
        /// Sets the caption label (initially "Folder : "), not the folder name;
        /// sysLabel_FolderNameText sets the value beside it, and sysLabel_ItemCntText and
        /// sysLabel_ItemCountText pair up the same way for the VM number.
        /// </summary>
        internal string sysLabel_FolderText { set { this.sysLabel_Folder.Text = value; } }
        internal string sysLabel_ItemCntText { set { this.sysLabel_VMNo.Text = value; } }
        internal string sysButton_StopText { set { this.sysButton_Stop.Text = value; } }
        internal string sysLabel_FolderNameText { set { this.sysLabel_FolderName.Text = value; } }
        internal string sysLabel_ItemCountText { set { this.sysLabel_VMNoValue.Text = value; } }
        #endregion

        #region Constructor
        internal SearchVMProgView()
        {
            InitializeComponent();
            m_objHelper = new Helper();
        }

        static SearchVMProgView()
        {
            // Runs once before the first instance is created or the logger is used, so
            // m_objLogFile exists for every handler.
            m_objLogFile = new Logger.ExceptionLogger("");
        }
        #endregion

        #region Private Scope
        
        /// <summary>
        /// To Stop the search Progress.
        /// </summary>
        private void sysButton_Stop_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a Yes answer stops the search; any other answer leaves the search running
                // and the dialog open.
                DialogResult blnResult = GalneVan.Tools.SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Are you sure, you want to stop search ?", GalneVan.Tools.Choice.YESNO, GalneVan.Tools.IconType.QUESTION);
                if (DialogResult.Yes == blnResult)
                {
                    // Set before the handlers run so that code reading m_SearchStopped from them
                    // already sees the stop.
                    m_SearchStopped = true;
                    // The delegate is null when no handler has subscribed.
                    if (this.m_SearchStopBtnClicked != null)
                    {
                    this.m_SearchStopBtnClicked();
                    }
                    Close();
                    return;
                }
            }
            catch (Exception exception)
            {
                m_objLogFile.LogError("SearchVMProgView", "sysButton_Stop_Click", exception);
                return;
            }
        }

        /// <summary>
        /// The label shows the shortened path from Helper.getShortPath while the tooltip keeps the
        /// full path; a null argument leaves the display unchanged.
        /// </summary>
        internal void SetViewParams(SearchVMViewParams searchVMViewParams)
        {
            try
            {
                if (searchVMViewParams != null)
                {
                    this.toolTipFolder.SetToolTip(this.sysLabel_FolderName, searchVMViewParams.m_VMFolderPath);
                    sysLabel_FolderName.Text = m_objHelper.getShortPath(searchVMViewParams.m_VMFolderPath);
                    sysLabel_VMNoValue.Text = searchVMViewParams.m_VMNumber;
                }
            }
            catch (Exception exception)
            {
                m_objLogFile.LogError("SearchVMProgView", "SetViewParams", exception);
            }
        }

        internal void SearchComplete(int p_iVMCount, bool p_bSearchAbrted)
        {
            try
            {
                // Must be set before Close(), otherwise FormClosing would cancel the close and
                // show the stop confirmation instead.
                m_bSearchComplete = true;
                this.Close();
                // The success alert appears only when something was found and the search was not
                // aborted: a count of 3 with no abort shows it, while a count of 0 or an aborted
                // search closes silently.
                if ((p_iVMCount > 0) && (!p_bSearchAbrted))
                {
                    GalneVan.Tools.SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Searching completed successfully.", GalneVan.Tools.Choice.OK, GalneVan.Tools.IconType.INFORMATION);
                }
            }
            catch (Exception exception)
            {
                m_objLogFile.LogError("SearchVMProgView", "SearchComplete", exception);
            }
        }

        private void SearchVMProgView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!this.m_bSearchComplete)
                {
                    e.Cancel = true;
                    sysButton_Stop_Click(sender, new EventArgs());
                }
            }
            catch (Exception) { }
        }
        #endregion
    }
}
