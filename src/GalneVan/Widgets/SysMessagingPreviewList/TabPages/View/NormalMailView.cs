/*
 * Shows a mail preview through a MailControl. LoadViewDetails reads a NormalMailViewDetails object
 * and passes its headers, body and attachments to the control, each in its own try block so one
 * failing item does not stop the rest. The control's requests for attachment bytes are relayed to
 * the NormalMailViewPresenter that createPresenter installs. The static preview folder path and
 * supported-extension list on MailControl are filled from MessageClass only when they are still
 * unset.
 */
using System;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    using System.Drawing;
    using System.Windows.Forms;

    using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;

    class NormalMailView : ViewUserControl
    {
        #region Declartion

        /// <summary>
        /// Used as the source name in every error log from this class.
        /// </summary>
        private string CLASS_NAME = "NormalMailView";

        private bool m_visiblityOfBCC = true;

        /// <summary>
        /// Write-only; forwards the BCC header visibility to the mail control and is ignored if the
        /// control was never created.
        /// </summary>
        public bool Visiblity_MailHeaderBCC
        {
            set
            {
                if (null != this.m_mailControl)
                {
                    this.m_mailControl.Visiblity_MailHeaderBCC = value;
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NormalMailView()
        {
            try
            {
                this.InitializeComponent();

                // These settings override the designer values; for example,
                // ShowAttachmentPreviewInControl becomes Both instead of Body.
                this.m_mailControl.AttachmentTheme = CoreDataTree.UI.MailPreview.MailControl.AttachmentUITheme.Green;
                this.m_mailControl.ShowAttachmentPreviewInControl = CoreDataTree.UI.MailPreview.MailControl.PreviewAttachmentInControl.Both;
                this.m_mailControl.ShowAttachmentPreview = CoreDataTree.UI.MailPreview.MailControl.PreviewAttachment.FromPreview ;

                // Without this handler the mail control has no way to obtain attachment contents.
                this.m_mailControl.EventGetSelectedAttachmentData += new CoreDataTree.UI.MailPreview.MailControl.GetAttachmentData ( MailControl_EventGetSelectedAttachmentData);
                this.m_mailControl.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Returns the presenter's bytes for the chosen attachment. It returns null when no
        /// presenter is set, or when the call fails; the failure is logged.
        /// </summary>
        private byte[] MailControl_EventGetSelectedAttachmentData(object p_selectedAttachmentTag)
        {
            try
            {
                if (null != this.ObjViewPresenter)
                {
                    return ((this.ObjViewPresenter as NormalMailViewPresenter).MailControl_EventGetSelectedAttachmentData(p_selectedAttachmentTag));
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
            finally
            {
                // Always nullify the objects
                p_selectedAttachmentTag = null;
            }

            return null;
        }
        #endregion

        #region Overriden Method

        /// <summary>
        /// The presenter must be a NormalMailViewPresenter, because the attachment handler casts to
        /// that type.
        /// </summary>
        protected override void createPresenter()
        {
            this.ObjViewPresenter = new NormalMailViewPresenter();
        }

        #region ILayoutView

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool b_retVal = false;
            NormalMailViewDetails normalMailViewDetails = null;
            try
            {
                // Null details hide the control and return false, leaving the no-preview image in
                // place.
                this.SetNoPreviewImage();
                if (null == p_viewDetails)
                {
                    this.m_mailControl.Visible = false;
                    return b_retVal;
                }

                //reset the control
                this.m_mailControl.ResetMailControl();
                this.m_mailControl.Visible = true;

                // These are static fields shared by every MailControl. They are filled only when
                // empty, so any value set earlier is kept.
                if (string.IsNullOrEmpty(CoreDataTree.UI.MailPreview.MailControl.m_strPreViewFolderPath))
                {
                    CoreDataTree.UI.MailPreview.MailControl.m_strPreViewFolderPath = MessageClass.str_AppFilePreviewPath;
                }

                if (null == CoreDataTree.UI.MailPreview.MailControl.m_objSupportedExtention)
                {
                    CoreDataTree.UI.MailPreview.MailControl.m_objSupportedExtention = MessageClass.m_objSupportedPrevieFileExtention;
                }

                // Any other type throws here; the error is caught and logged and false is
                // returned, with the control left reset and visible.
                normalMailViewDetails = (NormalMailViewDetails)p_viewDetails;


                #region HeaderDetails

                // Each header is added on its own, so a bad header is logged and the rest are
                // still shown.
                if (null != normalMailViewDetails.HeaderDetailsList)
                {
                    foreach (NormalMailViewDetails.MailHeaderDetails mh in normalMailViewDetails.HeaderDetailsList)
                    {
                        try
                        {
                            this.m_mailControl.AddValue(mh.Attribute, mh.Value, mh.HighlightTokensArray);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(this.CLASS_NAME, "LoadViewDetails,Foreach lop: HeaderDetailsList", ex);
                        }
                    }
                }
                #endregion HeaderDetails

                #region Body

                try
                {
                    if (null != normalMailViewDetails.Body)
                    {
                        // RTF bodies are loaded without highlight tokens; Text, HTML and any other
                        // type pass both the body type and its tokens.
                        switch (normalMailViewDetails.Body.BodyType)
                        {
                            case CoreDataTree.UI.MailPreview.MailControl.BodyType.RTF:
                                ////Load RTF Body
                                this.m_mailControl.AddBody(normalMailViewDetails.Body.Value);
                                break;

                            case CoreDataTree.UI.MailPreview.MailControl.BodyType.Text:
                            case CoreDataTree.UI.MailPreview.MailControl.BodyType.HTML:
                            default:
                                ////Load HTML and TEXT Body
                                this.m_mailControl.AddBody(normalMailViewDetails.Body.Value, normalMailViewDetails.Body.BodyType, normalMailViewDetails.Body.HighlightTokensArray);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(this.CLASS_NAME, "LoadViewDetails, Adding Body", ex);
                }

                #endregion Body

                #region AttachmentDetails

                // Attachments follow the same rule: a failure is logged per item and the loop goes
                // on.
                if (null != normalMailViewDetails.AttachmentDetailsList)
                {
                    foreach (NormalMailViewDetails.AttachmentDetails atd in normalMailViewDetails.AttachmentDetailsList)
                    {
                        try
                        {
                            this.m_mailControl.AddAttachment(atd.AttachmentName, atd.Tag, atd.IsHighlighted, atd.HighlightColor);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(this.CLASS_NAME, "LoadViewDetails,Foreach lop: AttachmentDetailsList", ex);
                        }
                    }
                }
                #endregion AttachmentDetails

                // True even when single headers or attachments failed, because those errors are
                // caught inside their loops.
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
                normalMailViewDetails = null;
            }

            return b_retVal;
        }

        internal override void OnLanguageChanged()
        {
            string v_strErrorMsg = string.Empty;
            try
            {
                // Passes the current language to the mail control so that its labels update.
                this.m_mailControl.OnLanguageChanged(ResourceMapper.SelectedLanguage);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "OnLanguageChanged", ex);
            }
            finally
            {
                v_strErrorMsg = null;
            }
        }

        internal override void ResetControl()
        {
            try
            {
                // Hides and clears the mail control before the base class resets its own state.
                this.m_mailControl.Visible = false;
                this.m_mailControl.ResetMailControl();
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
        /// Releases designer components only on an explicit dispose; the base class handles the
        /// rest.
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
            this.m_mailControl = new CoreDataTree.UI.MailPreview.MailControl();
            this.SuspendLayout();

            //
            //m_mailControl
            //
            this.m_mailControl.AttachmentTheme = CoreDataTree.UI.MailPreview.MailControl.AttachmentUITheme.Green;
            this.m_mailControl.BackColor = System.Drawing.Color.FromArgb(101,147,207);
            this.m_mailControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mailControl.Location = new System.Drawing.Point(0, 0);
            this.m_mailControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_mailControl.Name = "m_mailControl";
            this.m_mailControl.ShowAttachmentPreview = CoreDataTree.UI.MailPreview.MailControl.PreviewAttachment.FromPreview;
            this.m_mailControl.ShowAttachmentPreviewInControl = CoreDataTree.UI.MailPreview.MailControl.PreviewAttachmentInControl.Body;
            this.m_mailControl.Size = new System.Drawing.Size(537, 454);
            this.m_mailControl.TabIndex = 0;

            //
            //NormalMailView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190,218,255);
            this.Controls.Add(this.m_mailControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NormalMailView";
            this.Size = new System.Drawing.Size(537, 454);
            this.ResumeLayout(false);


        }

        #endregion

        #region Members

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CoreDataTree.UI.MailPreview.MailControl m_mailControl;
        #endregion
    }
}
