/*
 * Shows a borderless, centred start-up window that puts the configured version under the product
 * name and closes itself two seconds after loading. Splash_Load starts timerClose, and the Tick
 * handler, wired together with the Load handler in InitializeComponent, stops it and closes the
 * form; an exception while reading the version is logged and the timer start after it is skipped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoVex.VMwareRecovery.View
{
    /// <summary>
    /// Start-up screen. Program.Main runs it in its own message loop, so it closes itself when its
    /// timer ticks and the main window opens after it.
    /// </summary>
    internal class Splash : Form
    {
        #region Fields

        private IContainer components;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Title;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Title;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Product;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Version;
        private System.Windows.Forms.Timer timerClose;

        /// <summary>
        /// One logger shared by every Splash; Load errors go to it under the class and method
        /// names.
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");

        #endregion

        #region Constructor

        internal Splash()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void Splash_Load(object sender, EventArgs e)
        {
            try
            {
                sysLabel_Version.Text = "Version " + PrinoVex.UIFramework.Settings.GetSettingValue("Version");
                timerClose.Start();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Splash", "Splash_Load", ex);
            }
        }

        /// <summary>
        /// Closing ends the splash's message loop, and Program.Main goes on to the main window.
        /// </summary>
        private void timerClose_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps a further tick from calling Close again on a form that is
            // already closing.
            timerClose.Stop();
            Close();
        }

        #endregion

        #region UI Files

        /// <summary>
        /// components owns timerClose, so disposing it releases the timer; the labels and panel are
        /// child controls and go with base.Dispose.
        /// </summary>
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
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.sysPanel_Title = new GalneVan.Tools.SysPanel.SysPanel();
            this.sysLabel_Title = new GalneVan.Tools.SysButton.SysLabel();
            this.sysLabel_Product = new GalneVan.Tools.SysButton.SysLabel();
            this.sysLabel_Version = new GalneVan.Tools.SysButton.SysLabel();
            this.sysPanel_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerClose
            // 
            this.timerClose.Interval = 2000;
            this.timerClose.Tick += new EventHandler(this.timerClose_Tick);
            // 
            // sysPanel_Title
            // 
            this.sysPanel_Title.BackgroundImage = global::PrinoVex.VMwareRecovery.Properties.Resources.TitleBack;
            this.sysPanel_Title.Controls.Add(this.sysLabel_Title);
            this.sysPanel_Title.Dock = DockStyle.Top;
            this.sysPanel_Title.DoubleBuffer = false;
            this.sysPanel_Title.IsCurledEdge = false;
            this.sysPanel_Title.Location = new Point(0, 0);
            this.sysPanel_Title.Margin = new Padding(0);
            this.sysPanel_Title.Movable = true;
            this.sysPanel_Title.Name = "sysPanel_Title";
            this.sysPanel_Title.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Title.Size = new Size(420, 28);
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
            this.sysLabel_Title.Size = new Size(160, 14);
            this.sysLabel_Title.TabIndex = 0;
            this.sysLabel_Title.Text = "PrinoVex VMware Recovery";
            // 
            // sysLabel_Product
            // 
            this.sysLabel_Product.AutoSize = true;
            this.sysLabel_Product.Font = new Font("Tahoma", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Product.ForeColor = Color.MidnightBlue;
            this.sysLabel_Product.Location = new Point(60, 80);
            this.sysLabel_Product.Movable = false;
            this.sysLabel_Product.Name = "sysLabel_Product";
            this.sysLabel_Product.Size = new Size(300, 25);
            this.sysLabel_Product.TabIndex = 1;
            this.sysLabel_Product.Text = "PrinoVex VMware Recovery";
            // 
            // sysLabel_Version
            // 
            this.sysLabel_Version.AutoSize = true;
            this.sysLabel_Version.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.sysLabel_Version.ForeColor = Color.MidnightBlue;
            this.sysLabel_Version.Location = new Point(62, 120);
            this.sysLabel_Version.Movable = false;
            this.sysLabel_Version.Name = "sysLabel_Version";
            this.sysLabel_Version.Size = new Size(60, 14);
            this.sysLabel_Version.TabIndex = 2;
            // 
            // Splash
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ClientSize = new Size(420, 200);
            this.ControlBox = false;
            this.Controls.Add(this.sysLabel_Version);
            this.Controls.Add(this.sysLabel_Product);
            this.Controls.Add(this.sysPanel_Title);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PrinoVex VMware Recovery";
            this.Load += new EventHandler(this.Splash_Load);
            this.sysPanel_Title.ResumeLayout(false);
            this.sysPanel_Title.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
