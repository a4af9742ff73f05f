/*
 * Binds the caller's table to a grid, lets only the tick column be edited, and on Scan turns the
 * ticked rows into a queue of folder paths. A caller subscribes to eScanClicked before showing the
 * dialog; Scan raises it synchronously, then sets DialogResult.OK and closes, while the Cancel
 * button, also the form's CancelButton for Esc, sets DialogResult.Cancel. The table needs a tick
 * column named with a single space and a string column named VM Folder, both looked up by name.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools;

namespace PrinoVex.VMwareRecovery
{
    /// <summary>
    /// The virtual machines a drive search found, one row per VM folder with a tick, its name,
    /// guest OS and folder. Scan hands on the ticked folders through eScanClicked; any other way of
    /// closing leaves CancelClicked set.
    /// </summary>
    internal class VMList : Form
    {
        #region Fields

        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Main;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Title;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Title;
        private System.Windows.Forms.DataGridView dataGridViewVMs;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Bottom;
        private GalneVan.Tools.SysButton.SysButton sysButton_Scan;
        private GalneVan.Tools.SysButton.SysButton sysButton_Cancel;

        internal static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");
        /// <summary>
        /// Starts true, so only a completed Scan reports anything but a cancel.
        /// </summary>
        private bool m_bCancelClicked = true;

        #endregion

        #region Events

        internal delegate void ScanClickedEventHandler(Queue p_VMFolderPathQueue);
        internal event ScanClickedEventHandler eScanClicked;

        /// <summary>
        /// True unless the dialog was closed by Scan.
        /// </summary>
        internal bool CancelClicked
        {
            get { return m_bCancelClicked; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The grid shows the table itself, so ticks go straight into its " " column.
        /// </summary>
        internal VMList(DataTable p_dtTblVMList)
        {
            InitializeComponent();
            // Columns are generated from the table, so the grid's column names are the table's
            // column names that Load and Scan look up.
            dataGridViewVMs.DataSource = p_dtTblVMList;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// The columns exist once the grid is bound: only the tick column can be edited.
        /// </summary>
        private void VMList_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewColumn col in dataGridViewVMs.Columns)
                {
                    col.ReadOnly = (" " != col.Name);
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                // The tick column drops Fill for a fixed 25 pixels; if the table lacks that
                // column, the indexer returns null and the resulting exception is logged.
                dataGridViewVMs.Columns[" "].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dataGridViewVMs.Columns[" "].Width = 25;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("VMList", "VMList_Load", ex);
            }
        }

        /// <summary>
        /// Queues the ticked folders in the order of the list. With none ticked the user is asked
        /// to tick one and the dialog stays open.
        /// </summary>
        private void sysButton_Scan_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a tick still being edited in the current cell, so the row read below
                // holds it.
                dataGridViewVMs.EndEdit();
                Queue objVMFolderPathQueue = new Queue();
                foreach (DataRow row in ((DataTable)dataGridViewVMs.DataSource).Rows)
                {
                    // Only a boxed true counts; a DBNull or false cell is treated as unticked.
                    if (true.Equals(row[" "]))
                    {
                        // A DBNull folder fails this cast; the exception is logged below and no
                        // event is raised.
                        objVMFolderPathQueue.Enqueue((string)row["VM Folder"]);
                    }
                }
                if (objVMFolderPathQueue.Count == 0)
                {
                    SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Please select atleast one item.", Choice.OK, IconType.INFORMATION);
                    return;
                }
                // With no subscriber the queue is dropped, but the dialog still closes with OK.
                if (eScanClicked != null)
                {
                    eScanClicked(objVMFolderPathQueue);
                }
                m_bCancelClicked = false;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("VMList", "sysButton_Scan_Click", ex);
            }
        }

        private void sysButton_Cancel_Click(object sender, EventArgs e)
        {
            m_bCancelClicked = true;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region UI Files

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.sysTableLayoutPanel_Main = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPanel_Title = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Title = new GalneVan.Tools.SysButton.SysLabel();
            this.dataGridViewVMs = new System.Windows.Forms.DataGridView();
            this.sysPanel_Bottom = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysButton_Scan = new GalneVan.Tools.SysButton.SysButton();
            this.sysButton_Cancel = new GalneVan.Tools.SysButton.SysButton();
            this.sysTableLayoutPanel_Main.SuspendLayout();
            this.sysPanel_Title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVMs)).BeginInit();
            this.sysPanel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // sysTableLayoutPanel_Main
            // 
            this.sysTableLayoutPanel_Main.ColumnCount = 1;
            this.sysTableLayoutPanel_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Title, 0, 0);
            this.sysTableLayoutPanel_Main.Controls.Add(this.dataGridViewVMs, 0, 1);
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Bottom, 0, 2);
            this.sysTableLayoutPanel_Main.Dock = DockStyle.Fill;
            this.sysTableLayoutPanel_Main.Location = new Point(0, 0);
            this.sysTableLayoutPanel_Main.Margin = new Padding(0);
            this.sysTableLayoutPanel_Main.Name = "sysTableLayoutPanel_Main";
            this.sysTableLayoutPanel_Main.RowCount = 3;
            this.sysTableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.sysTableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.sysTableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 39F));
            this.sysTableLayoutPanel_Main.Size = new Size(600, 320);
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
            this.sysLabel_Title.Text = "Virtual Machines Found";
            // 
            // dataGridViewVMs
            // 
            this.dataGridViewVMs.AllowUserToAddRows = false;
            this.dataGridViewVMs.AllowUserToDeleteRows = false;
            this.dataGridViewVMs.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientActiveCaption;
            this.dataGridViewVMs.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewVMs.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewVMs.BackgroundColor = Color.White;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewVMs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewVMs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewVMs.Dock = DockStyle.Fill;
            this.dataGridViewVMs.Margin = new Padding(0);
            this.dataGridViewVMs.Name = "dataGridViewVMs";
            this.dataGridViewVMs.RowHeadersVisible = false;
            this.dataGridViewVMs.TabIndex = 1;
            // 
            // sysPanel_Bottom
            // 
            this.sysPanel_Bottom.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.back3;
            this.sysPanel_Bottom.Controls.Add(this.sysButton_Scan);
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
            // sysButton_Scan
            // 
            this.sysButton_Scan.FlatStyle = FlatStyle.Flat;
            this.sysButton_Scan.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sysButton_Scan.Location = new Point(430, 6);
            this.sysButton_Scan.Name = "sysButton_Scan";
            this.sysButton_Scan.Size = new Size(75, 27);
            this.sysButton_Scan.TabIndex = 0;
            this.sysButton_Scan.Text = "Scan";
            this.sysButton_Scan.UseVisualStyleBackColor = true;
            this.sysButton_Scan.Click += new EventHandler(this.sysButton_Scan_Click);
            // 
            // sysButton_Cancel
            // 
            this.sysButton_Cancel.FlatStyle = FlatStyle.Flat;
            this.sysButton_Cancel.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sysButton_Cancel.Location = new Point(513, 6);
            this.sysButton_Cancel.Name = "sysButton_Cancel";
            this.sysButton_Cancel.Size = new Size(75, 27);
            this.sysButton_Cancel.TabIndex = 1;
            this.sysButton_Cancel.Text = "Cancel";
            this.sysButton_Cancel.UseVisualStyleBackColor = true;
            this.sysButton_Cancel.Click += new EventHandler(this.sysButton_Cancel_Click);
            // 
            // VMList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.sysButton_Cancel;
            this.ClientSize = new Size(600, 320);
            this.ControlBox = false;
            this.Controls.Add(this.sysTableLayoutPanel_Main);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "VMList";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Virtual Machines Found";
            this.Load += new EventHandler(this.VMList_Load);
            this.sysTableLayoutPanel_Main.ResumeLayout(false);
            this.sysPanel_Title.ResumeLayout(false);
            this.sysPanel_Title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVMs)).EndInit();
            this.sysPanel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
