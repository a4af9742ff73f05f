/*
 * Produces the raw MIME text of a mail for the MIME tab, on the background worker that
 * ViewPresenter starts. InitViewDetails first writes the mail to an EML file through
 * ConvertEmailItemToEml, which points m_strEMLFilePath at that file and reports it via
 * OnFileCreated. It then loads the file into a Chilkat Email and serializes it. If that
 * serialization throws, GetMimeContentByProperty rebuilds a Chilkat Email from the mail's sender,
 * recipients, subject, dates, bodies and attachment paths instead.
 */
using System;
using TORTEZA.SysMessagingItems;
using Chilkat;
using System.Collections;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Represents a MIME Presenter that loads views which deals with mails.
    /// </summary>
    class MIMEViewPresenter : MailViewPresenter
    {
        private string CLASS_NAME;

        public MIMEViewPresenter()
        {
            this.CLASS_NAME = "HexViewPresenter";
            try
            {
                this.CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }
        /// <summary>
        /// Converts the mail to eml and returns its MIME content.
        /// </summary>
        /// <param name="p_objectToView">Represents an Object of Mail.</param>
        /// <returns></returns>
        override internal object InitViewDetails(object p_objectToView)
        {
            string result = string.Empty;
            Email chilkatEmail = null;
            Mail rmailMessage = null;

            try
            {
                rmailMessage = (Mail)p_objectToView;
                if (null != (object)rmailMessage)
                {
                    // Must run before LoadEml: it sets m_strEMLFilePath to the newly written EML
                    // path that the next lines read, and LoadEml receives that path whatever the
                    // conversion returns.
                    ConvertEmailItemToEml(rmailMessage);
                    chilkatEmail = new Chilkat.Email();

                    chilkatEmail.LoadEml(rmailMessage.m_strEMLFilePath);
                    try
                    {
                        result = chilkatEmail.GetMime();
                    }
                    catch (Exception exInGetMime)
                    {
                        // Only a throwing GetMime leads here; exceptions from the conversion or
                        // LoadEml go to the outer catch and leave the result empty.
                        result = GetMimeContentByProperty(rmailMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                rmailMessage = null;
                chilkatEmail = null;
            }
            return result;

        }
        /// <summary>
        /// Gets mime content by valid mail object.
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <returns></returns>
        internal string GetMimeContentByProperty(Mail p_objMail)
        {
            string mimeContent = null;
            Email objChilkatEmail = null;
            try
            {
                // A null mail is logged through the catch below and makes the method return null
                // rather than an empty string.
                if ((object)p_objMail == null)
                {
                    throw new Exception("Mail object is null.");
                }
                objChilkatEmail = new Chilkat.Email();
                objChilkatEmail.FromName = p_objMail.SenderName;
                objChilkatEmail.FromAddress = p_objMail.SenderEmailAddress;
                objChilkatEmail.From = p_objMail.SenderEmailAddress;
                objChilkatEmail.AddMultipleTo(p_objMail.To);
                objChilkatEmail.AddMultipleCC(p_objMail.CC);
                objChilkatEmail.AddMultipleBcc(p_objMail.BCC);
                objChilkatEmail.Subject = p_objMail.Subject;
                objChilkatEmail.LocalDate = p_objMail.SentOn;
                objChilkatEmail.EmailDate = p_objMail.ReceivedDateTime;
                objChilkatEmail.Body = p_objMail.Body;
                objChilkatEmail.AddHtmlAlternativeBody(p_objMail.HTMLBody);
                // attachments
                ArrayList attachmentsPath = ((GenericMessageItem)p_objMail).Attachments;
                // The attachment list comes from the mail's GenericMessageItem view as an
                // ArrayList of paths; if that cast throws, the outer catch logs it and null is
                // returned.
                if (attachmentsPath != null && attachmentsPath.Count > 0)
                {
                    for (int nAttachmentIndex = 0; nAttachmentIndex < attachmentsPath.Count; nAttachmentIndex++)
                    {
                        // Each attachment has its own try, so one unreadable path is logged and
                        // skipped while the rest are still attached.
                        try
                        {
                            if (attachmentsPath[nAttachmentIndex] != null)
                            {
                                objChilkatEmail.AddFileAttachment(attachmentsPath[nAttachmentIndex].ToString());
                            }
                        }
                        catch (Exception exInAttach)
                        {
                            MainUserControl.LogError(this.CLASS_NAME, "GetMimeContentByPropertywhile adding attachments", exInAttach);
                        }
                    }
                }
                // Serializes whatever was set above; reaching here means that only attachment
                // failures, if any, occurred.
                mimeContent = objChilkatEmail.GetMime();
            }
            catch (Exception exInGetMimeContent)
            {
                MainUserControl.LogError(this.CLASS_NAME, "GetMimeContentByProperty", exInGetMimeContent);
            }
            return mimeContent;
        }
    }
}
