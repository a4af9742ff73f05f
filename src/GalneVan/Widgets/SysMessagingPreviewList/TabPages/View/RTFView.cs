/*
 * Shows a preview as text in a read-only RichTextBox that fills the view. LoadViewDetails converts
 * the incoming object to a string with Convert.ToString and shows the box only when that string is
 * not empty. createPresenter installs an RTFViewPresenter.
 */
using System;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;

    class RTFView : ViewUserControl
    {
        #region Declartion

        private string CLASS_NAME = "RTFView";
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public RTFView()
        {
            try
            {
                // The runtime type name replaces the default, so a derived class logs under its
                // own name.
                this.CLASS_NAME = this.GetType().Name;
                this.InitializeComponent();
                this.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }

        #endregion

        #region Overriden Method

        /// <summary>
        /// Installs the presenter for this view; a failure is logged, and ObjViewPresenter is then
        /// left as it was.
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                this.ObjViewPresenter = new RTFViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "createPresenter", ex);
            }
        }

        #region ILayoutView

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool b_retVal = false;
            string str_retVal = string.Empty;
            try
            {
                // The box is hidden first, so null or empty input leaves only the no-preview image
                // visible.
                this.SetNoPreviewImage();
                this.richTextBox_RTFView.Visible = false;
                if (null == p_viewDetails)
                {
                    return b_retVal;
                }

                // Any object is turned into text with its ToString result; a null object has
                // already returned above.
                str_retVal = Convert.ToString(p_viewDetails);
                if (!string.IsNullOrEmpty(str_retVal))
                {
                    this.richTextBox_RTFView.Visible = true;
                    this.richTextBox_RTFView.Text = str_retVal;
                }  

                // Only null input returns false; an empty string still counts as success, with the
                // box hidden.
                b_retVal = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                // Always nullify to release the object reference and forcing its collection by garbage collector
                p_viewDetails = null;
                str_retVal = null;
            }

            return b_retVal;
        }

        internal override void ResetControl()
        {
            try
            {
                // Clears the text and hides the box before the base reset, matching the state
                // LoadViewDetails starts from.
                this.richTextBox_RTFView.Text = string.Empty;
                this.richTextBox_RTFView.Visible = false;
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "ResetControl", ex);
            }
        }

        #endregion ILayoutView

        #endregion Overriden Method

        #region Protected methods

        /// <summary>
        /// Releases designer components only on an explicit dispose; the base class disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize UI
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // richTextBox_RTFView
            // 
            this.richTextBox_RTFView = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            this.richTextBox_RTFView.BackColor = System.Drawing.Color.White;
            this.richTextBox_RTFView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_RTFView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_RTFView.Location = new System.Drawing.Point(0, 0);
            this.richTextBox_RTFView.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox_RTFView.Name = "richTextBox_RTFView";
            this.richTextBox_RTFView.ReadOnly = true;
            this.richTextBox_RTFView.Size = new System.Drawing.Size(150, 150);
            this.richTextBox_RTFView.TabIndex = 1;
            this.richTextBox_RTFView.Text = "";
            // 
            // RTFView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190,218,255);
            this.Controls.Add(this.richTextBox_RTFView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RTFView";
            this.ResumeLayout(false);
        }
        #endregion

        #region Members

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private RichTextBox richTextBox_RTFView;

        #endregion
    }
}
