/*
 * Hosts a DetailContactView that fills the control, and fills it with one contact's details plus
 * highlight tokens. LoadViewDetails re-attaches the detail view when needed, clears it, and hands
 * it the item and tokens. ResetControl detaches it and clears its values, moving to the UI thread
 * first when called from another thread. The same DetailContactView instance is reused across
 * loads rather than recreated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using CoreDataTree.UI.MailPreview;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;
using SysPreviewControls.UserControls.Contacts;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    public class NormalContactView : ViewUserControl
    {
        private System.ComponentModel.IContainer components;

        private DetailContactView ObjDetailContactView;

        string CLASS_NAME = "NormalContactView";

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Constructor.
        public NormalContactView()
        {
            components = null;
            try
            {
                // Any exception from building the child control is swallowed without logging,
                // which can leave the view empty.
                InitializeComponent();
            }
            catch (Exception)
            {
            }

        }
        #endregion
        #region Component Designer generated code
        private void InitializeComponent()
        {
            ObjDetailContactView = new DetailContactView();
            SuspendLayout();
            // 
            // ObjDetailContactView
            // 
            ObjDetailContactView.Dock = DockStyle.Fill;
            ObjDetailContactView.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ObjDetailContactView.Location = new Point(0, 0);
            ObjDetailContactView.Margin = new Padding(2);
            ObjDetailContactView.Name = "ObjDetailContactView";
            ObjDetailContactView.Size = new Size(776, 473);
            ObjDetailContactView.TabIndex = 0;
            ObjDetailContactView.ViewContainer = null;
            ObjDetailContactView.ViewParent = null;
            // 
            // NormalContactView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            Controls.Add(ObjDetailContactView);
            Name = "NormalContactView";
            Size = new Size(776, 473);
            ResumeLayout(false);

        }
        #endregion

        protected override void createPresenter()
        {
            string methodName = "createPresenter";
            try
            {
                // Pairs this view with NormalContactViewPresenter through the inherited
                // ObjViewPresenter.
                this.ObjViewPresenter = new NormalContactViewPresenter();
            }
            catch (Exception LIMEx)
            {
                //Logging Error
                MainUserControl.LogError(CLASS_NAME, methodName, LIMEx);

            }
        }
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            string methodName = "LoadViewDetails";
            bool boolReturn = false;
            Dictionary<string, HighlightTokens[]> colHighlightedTokens = null;
            try
            {
                SetNoPreviewImage();

                // ResetControl clears every child control, so the detail view has to be re-added
                // before each load that follows a reset.
                if (!this.Controls.Contains(ObjDetailContactView))
                {
                    this.Controls.Add(ObjDetailContactView);
                }

                ObjDetailContactView.ClearValues();
                colHighlightedTokens = GetHighlightToken();
                // The result reports whether the detail view accepted the item, and it stays false
                // if any earlier step throws.
                boolReturn = this.ObjDetailContactView.AssignValues(p_viewDetails, colHighlightedTokens);

            }
            catch (Exception LIMEx)
            {
                //Logging Error
                MainUserControl.LogError(CLASS_NAME, methodName, LIMEx);

            }
            finally
            {
                p_viewDetails = null;
                if (null != colHighlightedTokens)
                    colHighlightedTokens = null;

            }
            return boolReturn;

        }
        internal override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // Passes ResourceMapper.SelectedLanguage on to the embedded detail view after the base
            // handling.
            ObjDetailContactView.ChangeLanguage(ResourceMapper.SelectedLanguage);
        }

        #region  Function For Reseting The Control!
        internal override void ResetControl()
        {
            if (InvokeRequired)
            {
                // Re-enters this method on the UI thread through Invoke, which blocks until the
                // reset finishes there.
                Invoke(new UpdateUI(ResetControl));
            }
            else
            {
                base.ResetControl();

                if (this.Controls.Contains(ObjDetailContactView))
                {
                    // Clear removes all children, not only the detail view. The instance is not
                    // disposed and stays in the field for the next load.
                    this.Controls.Clear();
                }
                ObjDetailContactView.ClearValues();
            }
        }
        #endregion

        internal delegate void UpdateUI();



    }


}
