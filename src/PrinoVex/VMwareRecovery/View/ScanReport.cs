/*
 * Keeps each scanned folder's result in a two-column DataTable and shows it in a read-only grid on
 * a borderless, centred dialog. The table is the only store that addRow writes to. The grid is
 * rebuilt from the table whenever the form is shown, and ClearRows empties both. Failures are
 * logged through the shared log file and are not rethrown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoVex.VMwareRecovery.View
{
    /// <summary>
    /// Result of each scanned VM folder: Success, Failed or Scanning aborted. Rows are added from
    /// the scan worker, so addRow only writes the table; the grid is filled from it each time the
    /// report is shown.
    /// </summary>
    internal class ScanReport : Form
    {
        #region Fields

        /// <summary>
        /// Backing store for the report; its column names must match the ones read back in
        /// ScanReport_VisibleChanged.
        /// </summary>
        DataTable m_dtTableReport;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private GalneVan.Tools.SysPanel.SysPanel sysPanelTitle;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Header;
        private System.Windows.Forms.DataGridView dataGridViewReport;
        private System.Windows.Forms.Panel panelDown;
        private System.Windows.Forms.Button buttonOK;

        #endregion

        #region Constructor

        internal ScanReport()
        {
            InitializeComponent();
            m_dtTableReport = new DataTable();
            // Table and grid columns are declared separately, so renaming one here must be
            // mirrored in the grid columns and in the indexers used when the grid is refilled.
            m_dtTableReport.Columns.Add("VM Folder", typeof(string));
            m_dtTableReport.Columns.Add("Status", typeof(string));
            dataGridViewReport.Columns.Add("VM Folder", "VM Folder");
            dataGridViewReport.Columns.Add("Status", "Status");
            // With AutoSizeColumnsMode.Fill and VM Folder at the default weight of 100, Status
            // gets 35/135 of the width, about 26%.
            dataGridViewReport.Columns["Status"].FillWeight = 35;
        }

        #endregion

        #region methods

        /// <summary>
        /// Adds one VM folder with its scan status.
        /// </summary>
        internal bool addRow(string p_VMFolderPath, string p_Status)
        {
            // Stays false when Rows.Add throws, so the caller can tell the row was not stored; the
            // exception is only logged.
            bool isAdded = false;
            try
            {
                m_dtTableReport.Rows.Add(p_VMFolderPath, p_Status);
                isAdded = true;
            }
            catch (Exception ex)
            {
                GalneVan.Tools.SysForm.SysForm.m_objLogFile.LogError("ScanReport", "addRow", ex);
            }
            return isAdded;
        }

        /// <summary>
        /// Empties the report before a new scan run.
        /// </summary>
        internal void ClearRows()
        {
            try
            {
                m_dtTableReport.Rows.Clear();
                // The grid is cleared as well so that a report already on screen stops showing the
                // previous run.
                dataGridViewReport.Rows.Clear();
            }
            catch (Exception ex)
            {
                GalneVan.Tools.SysForm.SysForm.m_objLogFile.LogError("ScanReport", "ClearRows", ex);
            }
        }

        internal bool hasData()
        {
            // True once at least one row has been stored since the last ClearRows.
            return m_dtTableReport.Rows.Count > 0;
        }

        /// <summary>
        /// The grid is refilled from the table whenever the report is shown.
        /// </summary>
        private void ScanReport_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // VisibleChanged also fires when the form is hidden, so the grid is rebuilt only
                // when the form is being shown.
                if (Visible)
                {
                    // Clearing first stops repeated shows from listing each row twice.
                    dataGridViewReport.Rows.Clear();
                    foreach (DataRow drow in m_dtTableReport.Rows)
                    {
                        dataGridViewReport.Rows.Add(drow["VM Folder"], drow["Status"]);
                    }
                }
            }
            catch (Exception ex)
            {
                GalneVan.Tools.SysForm.SysForm.m_objLogFile.LogError("ScanReport", "ScanReport_VisibleChanged", ex);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.sysPanelTitle = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Header = new GalneVan.Tools.SysButton.SysLabel();
            this.dataGridViewReport = new System.Windows.Forms.DataGridView();
            this.panelDown = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.sysPanelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).BeginInit();
            this.panelDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.sysPanelTitle, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.dataGridViewReport, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.panelDown, 0, 2);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 5F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 85F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            this.tableLayoutPanelMain.Size = new Size(451, 426);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // sysPanelTitle
            // 
            this.sysPanelTitle.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.TitleBack;
            this.sysPanelTitle.Controls.Add(this.sysLabel_Header);
            this.sysPanelTitle.Dock = DockStyle.Fill;
            this.sysPanelTitle.DoubleBuffer = false;
            this.sysPanelTitle.IsCurledEdge = false;
            this.sysPanelTitle.Margin = new Padding(0);
            this.sysPanelTitle.Movable = true;
            this.sysPanelTitle.Name = "sysPanelTitle";
            this.sysPanelTitle.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanelTitle.TabIndex = 2;
            // 
            // sysLabel_Header
            // 
            this.sysLabel_Header.AutoSize = true;
            this.sysLabel_Header.BackColor = Color.Transparent;
            this.sysLabel_Header.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Header.ForeColor = Color.White;
            this.sysLabel_Header.Location = new Point(4, 4);
            this.sysLabel_Header.Movable = true;
            this.sysLabel_Header.Name = "sysLabel_Header";
            this.sysLabel_Header.TabIndex = 1;
            this.sysLabel_Header.Text = "Scan Report";
            // 
            // dataGridViewReport
            // 
            this.dataGridViewReport.AllowUserToAddRows = false;
            this.dataGridViewReport.AllowUserToDeleteRows = false;
            this.dataGridViewReport.AllowUserToResizeColumns = false;
            this.dataGridViewReport.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientActiveCaption;
            this.dataGridViewReport.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewReport.BackgroundColor = Color.White;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewReport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewReport.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewReport.Dock = DockStyle.Fill;
            this.dataGridViewReport.Margin = new Padding(0);
            this.dataGridViewReport.Name = "dataGridViewReport";
            this.dataGridViewReport.ReadOnly = true;
            this.dataGridViewReport.RowHeadersVisible = false;
            this.dataGridViewReport.RowTemplate.Height = 24;
            this.dataGridViewReport.TabIndex = 0;
            // 
            // panelDown
            // 
            this.panelDown.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.back3;
            this.panelDown.Controls.Add(this.buttonOK);
            this.panelDown.Dock = DockStyle.Fill;
            this.panelDown.Margin = new Padding(0);
            this.panelDown.Name = "panelDown";
            this.panelDown.Size = new Size(451, 43);
            this.panelDown.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonOK.FlatAppearance.BorderColor = Color.White;
            this.buttonOK.FlatStyle = FlatStyle.Flat;
            this.buttonOK.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.ForeColor = Color.MidnightBlue;
            this.buttonOK.Location = new Point(367, 7);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(77, 22);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // ScanReport
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(451, 426);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanReport";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Scan Report";
            this.VisibleChanged += new EventHandler(this.ScanReport_VisibleChanged);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.sysPanelTitle.ResumeLayout(false);
            this.sysPanelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).EndInit();
            this.panelDown.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
