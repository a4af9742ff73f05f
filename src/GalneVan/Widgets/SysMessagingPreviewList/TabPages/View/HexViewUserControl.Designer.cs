namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    partial class HexView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_sysHexViewer = new SysHexEditor.SysHexViewer();
            this.SuspendLayout();
            // 
            // m_sysHexViewer
            // 
            this.m_sysHexViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sysHexViewer.Location = new System.Drawing.Point(0, 0);
            this.m_sysHexViewer.Margin = new System.Windows.Forms.Padding(0);
            this.m_sysHexViewer.Name = "m_sysHexViewer";
            this.m_sysHexViewer.Size = new System.Drawing.Size(150, 150);
            this.m_sysHexViewer.TabIndex = 0;
            // 
            // HexView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.m_sysHexViewer);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HexView";
            this.ResumeLayout(false);
        }

        #endregion

        private SysHexEditor.SysHexViewer m_sysHexViewer;
    }
}
