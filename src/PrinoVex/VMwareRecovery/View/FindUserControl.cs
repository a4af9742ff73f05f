/*
 * Builds a borderless scan dialog in which the user picks either one virtual machine folder, typed
 * or browsed, or a search over all fixed drives or a single drive. All four radio buttons share
 * one handler, which enables only the inputs of the chosen mode. On OK every control's value is
 * copied into a new FindParams and raised through OkBtnClickEvt, whichever mode is active. Cancel
 * or Esc closes without raising it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrinoVex.VMwareRecovery.Classes;

namespace PrinoVex.VMwareRecovery.View
{
    /// <summary>
    /// Scan dialog: either one virtual machine folder, or a search for virtual machines on all
    /// fixed drives or on one drive. OK hands the choice on through OkBtnClickEvt before the dialog
    /// closes with OK.
    /// </summary>
    internal class FindUserControl : Form
    {
        #region Fields

        private IContainer components = null;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Main;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Title;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Title;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Body;
        private System.Windows.Forms.RadioButton radioButton_VMFolder;
        private System.Windows.Forms.TextBox textBox_VMFolder;
        private GalneVan.Tools.SysButton.SysButton sysButton_Browse;
        /// <summary>
        /// It sits in sysPanel_Body with radioButton_VMFolder, so these two form one radio group.
        /// The drive options sit in sysPanel_Drives and form a separate group.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_SearchVM;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Drives;
        private System.Windows.Forms.RadioButton radioButton_AllDrives;
        private System.Windows.Forms.RadioButton radioButton_Drive;
        private System.Windows.Forms.ComboBox comboBox_Drives;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Bottom;
        private GalneVan.Tools.SysButton.SysButton sysButton_OK;
        private GalneVan.Tools.SysButton.SysButton sysButton_Cancel;

        internal static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");
        private Helper m_objHelper;

        #endregion

        #region Events

        internal delegate void OnOkBtnClick(FindParams p_objFindParams);
        internal event OnOkBtnClick OkBtnClickEvt;

        #endregion

        #region Constructor

        internal FindUserControl()
        {
            InitializeComponent();
            m_objHelper = new Helper();
            m_objHelper.addFixedDrivesToComboBox(ref comboBox_Drives, m_objHelper.getFixedDrives());
            if (comboBox_Drives.Items.Count > 0)
            {
                comboBox_Drives.SelectedIndex = 0;
            }
            // InitializeComponent sets Checked before CheckedChanged is attached, so the handler
            // never ran for the defaults. This call disables the drive inputs to match the folder
            // mode.
            radioButton_CheckedChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Only the inputs of the chosen way of scanning are enabled.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            textBox_VMFolder.Enabled = sysButton_Browse.Enabled = radioButton_VMFolder.Checked;
            sysPanel_Drives.Enabled = radioButton_SearchVM.Checked;
            // The combo sits inside sysPanel_Drives, so it is usable only when both search mode
            // and the single-drive option are chosen.
            comboBox_Drives.Enabled = radioButton_Drive.Checked;
        }

        private void sysButton_Browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlgBrowser = null;
            try
            {
                dlgBrowser = new FolderBrowserDialog();
                // On Cancel the text box keeps whatever was already typed.
                if (DialogResult.OK == dlgBrowser.ShowDialog())
                {
                    textBox_VMFolder.Text = dlgBrowser.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FindUserControl", "sysButton_Browse_Click", ex);
            }
        }

        /// <summary>
        /// The listener gets the choice before the dialog returns OK, so the caller can read it as
        /// soon as ShowDialog ends.
        /// </summary>
        private void sysButton_OK_Click(object sender, EventArgs e)
        {
            try
            {
                FindParams objFindParams = new FindParams();
                objFindParams.m_bSearchVM = radioButton_SearchVM.Checked;
                objFindParams.m_VMFolderPath = textBox_VMFolder.Text.Trim();
                objFindParams.m_blAllDrive = radioButton_AllDrives.Checked;
                // This is null when the drive list is empty. The folder path and drive are filled
                // in for either mode, so receivers must check m_bSearchVM and m_blAllDrive to know
                // which one applies.
                objFindParams.m_strDrive = (string)comboBox_Drives.SelectedItem;
                if (OkBtnClickEvt != null)
                {
                    // If a subscriber throws, the catch logs it and the dialog stays open, since
                    // DialogResult is set only afterwards.
                    OkBtnClickEvt(objFindParams);
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FindUserControl", "sysButton_OK_Click", ex);
            }
        }

        private void sysButton_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region UI Files

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.sysTableLayoutPanel_Main = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPanel_Title = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Title = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_Body = new GalneVan.Tools.SysPanel.SysPanel();
            this.radioButton_VMFolder = new System.Windows.Forms.RadioButton();
            this.textBox_VMFolder = new System.Windows.Forms.TextBox();
            this.sysButton_Browse = new GalneVan.Tools.SysButton.SysButton();
            this.radioButton_SearchVM = new System.Windows.Forms.RadioButton();
            this.sysPanel_Drives = new GalneVan.Tools.SysPanel.SysPanel();
            this.radioButton_AllDrives = new System.Windows.Forms.RadioButton();
            this.radioButton_Drive = new System.Windows.Forms.RadioButton();
            this.comboBox_Drives = new System.Windows.Forms.ComboBox();
            this.sysPanel_Bottom = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysButton_OK = new GalneVan.Tools.SysButton.SysButton();
            this.sysButton_Cancel = new GalneVan.Tools.SysButton.SysButton();
            this.sysTableLayoutPanel_Main.SuspendLayout();
            this.sysPanel_Title.SuspendLayout();
            this.sysPanel_Body.SuspendLayout();
            this.sysPanel_Drives.SuspendLayout();
            this.sysPanel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysTableLayoutPanel_Main
            // 
            this.sysTableLayoutPanel_Main.ColumnCount = 1;
            this.sysTableLayoutPanel_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Title, 0, 0);
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Body, 0, 1);
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Bottom, 0, 2);
            this.sysTableLayoutPanel_Main.Dock = DockStyle.Fill;
            this.sysTableLayoutPanel_Main.Location = new Point(0, 0);
            this.sysTableLayoutPanel_Main.Margin = new Padding(0);
            this.sysTableLayoutPanel_Main.Name = "sysTableLayoutPanel_Main";
            this.sysTableLayoutPanel_Main.RowCount = 3;
            this.sysTableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.sysTableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.sysTableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 39F));
            this.sysTableLayoutPanel_Main.Size = new Size(500, 230);
            this.sysTableLayoutPanel_Main.TabIndex = 0;
            // 
            // sysPanel_Title
            // 
            this.sysPanel_Title.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.TitleBack;
            this.sysPanel_Title.Controls.Add(this.sysLabel_Title);
            this.sysPanel_Title.Dock = DockStyle.Fill;
            this.sysPanel_Title.DoubleBuffer = false;
            this.sysPanel_Title.IsCurledEdge = false;
            this.sysPanel_Title.Margin = new Padding(0);
            this.sysPanel_Title.Movable = true;
            this.sysPanel_Title.Name = "sysPanel_Title";
            this.sysPanel_Title.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Title.TabIndex = 0;
            // 
            // sysLabel_Title
            // 
            this.sysLabel_Title.AutoSize = true;
            this.sysLabel_Title.BackColor = Color.Transparent;
            this.sysLabel_Title.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Title.ForeColor = Color.White;
            this.sysLabel_Title.Location = new Point(4, 7);
            this.sysLabel_Title.Movable = true;
            this.sysLabel_Title.Name = "sysLabel_Title";
            this.sysLabel_Title.TabIndex = 0;
            this.sysLabel_Title.Text = "Scan";
            // 
            // sysPanel_Body
            // 
            this.sysPanel_Body.Controls.Add(this.radioButton_VMFolder);
            this.sysPanel_Body.Controls.Add(this.textBox_VMFolder);
            this.sysPanel_Body.Controls.Add(this.sysButton_Browse);
            this.sysPanel_Body.Controls.Add(this.radioButton_SearchVM);
            this.sysPanel_Body.Controls.Add(this.sysPanel_Drives);
            this.sysPanel_Body.Dock = DockStyle.Fill;
            this.sysPanel_Body.DoubleBuffer = false;
            this.sysPanel_Body.IsCurledEdge = false;
            this.sysPanel_Body.Margin = new Padding(0);
            this.sysPanel_Body.Movable = false;
            this.sysPanel_Body.Name = "sysPanel_Body";
            this.sysPanel_Body.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Body.TabIndex = 1;
            // 
            // radioButton_VMFolder
            // 
            this.radioButton_VMFolder.AutoSize = true;
            this.radioButton_VMFolder.Checked = true;
            this.radioButton_VMFolder.Location = new Point(12, 10);
            this.radioButton_VMFolder.Name = "radioButton_VMFolder";
            this.radioButton_VMFolder.TabIndex = 0;
            this.radioButton_VMFolder.TabStop = true;
            this.radioButton_VMFolder.Text = "Scan a virtual machine folder";
            this.radioButton_VMFolder.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // textBox_VMFolder
            // 
            this.textBox_VMFolder.Location = new Point(30, 36);
            this.textBox_VMFolder.Name = "textBox_VMFolder";
            this.textBox_VMFolder.Size = new Size(360, 21);
            this.textBox_VMFolder.TabIndex = 1;
            // 
            // sysButton_Browse
            // 
            this.sysButton_Browse.FlatStyle = FlatStyle.Flat;
            this.sysButton_Browse.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sysButton_Browse.Location = new Point(400, 33);
            this.sysButton_Browse.Name = "sysButton_Browse";
            this.sysButton_Browse.Size = new Size(88, 27);
            this.sysButton_Browse.TabIndex = 2;
            this.sysButton_Browse.Text = "Browse...";
            this.sysButton_Browse.UseVisualStyleBackColor = true;
            this.sysButton_Browse.Click += new EventHandler(this.sysButton_Browse_Click);
            // 
            // radioButton_SearchVM
            // 
            this.radioButton_SearchVM.AutoSize = true;
            this.radioButton_SearchVM.Location = new Point(12, 72);
            this.radioButton_SearchVM.Name = "radioButton_SearchVM";
            this.radioButton_SearchVM.TabIndex = 3;
            this.radioButton_SearchVM.Text = "Search virtual machines";
            this.radioButton_SearchVM.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // sysPanel_Drives
            // 
            this.sysPanel_Drives.Controls.Add(this.radioButton_AllDrives);
            this.sysPanel_Drives.Controls.Add(this.radioButton_Drive);
            this.sysPanel_Drives.Controls.Add(this.comboBox_Drives);
            this.sysPanel_Drives.DoubleBuffer = false;
            this.sysPanel_Drives.IsCurledEdge = false;
            this.sysPanel_Drives.Location = new Point(30, 96);
            this.sysPanel_Drives.Movable = false;
            this.sysPanel_Drives.Name = "sysPanel_Drives";
            this.sysPanel_Drives.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Drives.Size = new Size(360, 60);
            this.sysPanel_Drives.TabIndex = 4;
            // 
            // radioButton_AllDrives
            // 
            this.radioButton_AllDrives.AutoSize = true;
            this.radioButton_AllDrives.Checked = true;
            this.radioButton_AllDrives.Location = new Point(0, 3);
            this.radioButton_AllDrives.Name = "radioButton_AllDrives";
            this.radioButton_AllDrives.TabIndex = 0;
            this.radioButton_AllDrives.TabStop = true;
            this.radioButton_AllDrives.Text = "All fixed drives";
            this.radioButton_AllDrives.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Drive
            // 
            this.radioButton_Drive.AutoSize = true;
            this.radioButton_Drive.Location = new Point(0, 31);
            this.radioButton_Drive.Name = "radioButton_Drive";
            this.radioButton_Drive.TabIndex = 1;
            this.radioButton_Drive.Text = "Drive";
            this.radioButton_Drive.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // comboBox_Drives
            // 
            this.comboBox_Drives.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Drives.Location = new Point(80, 30);
            this.comboBox_Drives.Name = "comboBox_Drives";
            this.comboBox_Drives.Size = new Size(200, 21);
            this.comboBox_Drives.TabIndex = 2;
            // 
            // sysPanel_Bottom
            // 
            this.sysPanel_Bottom.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.back3;
            this.sysPanel_Bottom.Controls.Add(this.sysButton_OK);
            this.sysPanel_Bottom.Controls.Add(this.sysButton_Cancel);
            this.sysPanel_Bottom.Dock = DockStyle.Fill;
            this.sysPanel_Bottom.DoubleBuffer = false;
            this.sysPanel_Bottom.IsCurledEdge = false;
            this.sysPanel_Bottom.Margin = new Padding(0);
            this.sysPanel_Bottom.Movable = false;
            this.sysPanel_Bottom.Name = "sysPanel_Bottom";
            this.sysPanel_Bottom.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Bottom.TabIndex = 2;
            // 
            // sysButton_OK
            // 
            this.sysButton_OK.FlatStyle = FlatStyle.Flat;
            this.sysButton_OK.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sysButton_OK.Location = new Point(330, 6);
            this.sysButton_OK.Name = "sysButton_OK";
            this.sysButton_OK.Size = new Size(75, 27);
            this.sysButton_OK.TabIndex = 0;
            this.sysButton_OK.Text = "OK";
            this.sysButton_OK.UseVisualStyleBackColor = true;
            this.sysButton_OK.Click += new EventHandler(this.sysButton_OK_Click);
            // 
            // sysButton_Cancel
            // 
            this.sysButton_Cancel.FlatStyle = FlatStyle.Flat;
            this.sysButton_Cancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sysButton_Cancel.Location = new Point(413, 6);
            this.sysButton_Cancel.Name = "sysButton_Cancel";
            this.sysButton_Cancel.Size = new Size(75, 27);
            this.sysButton_Cancel.TabIndex = 1;
            this.sysButton_Cancel.Text = "Cancel";
            this.sysButton_Cancel.UseVisualStyleBackColor = true;
            this.sysButton_Cancel.Click += new EventHandler(this.sysButton_Cancel_Click);
            // 
            // FindUserControl
            // 
            this.AcceptButton = this.sysButton_OK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.sysButton_Cancel;
            this.ClientSize = new Size(500, 230);
            this.ControlBox = false;
            this.Controls.Add(this.sysTableLayoutPanel_Main);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FindUserControl";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Scan";
            this.sysTableLayoutPanel_Main.ResumeLayout(false);
            this.sysPanel_Title.ResumeLayout(false);
            this.sysPanel_Title.PerformLayout();
            this.sysPanel_Body.ResumeLayout(false);
            this.sysPanel_Body.PerformLayout();
            this.sysPanel_Drives.ResumeLayout(false);
            this.sysPanel_Drives.PerformLayout();
            this.sysPanel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
