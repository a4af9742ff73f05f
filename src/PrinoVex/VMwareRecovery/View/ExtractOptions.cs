/*
 * Shows a borderless dialog that lists the machine's fixed drives. On OK it passes the selected
 * drive string to any eSetSelPartition subscriber and then closes with DialogResult.OK. Cancel or
 * Esc closes with Cancel and raises nothing, so the caller has to subscribe before ShowDialog to
 * receive the choice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrinoVex.VMwareRecovery.Classes;

namespace PrinoVex.VMwareRecovery.View
{
    /// <summary>
    /// Chooses the partition that "Extract As Original" writes to. The choice is handed on through
    /// eSetSelPartition before the dialog closes with OK.
    /// </summary>
    internal class ExtractOptions : Form
    {
        #region Fields

        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Main;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Title;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Title;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Body;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Partition;
        private System.Windows.Forms.ComboBox comboBoxPartition;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Bottom;
        private GalneVan.Tools.SysButton.SysButton sysButton_OK;
        private GalneVan.Tools.SysButton.SysButton sysButton_Cancel;

        /// <summary>
        /// Static, so one logger is shared by every instance of this dialog.
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");
        private Helper m_objHelper;

        #endregion

        #region Events

        internal delegate void SetSelectedPartition(string p_strSelPartition);
        internal event SetSelectedPartition eSetSelPartition;

        #endregion

        #region Constructor

        /// <summary>
        /// The fixed drives are listed in the form "C:\", and the first one is chosen.
        /// </summary>
        internal ExtractOptions()
        {
            InitializeComponent();
            m_objHelper = new Helper();
            m_objHelper.addFixedDrivesToComboBox(ref comboBoxPartition, m_objHelper.getFixedDrives());
            // With no fixed drives the combo stays empty and unselected, so OK closes without
            // raising the event.
            if (comboBoxPartition.Items.Count > 0)
            {
                comboBoxPartition.SelectedIndex = 0;
            }
        }

        #endregion

        #region Control Events

        private void sysButton_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // When there is no selection or no subscriber, the event is skipped, but OK still
                // closes the dialog.
                if (comboBoxPartition.SelectedItem != null && eSetSelPartition != null)
                {
                    eSetSelPartition((string)comboBoxPartition.SelectedItem);
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // A subscriber that throws lands here, and the dialog then stays open, because
                // DialogResult and Close come after the event.
                m_objLogFile.LogError("ExtractOptions", "sysButton_OK_Click", ex);
            }
        }

        private void sysButton_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region UI Files

        private void InitializeComponent()
        {
            this.sysTableLayoutPanel_Main = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPanel_Title = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Title = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_Body = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Partition = new GalneVan.Tools.SysButton.SysLabel();
            this.comboBoxPartition = new System.Windows.Forms.ComboBox();
            this.sysPanel_Bottom = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysButton_OK = new GalneVan.Tools.SysButton.SysButton();
            this.sysButton_Cancel = new GalneVan.Tools.SysButton.SysButton();
            this.sysTableLayoutPanel_Main.SuspendLayout();
            this.sysPanel_Title.SuspendLayout();
            this.sysPanel_Body.SuspendLayout();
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
            this.sysTableLayoutPanel_Main.Size = new Size(360, 140);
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
            this.sysLabel_Title.Text = "Extract As Original";
            // 
            // sysPanel_Body
            // 
            this.sysPanel_Body.Controls.Add(this.sysLabel_Partition);
            this.sysPanel_Body.Controls.Add(this.comboBoxPartition);
            this.sysPanel_Body.Dock = DockStyle.Fill;
            this.sysPanel_Body.DoubleBuffer = false;
            this.sysPanel_Body.IsCurledEdge = false;
            this.sysPanel_Body.Margin = new Padding(0);
            this.sysPanel_Body.Movable = false;
            this.sysPanel_Body.Name = "sysPanel_Body";
            this.sysPanel_Body.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Body.TabIndex = 1;
            // 
            // sysLabel_Partition
            // 
            this.sysLabel_Partition.AutoSize = true;
            this.sysLabel_Partition.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Partition.Location = new Point(12, 28);
            this.sysLabel_Partition.Movable = false;
            this.sysLabel_Partition.Name = "sysLabel_Partition";
            this.sysLabel_Partition.TabIndex = 0;
            this.sysLabel_Partition.Text = "Partition : ";
            // 
            // comboBoxPartition
            // 
            this.comboBoxPartition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPartition.Location = new Point(100, 25);
            this.comboBoxPartition.Name = "comboBoxPartition";
            this.comboBoxPartition.Size = new Size(240, 21);
            this.comboBoxPartition.TabIndex = 1;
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
            this.sysButton_OK.Location = new Point(190, 6);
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
            this.sysButton_Cancel.Location = new Point(273, 6);
            this.sysButton_Cancel.Name = "sysButton_Cancel";
            this.sysButton_Cancel.Size = new Size(75, 27);
            this.sysButton_Cancel.TabIndex = 1;
            this.sysButton_Cancel.Text = "Cancel";
            this.sysButton_Cancel.UseVisualStyleBackColor = true;
            this.sysButton_Cancel.Click += new EventHandler(this.sysButton_Cancel_Click);
            // 
            // ExtractOptions
            // 
            this.AcceptButton = this.sysButton_OK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.sysButton_Cancel;
            this.ClientSize = new Size(360, 140);
            this.ControlBox = false;
            this.Controls.Add(this.sysTableLayoutPanel_Main);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ExtractOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Extract As Original";
            this.sysTableLayoutPanel_Main.ResumeLayout(false);
            this.sysPanel_Title.ResumeLayout(false);
            this.sysPanel_Title.PerformLayout();
            this.sysPanel_Body.ResumeLayout(false);
            this.sysPanel_Body.PerformLayout();
            this.sysPanel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
