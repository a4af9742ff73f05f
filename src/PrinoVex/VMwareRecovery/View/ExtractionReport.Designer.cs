namespace PrinoVex.VMwareRecovery.View
{
    partial class ExtractionReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractionReport));
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelUp = new System.Windows.Forms.Panel();
            this.dataGridViewSavedPaths = new System.Windows.Forms.DataGridView();
            this.dataGridViewFailedPaths = new System.Windows.Forms.DataGridView();
            this.dataGridViewReport = new System.Windows.Forms.DataGridView();
            this.panelDown = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSaveExport = new System.Windows.Forms.Button();
            this.sysPanelTitle = new GalneVan.Tools.SysPanel.SysPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.sysLabel_Header = new GalneVan.Tools.SysButton.SysLabel();
            this.tableLayoutPanelMain.SuspendLayout();
            this.panelUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSavedPaths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFailedPaths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).BeginInit();
            this.panelDown.SuspendLayout();
            this.sysPanelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.panelUp, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.panelDown, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.sysPanelTitle, 0, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(451, 426);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // panelUp
            // 
            this.panelUp.Controls.Add(this.dataGridViewSavedPaths);
            this.panelUp.Controls.Add(this.dataGridViewFailedPaths);
            this.panelUp.Controls.Add(this.dataGridViewReport);
            this.panelUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUp.Location = new System.Drawing.Point(0, 21);
            this.panelUp.Margin = new System.Windows.Forms.Padding(0);
            this.panelUp.Name = "panelUp";
            this.panelUp.Size = new System.Drawing.Size(451, 362);
            this.panelUp.TabIndex = 0;
            // 
            // dataGridViewSavedPaths
            // 
            this.dataGridViewSavedPaths.AllowUserToAddRows = false;
            this.dataGridViewSavedPaths.AllowUserToDeleteRows = false;
            this.dataGridViewSavedPaths.AllowUserToResizeColumns = false;
            this.dataGridViewSavedPaths.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridViewSavedPaths.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSavedPaths.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewSavedPaths.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSavedPaths.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewSavedPaths.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSavedPaths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSavedPaths.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewSavedPaths.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewSavedPaths.Name = "dataGridViewSavedPaths";
            this.dataGridViewSavedPaths.ReadOnly = true;
            this.dataGridViewSavedPaths.RowHeadersVisible = false;
            this.dataGridViewSavedPaths.RowTemplate.Height = 24;
            this.dataGridViewSavedPaths.Size = new System.Drawing.Size(451, 362);
            this.dataGridViewSavedPaths.TabIndex = 2;
            this.dataGridViewSavedPaths.Visible = false;
            // 
            // dataGridViewFailedPaths
            // 
            this.dataGridViewFailedPaths.AllowUserToAddRows = false;
            this.dataGridViewFailedPaths.AllowUserToDeleteRows = false;
            this.dataGridViewFailedPaths.AllowUserToResizeColumns = false;
            this.dataGridViewFailedPaths.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridViewFailedPaths.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewFailedPaths.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFailedPaths.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewFailedPaths.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewFailedPaths.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFailedPaths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFailedPaths.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewFailedPaths.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewFailedPaths.Name = "dataGridViewFailedPaths";
            this.dataGridViewFailedPaths.ReadOnly = true;
            this.dataGridViewFailedPaths.RowHeadersVisible = false;
            this.dataGridViewFailedPaths.RowTemplate.Height = 24;
            this.dataGridViewFailedPaths.Size = new System.Drawing.Size(451, 362);
            this.dataGridViewFailedPaths.TabIndex = 1;
            this.dataGridViewFailedPaths.Visible = false;
            // 
            // dataGridViewReport
            // 
            this.dataGridViewReport.AllowUserToAddRows = false;
            this.dataGridViewReport.AllowUserToDeleteRows = false;
            this.dataGridViewReport.AllowUserToResizeColumns = false;
            this.dataGridViewReport.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dataGridViewReport.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewReport.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewReport.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewReport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewReport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewReport.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewReport.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewReport.Name = "dataGridViewReport";
            this.dataGridViewReport.ReadOnly = true;
            this.dataGridViewReport.RowHeadersVisible = false;
            this.dataGridViewReport.RowTemplate.Height = 24;
            this.dataGridViewReport.Size = new System.Drawing.Size(451, 362);
            this.dataGridViewReport.TabIndex = 0;
            this.dataGridViewReport.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewReport_CellClick);
            // 
            // panelDown
            // 
            this.panelDown.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.back3;
            this.panelDown.Controls.Add(this.btnBack);
            this.panelDown.Controls.Add(this.buttonCancel);
            this.panelDown.Controls.Add(this.buttonSaveExport);
            this.panelDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDown.Location = new System.Drawing.Point(0, 383);
            this.panelDown.Margin = new System.Windows.Forms.Padding(0);
            this.panelDown.Name = "panelDown";
            this.panelDown.Size = new System.Drawing.Size(451, 43);
            this.panelDown.TabIndex = 1;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnBack.Location = new System.Drawing.Point(187, 7);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(77, 22);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.buttonCancel.Location = new System.Drawing.Point(367, 7);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(77, 22);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSaveExport
            // 
            this.buttonSaveExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveExport.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonSaveExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSaveExport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSaveExport.ForeColor = System.Drawing.Color.MidnightBlue;
            this.buttonSaveExport.Location = new System.Drawing.Point(278, 7);
            this.buttonSaveExport.Name = "buttonSaveExport";
            this.buttonSaveExport.Size = new System.Drawing.Size(77, 22);
            this.buttonSaveExport.TabIndex = 0;
            this.buttonSaveExport.Text = "Save";
            this.buttonSaveExport.UseVisualStyleBackColor = true;
            this.buttonSaveExport.Click += new System.EventHandler(this.buttonSaveExport_Click);
            // 
            // sysPanelTitle
            // 
            this.sysPanelTitle.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.TitleBack;
            this.sysPanelTitle.Controls.Add(this.pictureBox1);
            this.sysPanelTitle.Controls.Add(this.sysLabel_Header);
            this.sysPanelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanelTitle.DoubleBuffer = false;
            this.sysPanelTitle.IsCurledEdge = false;
            this.sysPanelTitle.Location = new System.Drawing.Point(0, 0);
            this.sysPanelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanelTitle.Movable = true;
            this.sysPanelTitle.Name = "sysPanelTitle";
            this.sysPanelTitle.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanelTitle.Size = new System.Drawing.Size(451, 21);
            this.sysPanelTitle.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 4);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 15);
            this.pictureBox1.TabIndex = 70;
            this.pictureBox1.TabStop = false;
            // 
            // sysLabel_Header
            // 
            this.sysLabel_Header.AutoSize = true;
            this.sysLabel_Header.BackColor = System.Drawing.Color.Transparent;
            this.sysLabel_Header.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Header.ForeColor = System.Drawing.Color.White;
            this.sysLabel_Header.Location = new System.Drawing.Point(21, 4);
            this.sysLabel_Header.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.sysLabel_Header.Movable = true;
            this.sysLabel_Header.Name = "sysLabel_Header";
            this.sysLabel_Header.Size = new System.Drawing.Size(117, 14);
            this.sysLabel_Header.TabIndex = 1;
            this.sysLabel_Header.Text = "Extraction Report";
            // 
            // ExtractionReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 426);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExtractionReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Extraction Report";
            this.Load += new System.EventHandler(this.ExportReport_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.panelUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSavedPaths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFailedPaths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReport)).EndInit();
            this.panelDown.ResumeLayout(false);
            this.sysPanelTitle.ResumeLayout(false);
            this.sysPanelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.Panel panelUp;
        private System.Windows.Forms.Panel panelDown;
        private System.Windows.Forms.DataGridView dataGridViewReport;
        private System.Windows.Forms.Button buttonSaveExport;
        private System.Windows.Forms.Button buttonCancel;
        private GalneVan.Tools.SysPanel.SysPanel sysPanelTitle;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Header;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridView dataGridViewFailedPaths;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.DataGridView dataGridViewSavedPaths;
    }
}
