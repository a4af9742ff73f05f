/*
 * A fixed-size tool window that hosts a DetailContactView filling its one panel. The form holds no
 * contact state of its own. It passes a contact and its highlight tokens to that view, and it
 * forwards language changes to the same view. Exceptions raised while filling the view are logged
 * instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SysPreviewControls.UserControls.Contacts;

namespace GalneVan.Widgets.SysMessagingPreviewList.Contacts
{
    class DetailContactControl : Form
    {
        #region[Variable declaration]
        private DetailContactView m_objDetailView;
        /// <summary>
        /// Passed as the class name in error log entries, so log lines from this form carry this
        /// text.
        /// </summary>
        private String CLASS_NAME = "DetailContactView";
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalneVan.Widgets.SysMessagingPreviewList.Contacts.DetailContactControl));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(750, 367);
            this.pnlMain.TabIndex = 0;
            // 
            // DetailContactView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(750, 367);
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailContactView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Detail Contact Information";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlMain;

        #region[Constructor]
        public DetailContactControl()
        {
            InitializeComponent();
            // The view is created only after InitializeComponent, because pnlMain does not exist
            // before that call, and docking it as Fill makes it take the whole client area.
            m_objDetailView = new DetailContactView();
            m_objDetailView.Dock = DockStyle.Fill;
            this.pnlMain.Controls.Add(m_objDetailView);
        }
        #endregion

        #region[Public methods]
        /// <summary>
        /// Pass the contact to the detail view to fill its controls
        /// </summary>
        /// <param name="p_objContact"></param>
        public bool AssignValues(object p_objContact, Dictionary<String, CoreDataTree.UI.MailPreview.HighlightTokens[]> HighLightTokens)
        {
            const String METHOD_NAME = "assignValues";
            bool blnIsSuccess = false;
            // Any exception from the view's own AssignValues is caught here and logged under
            // METHOD_NAME, so the caller never sees it.
            try
            {
                //fill values in controls
                m_objDetailView.AssignValues(p_objContact, HighLightTokens);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            return blnIsSuccess;
        }

        public void ChangeLanguage(String p_strLanguage)
        {
            // No guard is needed, because the constructor always creates m_objDetailView.
            m_objDetailView.ChangeLanguage(p_strLanguage);
        }
        #endregion
    }
}
