namespace PrinoVex.VMwareRecovery.View
{
    partial class ExtractProgressView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractProgressView));
            this.toolTipFolder = new System.Windows.Forms.ToolTip(this.components);
            this.sysTableLayoutPanel_Main = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPanel_Title = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Title = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_Bottom = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysButton_Stop = new GalneVan.Tools.SysButton.SysButton();
            this.sysTableLayoutPanel_Body = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.sysPanel_ImageContainer = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Percent = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPictureBox = new GalneVan.Tools.SysPictureBox.SysPictureBox();
            this.sysPanel_Folder = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_FolderName = new GalneVan.Tools.SysButton.SysLabel();
            this.sysLabel_Folder = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_ItemCount = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_ItemCount = new GalneVan.Tools.SysButton.SysLabel();
            this.sysLabel_ItemCnt = new GalneVan.Tools.SysButton.SysLabel();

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
            // toolTipFolder
            // 
            this.toolTipFolder.BackColor = System.Drawing.SystemColors.Control;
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
            this.sysPanel_Title.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.TitleBack;
            this.sysPanel_Title.Controls.Add(this.sysLabel_Title);
            this.sysPanel_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Title.DoubleBuffer = false;
            this.sysPanel_Title.IsCurledEdge = false;
            this.sysPanel_Title.Location = new System.Drawing.Point(0, 0);
            this.sysPanel_Title.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Title.Movable = true;
            this.sysPanel_Title.Name = "sysPanel_Title";
            this.sysPanel_Title.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Title.Size = new System.Drawing.Size(500, 28);
            this.sysPanel_Title.TabIndex = 0;
            // 
            // sysLabel_Title
            // 
            this.sysLabel_Title.AutoSize = true;
            this.sysLabel_Title.BackColor = System.Drawing.Color.Transparent;
            this.sysLabel_Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Title.ForeColor = System.Drawing.Color.White;
            this.sysLabel_Title.Location = new System.Drawing.Point(10, 6);
            this.sysLabel_Title.Movable = true;
            this.sysLabel_Title.Name = "sysLabel_Title";
            this.sysLabel_Title.Size = new System.Drawing.Size(70, 14);
            this.sysLabel_Title.TabIndex = 0;
            this.sysLabel_Title.Text = "Extracting";
            // 
            // sysPanel_Bottom
            // 
            this.sysPanel_Bottom.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.back3;
            this.sysPanel_Bottom.Controls.Add(this.sysButton_Stop);
            this.sysPanel_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Bottom.DoubleBuffer = false;
            this.sysPanel_Bottom.IsCurledEdge = false;
            this.sysPanel_Bottom.Location = new System.Drawing.Point(0, 150);
            this.sysPanel_Bottom.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Bottom.Movable = false;
            this.sysPanel_Bottom.Name = "sysPanel_Bottom";
            this.sysPanel_Bottom.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Bottom.Size = new System.Drawing.Size(500, 39);
            this.sysPanel_Bottom.TabIndex = 1;
            // 
            // sysButton_Stop
            // 
            this.sysButton_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sysButton_Stop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysButton_Stop.Location = new System.Drawing.Point(413, 5);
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
            this.sysTableLayoutPanel_Body.SetRowSpan(this.sysPanel_ImageContainer, 2);
            this.sysPanel_ImageContainer.Size = new System.Drawing.Size(130, 122);
            this.sysPanel_ImageContainer.TabIndex = 0;
            // 
            // sysLabel_Percent
            // 
            this.sysLabel_Percent.AutoSize = true;
            this.sysLabel_Percent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Percent.Location = new System.Drawing.Point(49, 57);
            this.sysLabel_Percent.Movable = false;
            this.sysLabel_Percent.Name = "sysLabel_Percent";
            this.sysLabel_Percent.Size = new System.Drawing.Size(29, 14);
            this.sysLabel_Percent.TabIndex = 2;
            this.sysLabel_Percent.Text = "0%";
            // 
            // sysPictureBox
            // 
            this.sysPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.sysPictureBox.Image = global::PrinoVex.VMwareRecovery.Properties.Resources._350__1_;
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
            this.sysPanel_Folder.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Folder.Size = new System.Drawing.Size(370, 61);
            this.sysPanel_Folder.TabIndex = 1;
            // 
            // sysLabel_FolderName
            // 
            this.sysLabel_FolderName.AutoSize = true;
            this.sysLabel_FolderName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_FolderName.Location = new System.Drawing.Point(70, 32);
            this.sysLabel_FolderName.Movable = false;
            this.sysLabel_FolderName.Name = "sysLabel_FolderName";
            this.sysLabel_FolderName.Size = new System.Drawing.Size(0, 13);
            this.sysLabel_FolderName.TabIndex = 1;
            this.sysLabel_FolderName.MouseLeave += new System.EventHandler(this.sysLabel_FolderName_MouseLeave);
            // 
            // sysLabel_Folder
            // 
            this.sysLabel_Folder.AutoSize = true;
            this.sysLabel_Folder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Folder.Location = new System.Drawing.Point(3, 32);
            this.sysLabel_Folder.Movable = false;
            this.sysLabel_Folder.Name = "sysLabel_Folder";
            this.sysLabel_Folder.Size = new System.Drawing.Size(51, 13);
            this.sysLabel_Folder.TabIndex = 0;
            this.sysLabel_Folder.Text = "Folder : ";
            // 
            // sysPanel_ItemCount
            // 
            this.sysPanel_ItemCount.Controls.Add(this.sysLabel_ItemCount);
            this.sysPanel_ItemCount.Controls.Add(this.sysLabel_ItemCnt);
            this.sysPanel_ItemCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_ItemCount.DoubleBuffer = false;
            this.sysPanel_ItemCount.IsCurledEdge = false;
            this.sysPanel_ItemCount.Location = new System.Drawing.Point(130, 61);
            this.sysPanel_ItemCount.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_ItemCount.Movable = false;
            this.sysPanel_ItemCount.Name = "sysPanel_ItemCount";
            this.sysPanel_ItemCount.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_ItemCount.Size = new System.Drawing.Size(370, 61);
            this.sysPanel_ItemCount.TabIndex = 2;
            // 
            // sysLabel_ItemCount
            // 
            this.sysLabel_ItemCount.AutoSize = true;
            this.sysLabel_ItemCount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_ItemCount.Location = new System.Drawing.Point(105, 19);
            this.sysLabel_ItemCount.Movable = false;
            this.sysLabel_ItemCount.Name = "sysLabel_ItemCount";
            this.sysLabel_ItemCount.Size = new System.Drawing.Size(0, 13);
            this.sysLabel_ItemCount.TabIndex = 1;
            // 
            // sysLabel_ItemCnt
            // 
            this.sysLabel_ItemCnt.AutoSize = true;
            this.sysLabel_ItemCnt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_ItemCnt.Location = new System.Drawing.Point(3, 19);
            this.sysLabel_ItemCnt.Movable = false;
            this.sysLabel_ItemCnt.Name = "sysLabel_ItemCnt";
            this.sysLabel_ItemCnt.Size = new System.Drawing.Size(80, 13);
            this.sysLabel_ItemCnt.TabIndex = 0;
            this.sysLabel_ItemCnt.Text = "Item Count : ";
            // 
            // ExtractProgressView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 189);
            this.ControlBox = false;
            this.Controls.Add(this.sysTableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExtractProgressView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Extracting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExtractProgressView_FormClosing);

            this.sysTableLayoutPanel_Main.ResumeLayout(false);
            this.sysPanel_Title.ResumeLayout(false);
            this.sysPanel_Title.PerformLayout();
            this.sysPanel_Bottom.ResumeLayout(false);
            this.sysTableLayoutPanel_Body.ResumeLayout(false);
            this.sysPanel_ImageContainer.ResumeLayout(false);
            this.sysPanel_ImageContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sysPictureBox)).EndInit();
            this.sysPanel_Folder.ResumeLayout(false);
            this.sysPanel_Folder.PerformLayout();
            this.sysPanel_ItemCount.ResumeLayout(false);
            this.sysPanel_ItemCount.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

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
        private GalneVan.Tools.SysButton.SysLabel sysLabel_ItemCnt;
        private GalneVan.Tools.SysButton.SysButton sysButton_Stop;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_FolderName;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_ItemCount;
        private System.Windows.Forms.ToolTip toolTipFolder;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Percent;


        internal string sysLabel_TitleText
        {
            set { sysLabel_Title.Text = value; }
        }

        internal string sysLabel_FolderText
        {
            set { sysLabel_Folder.Text = value; }
        }

        internal string sysLabel_ItemCntText
        {
            set { sysLabel_ItemCnt.Text = value; }
        }

        internal string sysButton_StopText
        {
            set { sysButton_Stop.Text = value; }
        }

        internal string sysLabel_FolderNameText
        {
            set { sysLabel_FolderName.Text = value; }
        }

        internal string sysLabel_ItemCountText
        {
            set { sysLabel_ItemCount.Text = value; }
        }
    }
}
