namespace PrinoVex.VMwareRecovery.View
{
    partial class ScanProgressView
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanProgressView));
            this.toolTipFolder = new System.Windows.Forms.ToolTip(this.components);
            this.sysTableLayoutPanel_Main = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPanel_Title = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Header = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_Body = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysTableLayoutPanel_Body = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPanel_ImageContainer = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Percent = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPictureBox = new GalneVan.Tools.SysPictureBox.SysPictureBox();
            this.sysTableLayoutPanel_FileInfo = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPanel_FileLabelContainer = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_VMName = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_FileSizeLabelContainer = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_GuestOS = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_CreatedOnPanelContainer = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLbl_VMFolder = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_FileName = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLbl_VMNameValue = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_Size = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLbl_GustOSValue = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_Created = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLbl_VMFolderValue = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_Bottom = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysButton_Stop = new GalneVan.Tools.SysButton.SysButton();
            this.sysTableLayoutPanel_Main.SuspendLayout();
            this.sysPanel_Title.SuspendLayout();
            this.sysPanel_Body.SuspendLayout();
            this.sysTableLayoutPanel_Body.SuspendLayout();
            this.sysPanel_ImageContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysPictureBox)).BeginInit();
            this.sysTableLayoutPanel_FileInfo.SuspendLayout();
            this.sysPanel_FileLabelContainer.SuspendLayout();
            this.sysPanel_FileSizeLabelContainer.SuspendLayout();
            this.sysPanel_CreatedOnPanelContainer.SuspendLayout();
            this.sysPanel_FileName.SuspendLayout();
            this.sysPanel_Size.SuspendLayout();
            this.sysPanel_Created.SuspendLayout();
            this.sysPanel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTipFolder
            // 
            this.toolTipFolder.BackColor = System.Drawing.SystemColors.Control;
            this.toolTipFolder.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // sysTableLayoutPanel_Main
            // 
            this.sysTableLayoutPanel_Main.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.sysTableLayoutPanel_Main.ColumnCount = 1;
            this.sysTableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Title, 0, 0);
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Body, 0, 1);
            this.sysTableLayoutPanel_Main.Controls.Add(this.sysPanel_Bottom, 0, 2);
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
            this.sysPanel_Title.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.TitleBack;
            this.sysPanel_Title.Controls.Add(this.sysLabel_Header);
            this.sysPanel_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Title.DoubleBuffer = false;
            this.sysPanel_Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysPanel_Title.IsCurledEdge = false;
            this.sysPanel_Title.Location = new System.Drawing.Point(1, 1);
            this.sysPanel_Title.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Title.Movable = true;
            this.sysPanel_Title.Name = "sysPanel_Title";
            this.sysPanel_Title.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Title.Size = new System.Drawing.Size(498, 27);
            this.sysPanel_Title.TabIndex = 0;
            // 
            // sysLabel_Header
            // 
            this.sysLabel_Header.AutoSize = true;
            this.sysLabel_Header.BackColor = System.Drawing.Color.Transparent;
            this.sysLabel_Header.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Header.ForeColor = System.Drawing.Color.White;
            this.sysLabel_Header.Location = new System.Drawing.Point(6, 6);
            this.sysLabel_Header.Movable = true;
            this.sysLabel_Header.Name = "sysLabel_Header";
            this.sysLabel_Header.Size = new System.Drawing.Size(57, 15);
            this.sysLabel_Header.TabIndex = 0;
            this.sysLabel_Header.Text = "Scanning";
            // 
            // sysPanel_Body
            // 
            this.sysPanel_Body.Controls.Add(this.sysTableLayoutPanel_Body);
            this.sysPanel_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Body.DoubleBuffer = false;
            this.sysPanel_Body.IsCurledEdge = false;
            this.sysPanel_Body.Location = new System.Drawing.Point(1, 29);
            this.sysPanel_Body.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Body.Movable = false;
            this.sysPanel_Body.Name = "sysPanel_Body";
            this.sysPanel_Body.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Body.Size = new System.Drawing.Size(498, 120);
            this.sysPanel_Body.TabIndex = 1;
            // 
            // sysTableLayoutPanel_Body
            // 
            this.sysTableLayoutPanel_Body.ColumnCount = 2;
            this.sysTableLayoutPanel_Body.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.27617F));
            this.sysTableLayoutPanel_Body.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75.72383F));
            this.sysTableLayoutPanel_Body.Controls.Add(this.sysPanel_ImageContainer, 0, 0);
            this.sysTableLayoutPanel_Body.Controls.Add(this.sysTableLayoutPanel_FileInfo, 1, 0);
            this.sysTableLayoutPanel_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTableLayoutPanel_Body.Location = new System.Drawing.Point(0, 0);
            this.sysTableLayoutPanel_Body.Margin = new System.Windows.Forms.Padding(0);
            this.sysTableLayoutPanel_Body.Name = "sysTableLayoutPanel_Body";
            this.sysTableLayoutPanel_Body.RowCount = 1;
            this.sysTableLayoutPanel_Body.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTableLayoutPanel_Body.Size = new System.Drawing.Size(498, 120);
            this.sysTableLayoutPanel_Body.TabIndex = 2;
            // 
            // sysPanel_ImageContainer
            // 
            this.sysPanel_ImageContainer.Controls.Add(this.sysLabel_Percent);
            this.sysPanel_ImageContainer.Controls.Add(this.sysPictureBox);
            this.sysPanel_ImageContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_ImageContainer.DoubleBuffer = false;
            this.sysPanel_ImageContainer.IsCurledEdge = false;
            this.sysPanel_ImageContainer.Location = new System.Drawing.Point(0, 0);
            this.sysPanel_ImageContainer.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_ImageContainer.Movable = false;
            this.sysPanel_ImageContainer.Name = "sysPanel_ImageContainer";
            this.sysPanel_ImageContainer.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_ImageContainer.Size = new System.Drawing.Size(120, 120);
            this.sysPanel_ImageContainer.TabIndex = 0;
            // 
            // sysLabel_Percent
            // 
            this.sysLabel_Percent.AutoSize = true;
            this.sysLabel_Percent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Percent.Location = new System.Drawing.Point(39, 56);
            this.sysLabel_Percent.Movable = false;
            this.sysLabel_Percent.Name = "sysLabel_Percent";
            this.sysLabel_Percent.Size = new System.Drawing.Size(29, 14);
            this.sysLabel_Percent.TabIndex = 1;
            this.sysLabel_Percent.Text = "0%";
            // 
            // sysPictureBox
            // 
            this.sysPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.sysPictureBox.Image = global::PrinoVex.VMwareRecovery.Properties.Resources._350__1_;
            this.sysPictureBox.Location = new System.Drawing.Point(6, 14);
            this.sysPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.sysPictureBox.Name = "sysPictureBox";
            this.sysPictureBox.ParentPanel = null;
            this.sysPictureBox.Size = new System.Drawing.Size(102, 102);
            this.sysPictureBox.TabIndex = 0;
            this.sysPictureBox.TabStop = false;
            // 
            // sysTableLayoutPanel_FileInfo
            // 
            this.sysTableLayoutPanel_FileInfo.ColumnCount = 2;
            this.sysTableLayoutPanel_FileInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.21994F));
            this.sysTableLayoutPanel_FileInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 74.78006F));
            this.sysTableLayoutPanel_FileInfo.Controls.Add(this.sysPanel_FileLabelContainer, 0, 0);
            this.sysTableLayoutPanel_FileInfo.Controls.Add(this.sysPanel_FileSizeLabelContainer, 0, 1);
            this.sysTableLayoutPanel_FileInfo.Controls.Add(this.sysPanel_CreatedOnPanelContainer, 0, 2);
            this.sysTableLayoutPanel_FileInfo.Controls.Add(this.sysPanel_FileName, 1, 0);
            this.sysTableLayoutPanel_FileInfo.Controls.Add(this.sysPanel_Size, 1, 1);
            this.sysTableLayoutPanel_FileInfo.Controls.Add(this.sysPanel_Created, 1, 2);
            this.sysTableLayoutPanel_FileInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTableLayoutPanel_FileInfo.Location = new System.Drawing.Point(120, 0);
            this.sysTableLayoutPanel_FileInfo.Margin = new System.Windows.Forms.Padding(0);
            this.sysTableLayoutPanel_FileInfo.Name = "sysTableLayoutPanel_FileInfo";
            this.sysTableLayoutPanel_FileInfo.RowCount = 3;
            this.sysTableLayoutPanel_FileInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.sysTableLayoutPanel_FileInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.sysTableLayoutPanel_FileInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.sysTableLayoutPanel_FileInfo.Size = new System.Drawing.Size(378, 120);
            this.sysTableLayoutPanel_FileInfo.TabIndex = 1;
            // 
            // sysPanel_FileLabelContainer
            // 
            this.sysPanel_FileLabelContainer.Controls.Add(this.sysLabel_VMName);
            this.sysPanel_FileLabelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_FileLabelContainer.DoubleBuffer = false;
            this.sysPanel_FileLabelContainer.IsCurledEdge = false;
            this.sysPanel_FileLabelContainer.Location = new System.Drawing.Point(0, 0);
            this.sysPanel_FileLabelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_FileLabelContainer.Movable = false;
            this.sysPanel_FileLabelContainer.Name = "sysPanel_FileLabelContainer";
            this.sysPanel_FileLabelContainer.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_FileLabelContainer.Size = new System.Drawing.Size(95, 40);
            this.sysPanel_FileLabelContainer.TabIndex = 0;
            // 
            // sysLabel_VMName
            // 
            this.sysLabel_VMName.AutoSize = true;
            this.sysLabel_VMName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_VMName.Location = new System.Drawing.Point(8, 14);
            this.sysLabel_VMName.Movable = false;
            this.sysLabel_VMName.Name = "sysLabel_VMName";
            this.sysLabel_VMName.Size = new System.Drawing.Size(79, 14);
            this.sysLabel_VMName.TabIndex = 2;
            this.sysLabel_VMName.Text = "VM Name  : ";
            // 
            // sysPanel_FileSizeLabelContainer
            // 
            this.sysPanel_FileSizeLabelContainer.Controls.Add(this.sysLabel_GuestOS);
            this.sysPanel_FileSizeLabelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_FileSizeLabelContainer.DoubleBuffer = false;
            this.sysPanel_FileSizeLabelContainer.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysPanel_FileSizeLabelContainer.IsCurledEdge = false;
            this.sysPanel_FileSizeLabelContainer.Location = new System.Drawing.Point(0, 40);
            this.sysPanel_FileSizeLabelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_FileSizeLabelContainer.Movable = false;
            this.sysPanel_FileSizeLabelContainer.Name = "sysPanel_FileSizeLabelContainer";
            this.sysPanel_FileSizeLabelContainer.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_FileSizeLabelContainer.Size = new System.Drawing.Size(95, 40);
            this.sysPanel_FileSizeLabelContainer.TabIndex = 1;
            // 
            // sysLabel_GuestOS
            // 
            this.sysLabel_GuestOS.AutoSize = true;
            this.sysLabel_GuestOS.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_GuestOS.Location = new System.Drawing.Point(8, 13);
            this.sysLabel_GuestOS.Movable = false;
            this.sysLabel_GuestOS.Name = "sysLabel_GuestOS";
            this.sysLabel_GuestOS.Size = new System.Drawing.Size(79, 14);
            this.sysLabel_GuestOS.TabIndex = 3;
            this.sysLabel_GuestOS.Text = "Guest OS  : ";
            // 
            // sysPanel_CreatedOnPanelContainer
            // 
            this.sysPanel_CreatedOnPanelContainer.Controls.Add(this.sysLbl_VMFolder);
            this.sysPanel_CreatedOnPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_CreatedOnPanelContainer.DoubleBuffer = false;
            this.sysPanel_CreatedOnPanelContainer.IsCurledEdge = false;
            this.sysPanel_CreatedOnPanelContainer.Location = new System.Drawing.Point(0, 80);
            this.sysPanel_CreatedOnPanelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_CreatedOnPanelContainer.Movable = false;
            this.sysPanel_CreatedOnPanelContainer.Name = "sysPanel_CreatedOnPanelContainer";
            this.sysPanel_CreatedOnPanelContainer.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_CreatedOnPanelContainer.Size = new System.Drawing.Size(95, 40);
            this.sysPanel_CreatedOnPanelContainer.TabIndex = 2;
            // 
            // sysLbl_VMFolder
            // 
            this.sysLbl_VMFolder.AutoSize = true;
            this.sysLbl_VMFolder.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLbl_VMFolder.Location = new System.Drawing.Point(8, 15);
            this.sysLbl_VMFolder.Movable = false;
            this.sysLbl_VMFolder.Name = "sysLbl_VMFolder";
            this.sysLbl_VMFolder.Size = new System.Drawing.Size(79, 14);
            this.sysLbl_VMFolder.TabIndex = 4;
            this.sysLbl_VMFolder.Text = "VM Folder : ";
            // 
            // sysPanel_FileName
            // 
            this.sysPanel_FileName.Controls.Add(this.sysLbl_VMNameValue);
            this.sysPanel_FileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_FileName.DoubleBuffer = false;
            this.sysPanel_FileName.IsCurledEdge = false;
            this.sysPanel_FileName.Location = new System.Drawing.Point(95, 0);
            this.sysPanel_FileName.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_FileName.Movable = false;
            this.sysPanel_FileName.Name = "sysPanel_FileName";
            this.sysPanel_FileName.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_FileName.Size = new System.Drawing.Size(283, 40);
            this.sysPanel_FileName.TabIndex = 3;
            // 
            // sysLbl_VMNameValue
            // 
            this.sysLbl_VMNameValue.AutoSize = true;
            this.sysLbl_VMNameValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLbl_VMNameValue.Location = new System.Drawing.Point(3, 14);
            this.sysLbl_VMNameValue.Movable = false;
            this.sysLbl_VMNameValue.Name = "sysLbl_VMNameValue";
            this.sysLbl_VMNameValue.Size = new System.Drawing.Size(0, 13);
            this.sysLbl_VMNameValue.TabIndex = 0;
            // 
            // sysPanel_Size
            // 
            this.sysPanel_Size.Controls.Add(this.sysLbl_GustOSValue);
            this.sysPanel_Size.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Size.DoubleBuffer = false;
            this.sysPanel_Size.IsCurledEdge = false;
            this.sysPanel_Size.Location = new System.Drawing.Point(95, 40);
            this.sysPanel_Size.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Size.Movable = false;
            this.sysPanel_Size.Name = "sysPanel_Size";
            this.sysPanel_Size.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Size.Size = new System.Drawing.Size(283, 40);
            this.sysPanel_Size.TabIndex = 4;
            // 
            // sysLbl_GustOSValue
            // 
            this.sysLbl_GustOSValue.AutoSize = true;
            this.sysLbl_GustOSValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLbl_GustOSValue.Location = new System.Drawing.Point(3, 13);
            this.sysLbl_GustOSValue.Movable = false;
            this.sysLbl_GustOSValue.Name = "sysLbl_GustOSValue";
            this.sysLbl_GustOSValue.Size = new System.Drawing.Size(0, 13);
            this.sysLbl_GustOSValue.TabIndex = 0;
            // 
            // sysPanel_Created
            // 
            this.sysPanel_Created.Controls.Add(this.sysLbl_VMFolderValue);
            this.sysPanel_Created.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Created.DoubleBuffer = false;
            this.sysPanel_Created.IsCurledEdge = false;
            this.sysPanel_Created.Location = new System.Drawing.Point(95, 80);
            this.sysPanel_Created.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Created.Movable = false;
            this.sysPanel_Created.Name = "sysPanel_Created";
            this.sysPanel_Created.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Created.Size = new System.Drawing.Size(283, 40);
            this.sysPanel_Created.TabIndex = 5;
            // 
            // sysLbl_VMFolderValue
            // 
            this.sysLbl_VMFolderValue.AutoSize = true;
            this.sysLbl_VMFolderValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLbl_VMFolderValue.Location = new System.Drawing.Point(3, 15);
            this.sysLbl_VMFolderValue.Movable = false;
            this.sysLbl_VMFolderValue.Name = "sysLbl_VMFolderValue";
            this.sysLbl_VMFolderValue.Size = new System.Drawing.Size(0, 13);
            this.sysLbl_VMFolderValue.TabIndex = 0;
            // 
            // sysPanel_Bottom
            // 
            this.sysPanel_Bottom.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.back3;
            this.sysPanel_Bottom.Controls.Add(this.sysButton_Stop);
            this.sysPanel_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Bottom.DoubleBuffer = false;
            this.sysPanel_Bottom.IsCurledEdge = false;
            this.sysPanel_Bottom.Location = new System.Drawing.Point(1, 150);
            this.sysPanel_Bottom.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Bottom.Movable = false;
            this.sysPanel_Bottom.Name = "sysPanel_Bottom";
            this.sysPanel_Bottom.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Bottom.Size = new System.Drawing.Size(498, 38);
            this.sysPanel_Bottom.TabIndex = 2;
            // 
            // sysButton_Stop
            // 
            this.sysButton_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sysButton_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysButton_Stop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysButton_Stop.ForeColor = System.Drawing.Color.MidnightBlue;
            this.sysButton_Stop.Location = new System.Drawing.Point(412, 5);
            this.sysButton_Stop.Name = "sysButton_Stop";
            this.sysButton_Stop.Size = new System.Drawing.Size(75, 27);
            this.sysButton_Stop.TabIndex = 0;
            this.sysButton_Stop.Text = "Stop";
            this.sysButton_Stop.UseVisualStyleBackColor = true;
            this.sysButton_Stop.Click += new System.EventHandler(this.sysButton_Stop_Click);
            // 
            // ScanProgressView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 189);
            this.ControlBox = false;
            this.Controls.Add(this.sysTableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ScanProgressView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scanning";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScanProgressView_FormClosing);
            this.sysTableLayoutPanel_Main.ResumeLayout(false);
            this.sysPanel_Title.ResumeLayout(false);
            this.sysPanel_Title.PerformLayout();
            this.sysPanel_Body.ResumeLayout(false);
            this.sysTableLayoutPanel_Body.ResumeLayout(false);
            this.sysPanel_ImageContainer.ResumeLayout(false);
            this.sysPanel_ImageContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysPictureBox)).EndInit();
            this.sysTableLayoutPanel_FileInfo.ResumeLayout(false);
            this.sysPanel_FileLabelContainer.ResumeLayout(false);
            this.sysPanel_FileLabelContainer.PerformLayout();
            this.sysPanel_FileSizeLabelContainer.ResumeLayout(false);
            this.sysPanel_FileSizeLabelContainer.PerformLayout();
            this.sysPanel_CreatedOnPanelContainer.ResumeLayout(false);
            this.sysPanel_CreatedOnPanelContainer.PerformLayout();
            this.sysPanel_FileName.ResumeLayout(false);
            this.sysPanel_FileName.PerformLayout();
            this.sysPanel_Size.ResumeLayout(false);
            this.sysPanel_Size.PerformLayout();
            this.sysPanel_Created.ResumeLayout(false);
            this.sysPanel_Created.PerformLayout();
            this.sysPanel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Main;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Title;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Header;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Body;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_VMName;
        private GalneVan.Tools.SysPictureBox.SysPictureBox sysPictureBox;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Bottom;
        private GalneVan.Tools.SysButton.SysButton sysButton_Stop;
        private GalneVan.Tools.SysButton.SysLabel sysLbl_VMFolder;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_GuestOS;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Percent;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Body;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_ImageContainer;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_FileInfo;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_FileLabelContainer;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_FileSizeLabelContainer;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_CreatedOnPanelContainer;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_FileName;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Size;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Created;
        private GalneVan.Tools.SysButton.SysLabel sysLbl_VMNameValue;
        private GalneVan.Tools.SysButton.SysLabel sysLbl_GustOSValue;
        private GalneVan.Tools.SysButton.SysLabel sysLbl_VMFolderValue;
        private System.Windows.Forms.ToolTip toolTipFolder;
    }
}
