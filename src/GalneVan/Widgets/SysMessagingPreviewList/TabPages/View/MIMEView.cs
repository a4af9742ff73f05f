/*
 * Shows the string form of whatever LoadViewDetails receives in a read-only, borderless box that
 * fills the view. createPresenter supplies a MIMEViewPresenter to the base class. LoadViewDetails
 * hides the box first and shows it again only for non-null input. ResetControl returns the box to
 * that hidden, empty state. Exceptions are logged through MainUserControl.LogError rather than
 * thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    internal class MIMEView : ViewUserControl
    {
        /// <summary>
        /// The constructor replaces this with the runtime type name, which labels logged errors.
        /// </summary>
        private string CLASS_NAME = "MIMEView";
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox txtMIMEView;
        public MIMEView()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
                InitializeComponent();
                this.Dock = DockStyle.Fill;
            }

            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new Presenter.MIMEViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", ex);
            }
        }
        /// <summary>
        /// Null input leaves the box hidden and returns false. Any other value, including an empty
        /// string, is shown and returns true. The early return still passes through the finally
        /// block.
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool retVal = false;        
            try
            {
                SetNoPreviewImage();
                txtMIMEView.Visible = false;           
                if (null == p_viewDetails)
                    return retVal;
                txtMIMEView.Visible = true;
                txtMIMEView.Text = Convert.ToString(p_viewDetails);
                retVal = true;          
            }

            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
            }
            return retVal;
        }

        /// <summary>
        /// Leaves the box in the same hidden state that a null LoadViewDetails call produces, with
        /// its old text removed.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                txtMIMEView.Visible = false;
                txtMIMEView.Text = string.Empty;
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMIMEView = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // txtMIMEView
            // 
            this.txtMIMEView.BackColor = System.Drawing.Color.White;
            this.txtMIMEView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMIMEView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMIMEView.Location = new System.Drawing.Point(0, 0);
            this.txtMIMEView.Margin = new System.Windows.Forms.Padding(0);
            this.txtMIMEView.Name = "txtMIMEView";
            this.txtMIMEView.ReadOnly = true;
            this.txtMIMEView.Size = new System.Drawing.Size(150, 150);
            this.txtMIMEView.TabIndex = 0;
            this.txtMIMEView.Text = "";
            // 
            // MIMEView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.txtMIMEView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MIMEView";
            this.ResumeLayout(false);

        }

        #endregion


    }
}
