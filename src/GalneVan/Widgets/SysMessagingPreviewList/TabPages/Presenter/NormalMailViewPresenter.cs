/*
 * Builds the display data for a mail preview from a Mail object. It picks one body format and
 * fills the From, To, CC, BCC, Subject and sent-time headers with their highlight tokens. It also
 * lists the attachments under cleaned file names, keyed by Attachment_ID. Tokens are fetched once
 * per call through m_OnGetHighlightTokens and split per field by GetToken, and
 * MailControl_EventGetSelectedAttachmentData fetches an attachment's bytes by tag through
 * m_OnRequestItem. Errors are logged through MainUserControl.LogError and not rethrown, so callers
 * get null or partly filled results rather than exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CoreDataTree.UI.MailPreview;
using TORTEZA.SysMessagingItems;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.View;
using System.IO;
using static CoreDataTree.UI.MailPreview.MailControl;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    internal class NormalMailViewPresenter : MailViewPresenter
    {
        #region Private members...


        /// <summary>
        /// Name used in log entries; the constructor swaps the literal for the runtime type name,
        /// so a subclass logs under its own name.
        /// </summary>
        private string CLASS_NAME;
        /// <summary>
        /// Fallback name for attachments that have neither a file name nor a display name.
        /// </summary>
        private string m_defaultFileName;

        #endregion

        /// <summary>
        /// Constructor for the class NormalMailViewPresenter
        /// </summary>
        public NormalMailViewPresenter()
        {
            // Set before the try so the catch below always has a name to log.
            CLASS_NAME = "NormalMailViewPresenter";
            m_defaultFileName = "Untitled";
            try
            {
                //Setting class name
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// This event initializees views details values.
        /// </summary>
        /// <param name="p_objectToView">contains the mail keys and so cache file for which views need to be initialized.</param>
        internal override object InitViewDetails(object p_objectToView)
        {
            NormalMailViewDetails returnRes = null;
            ArrayList tmpAttachementArrayList = null;

            try
            {
                
                // A non-Mail argument makes this cast throw; the outer catch logs it and null is
                // returned.
                Mail tmpObjectToView = (Mail)p_objectToView;
                {
                  // "null" is used in the following statement as we want to check for object of Mail, so not caring about it's values.
                    if (null == tmpObjectToView)
                        return returnRes;

                    // Once this object exists, a later exception still leaves it partly filled,
                    // and it is returned as it stands.
                    returnRes = new NormalMailViewDetails();
                    
                    // Fetched once here and reused for every field through GetToken.
                    Dictionary<string, HighlightTokens[]> tmpHighlightTokens = m_OnGetHighlightTokens();

                    string tmpStringBody = string.Empty;

                    //HTMLBody
                    tmpStringBody = ProcessHTMLBody(tmpObjectToView);
                    // Formats are tried in the order HTML, RTF, plain text, then BodyPrefix, and
                    // only the first non-empty one is added; if all are empty the details carry no
                    // body. The HTML body is added with no token list.
                    if (string.IsNullOrEmpty(tmpStringBody) == false)
                    {
                        returnRes.AddBodyDetails(tmpStringBody, MailControl.BodyType.HTMLString, null);
                    }
                    //RTFBody
                    else if (string.IsNullOrEmpty(tmpObjectToView.RTFBody) == false)
                    {
                        tmpStringBody = tmpObjectToView.RTFBody;
                        
                        returnRes.AddBodyDetails(tmpStringBody, MailControl.BodyType.RTFString, GetToken(tmpHighlightTokens, "Body"));
                    }
                    //PlainTex
                    else if (string.IsNullOrEmpty(tmpObjectToView.Body) == false)
                    {
                        tmpStringBody = tmpObjectToView.Body;                        
                        returnRes.AddBodyDetails(tmpStringBody, MailControl.BodyType.PlainText, GetToken(tmpHighlightTokens, "Body"));
                    }
                    //If only Prefix is have data then copy the prefix and set.
                    else if (string.IsNullOrEmpty(tmpObjectToView.BodyPrefix) == false)
                    {
                        // The prefix goes through m_GetHighlightedHtmlBody and is added as
                        // PlainText with no token list.
                        tmpStringBody = m_GetHighlightedHtmlBody(tmpObjectToView.BodyPrefix);
                        returnRes.AddBodyDetails(tmpStringBody, MailControl.BodyType.PlainText,null);
                    }


                    // From falls back to SenderName only when SenderEmailAddress is null or empty;
                    // its tokens are still looked up under "SenderEmailAddress".
                    string tmpStringValue = tmpObjectToView.SenderEmailAddress;
                    if (string.IsNullOrEmpty(tmpStringValue) == true)
                    {
                        tmpStringValue = tmpObjectToView.SenderName;
                    }
                    tmpStringBody = tmpStringValue;
                   
                    returnRes.AddHeaderDetails(MailControl.AttributeName.From, tmpStringBody, GetToken(tmpHighlightTokens, "SenderEmailAddress"));

                    tmpStringBody = tmpObjectToView.To;                    
                    returnRes.AddHeaderDetails(MailControl.AttributeName.To, tmpStringBody, GetToken(tmpHighlightTokens, "To"));

                    tmpStringBody = tmpObjectToView.CC;
                    returnRes.AddHeaderDetails(MailControl.AttributeName.CC, tmpStringBody, GetToken(tmpHighlightTokens, "CC"));

                    tmpStringBody = tmpObjectToView.BCC;                    
                    returnRes.AddHeaderDetails(MailControl.AttributeName.BCC, tmpStringBody, GetToken(tmpHighlightTokens, "BCC"));

                    tmpStringBody = tmpObjectToView.Subject;                    
                    returnRes.AddHeaderDetails(MailControl.AttributeName.Subject, tmpStringBody, GetToken(tmpHighlightTokens, "Subject"));

                    // When SentOn equals DateTime.MinValue, ReceivedDateTime is shown instead;
                    // both are formatted by ToString() with the current culture.
                    if (tmpObjectToView.SentOn != DateTime.MinValue)
                    {
                        tmpStringBody = tmpObjectToView.SentOn.ToString();
                    }
                    else
                    {
                        tmpStringBody = tmpObjectToView.ReceivedDateTime.ToString();
                    }

                    returnRes.AddHeaderDetails(MailControl.AttributeName.SentOn, tmpStringBody, GetToken(tmpHighlightTokens, "SentOn"));

                    tmpAttachementArrayList = tmpObjectToView.Attachments;
                    // Has its own try, so an attachment failure is logged while the body and
                    // headers already added are still returned.
                    try
                    {

                        //Add Attachments
                        AddAttachments(tmpAttachementArrayList, ref returnRes);
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "InitViewDetails error while copying attachments list.", ex);
                    }
    
                }
               
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                tmpAttachementArrayList = null;
            }
            return returnRes;
        }

        /// <summary>
        /// Merges two token lists for one field: entries under the empty-string key come first and
        /// apply to every field, then those under p_tokenName follow. For a map with "" → [a] and
        /// "To" → [b], "To" yields [a, b] and "CC" yields [a]. A null map or a caught error gives
        /// an empty array, never null.
        /// </summary>
        private HighlightTokens[] GetToken(Dictionary<string, HighlightTokens[]> p_highlightTokens, string p_tokenName)
        {
            List<HighlightTokens> returnRes = new List<HighlightTokens>();
            try
            {
                if (null != p_highlightTokens)
                {
                    if (p_highlightTokens.ContainsKey("") == true)
                    {
                        returnRes.AddRange(p_highlightTokens[""]);
                    }

                    if (p_highlightTokens.ContainsKey(p_tokenName) == true)
                    {
                        returnRes.AddRange(p_highlightTokens[p_tokenName]);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetToken", ex);
            }

            return returnRes.ToArray();
        }

        /// <summary>
        /// Called from outside. returns the attachement info (data array) based on the tag.
        /// </summary>
        /// <param name="p_selectedAttachmentTag">tag associated to the attachment.</param>
        /// <returns>attachment in a byte array.</returns>
        internal byte[] MailControl_EventGetSelectedAttachmentData(object p_selectedAttachmentTag)
        {
            Attachment tmpAttachment = null;
            byte[] returnRes = null;
            try
            {
                // The tag is resolved through m_OnRequestItem and cast to Attachment; a different
                // type throws, is logged, and null is returned.
                tmpAttachment = (Attachment)m_OnRequestItem(p_selectedAttachmentTag);
                if (tmpAttachment != null)
                {
                    // Only non-embedded attachments return bytes from AsArray; embedded or missing
                    // items give null.
                    if (tmpAttachment.IsEmbeded == false)
                    {
                        returnRes = tmpAttachment.AsArray;
                    }
                    else
                    {
                        returnRes = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "MailControl_EventGetSelectedAttachmentData", ex);
            }
            finally
            {
                tmpAttachment = null;
            }
            return returnRes;
        }

        /// <summary>
        /// Adds the names of the mail attachments to the view details.
        /// </summary>
        private void AddAttachments(ArrayList p_attachmentsArrayList, ref NormalMailViewDetails p_viewDetails)
        {
            Attachment tmpAttachment = null;
            try
            {
                // A null or empty list adds nothing.
                if (p_attachmentsArrayList != null && p_attachmentsArrayList.Count > 0)
                {
                    for (int i = 0; i < p_attachmentsArrayList.Count; i++)
                    {
                        // Per-item try: a bad entry is logged and the loop goes on to the next
                        // one; null entries are skipped.
                        try
                        {
                            if (p_attachmentsArrayList[i] != null)
                            {
                                string tmpValue = null;
                                tmpAttachment = (Attachment)p_attachmentsArrayList[i];

                                //Use the display name or a default name when the file name is empty.
                                if (string.IsNullOrEmpty(tmpAttachment.FileName) == true)
                                {
                                    // Falls back to DisplayName, then to m_defaultFileName. The
                                    // chosen name is written to the Attachment object itself, not
                                    // only to the view details.
                                    if (string.IsNullOrEmpty(tmpAttachment.DisplayName) == true)
                                    {
                                        tmpAttachment.FileName = m_defaultFileName;
                                    }
                                    else
                                    {
                                        tmpAttachment.FileName = tmpAttachment.DisplayName;
                                    }
                                }
                                // Strips trailing NUL characters, so "report.pdf\0\0" becomes
                                // "report.pdf"; after the fallback above, FileName is never empty
                                // here.
                                tmpAttachment.FileName = tmpAttachment.FileName.TrimEnd(new char[] { '\0' });


                                // Both branches clean the name with
                                // RemoveInvalidCharsFromFileName; embedded attachments then also
                                // have their extension replaced.
                                if (tmpAttachment.IsEmbeded == false)
                                {
                                    tmpValue = tmpAttachment.FileName;
                                    tmpValue = RemoveInvalidCharsFromFileName(tmpValue);
                                }
                                else
                                {
                                    tmpValue = tmpAttachment.FileName;
                                    tmpValue = RemoveInvalidCharsFromFileName(tmpValue);

                                    try
                                    {
                                        // Extension is appended as stored, with no dot added: with
                                        // Extension ".png", "image.dat" becomes "image.png". If
                                        // this step throws, tmpValue keeps the cleaned name.
                                        if (string.IsNullOrEmpty(tmpAttachment.Extension) == false)
                                        {
                                            tmpValue = Path.GetFileNameWithoutExtension(tmpValue);
                                            tmpValue = tmpValue + tmpAttachment.Extension;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        //Keep the cleaned file name when the extension cannot be applied.
                                    }
                                }

                                //Add attachment details with item id.
                                p_viewDetails.AddAttachmentDetails(tmpValue, tmpAttachment.Attachment_ID, false, Color.Empty);

                                tmpAttachment = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "AddAttachments, While adding attahments-for", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachments", ex);
            }
            finally
            {
                p_attachmentsArrayList = null;
            }
        }
    }
}
