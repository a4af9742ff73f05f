/*
 * Holds the mail handling shared by the HTML and MIME presenters. It decodes stored HTML bytes
 * with a chosen text encoding, passes HTML through the highlight handler, writes a mail to an EML
 * file in the destination folder and copies that file to an .mht in the preview folder.
 * ProcessHTMLBody runs these steps in order: decode, highlight, ConvertEmailItemToEml, then
 * SaveHtmlBodyAsMht, which reads the m_strEMLFilePath that the conversion has just set. Failures
 * are logged and become null, empty or false results instead of exceptions.
 */
using System;
using System.Linq;
using System.Text;
using TORTEZA.SysMessagingItems;
using System.IO;
using TORTEZA.MessagingHelper;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Represents a Mail Presenter that loads views which deals with mails.
    /// </summary>
    abstract class MailViewPresenter : ViewPresenter
    {
        private string CLASS_NAME = "MailViewPresenter";

        /// <summary>
        /// Read from bytestream and return HTML body.
        /// </summary>
        /// <param name="objMail"></param>
        /// <returns></returns>
        protected string GetHtmlBodyFromByteArr(Mail objMail)
        {
            string htmlBody = null;
            System.Text.Encoding encoding = null;
            try
            {
                if (null != objMail)
                {
                    if (null != objMail.ByteArrHtmlBody &&
                        objMail.ByteArrHtmlBody.Length > 0)
                    {
                        // This first UTF-8 pass only yields text to search for a charset
                        // declaration; the bytes are decoded again below with the encoding that
                        // search picks.
                        string tempstr = new System.Text.UTF8Encoding().GetString(objMail.ByteArrHtmlBody);
                        // An unknown charset name makes this throw; the catch logs it and the
                        // method returns null.
                        encoding = getEncodingFromHtmlStr(objMail, tempstr);

                        if (null != encoding)
                        {
                            htmlBody = encoding.GetString(objMail.ByteArrHtmlBody);
                        }
                        tempstr = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "GetHtmlBody", ex);
            }
            finally
            {
                objMail = null;
                encoding = null;
            }
            return htmlBody;
        }
        /// <summary>
        /// Gets System.Text.Encoding class's object by corresponding html string
        /// </summary>
        /// <param name="objMail"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        private System.Text.Encoding getEncodingFromHtmlStr(Mail objMail, string str)
        {
            System.Text.Encoding encoding = null;
            // Example: text containing charset="windows-1252" yields windows-1252; with no
            // declaration getCharSet returns an empty string.
            string charSet = getCharSet(str);
            // A stored codepage other than -1 or 0 takes precedence over the HTML charset; an
            // empty charset, or one containing the lowercase word unicode, selects UTF-8; any
            // other name is passed to GetEncoding as is.
            if (objMail.InternetCodepage != -1 && objMail.InternetCodepage != 0)
            {
                encoding = System.Text.Encoding.GetEncoding(objMail.InternetCodepage);
            }
            else if (charSet.Contains("unicode") || charSet.Trim() == "")
            {
                encoding = System.Text.Encoding.GetEncoding("utf-8");
            }
            else
            {
                encoding = System.Text.Encoding.GetEncoding(charSet);
            }
            return encoding;
        }
        /// <summary>
        /// Removes invalid character from given file name to create valid file.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            string retVal = filename;
            char[] invalidChars = Path.GetInvalidFileNameChars();
            // Each character the platform rejects in file names becomes an underscore, e.g.
            // a:b?.eml becomes a_b_.eml; a null filename throws at the first Replace, since
            // nothing here catches it.
            for (int i = 0; i < invalidChars.Length; i++)
            {
                char index = invalidChars[i];
                retVal = retVal.Replace(index, '_');
            }
            // Names longer than 250 characters keep only their first 250, which can cut off the
            // extension.
            if (retVal.Length > 250)
            {
                retVal = retVal.Substring(0, 250);
            }
            return retVal;
        }
        /// <summary>
        /// Processing the body for editing,displaying and other 
        /// operations which needs to be done before preview the content.
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <returns></returns>
        protected string ProcessHTMLBody(Mail p_objMail)
        {
            string HtmlBodyFilePath = string.Empty;
            string resulHighlightHTML = string.Empty;
            try
            {
                // When raw bytes exist they take precedence and overwrite HTMLBody, possibly with
                // null if decoding fails, which then ends the method at the empty check.
                if (null != p_objMail.ByteArrHtmlBody &&
                    p_objMail.ByteArrHtmlBody.Length > 0)
                {
                    p_objMail.HTMLBody = GetHtmlBodyFromByteArr(p_objMail);
                }
                if (string.IsNullOrEmpty(p_objMail.HTMLBody))
                {
                    return HtmlBodyFilePath;
                }
                // Returns an empty string when no highlight handler is attached, and the body is
                // then left as it was.
                resulHighlightHTML = m_GetHighlightedHtmlBody(p_objMail.HTMLBody);
                // The computed encoding is never used later in this method, so a failed lookup
                // for an unknown charset is ignored here.
                System.Text.Encoding encoding = null;
                try
                {
                    encoding = getEncodingFromHtmlStr(p_objMail, resulHighlightHTML);
                }
                catch (Exception)
                {
                }
                // Only a non-empty highlighted result replaces HTMLBody; clearing ByteArrHtmlBody
                // also keeps a later ProcessHTMLBody call from decoding the old bytes over it.
                if (!string.IsNullOrEmpty(resulHighlightHTML))
                {
                    try
                    {
                        p_objMail.HTMLBody = resulHighlightHTML;
                        p_objMail.RTFBody = null;//setting it to null as this might leads to reacreate the mail's close stream for which attachments object fails
                        p_objMail.Body = null;
                        p_objMail.BodyPrefix = null;
                        p_objMail.ByteArrHtmlBody = null;
                    }
                    catch (Exception exInHTMLWrite)
                    {
                        MainUserControl.LogError(this.CLASS_NAME, "ProcessHTMLBody, exception while deleting eml file. EMLFilePath = " + p_objMail.m_strEMLFilePath, exInHTMLWrite);
                    }
                }
                // The .mht copy is made only when the EML conversion reports success; otherwise
                // the empty path is returned.
                if (ConvertEmailItemToEml(p_objMail))
                {
                    HtmlBodyFilePath = SaveHtmlBodyAsMht(p_objMail);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "ProcessHTMLBody", ex);
            }
            finally
            {
                p_objMail = null;
                resulHighlightHTML = null;
            }
            return HtmlBodyFilePath;
        }
        /// <summary>
        /// Saves the mail's EML file as an MHT file in the preview folder.
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <returns></returns>
        private string SaveHtmlBodyAsMht(Mail p_objMail)
        {
            // This fallback name is returned only when building the name from m_strEMLFilePath
            // below throws.
            string strFilePath = MessageClass.str_AppFilePreviewPath.TrimEnd('\\') + "\\Body.mht";
            byte[] msgContent = null;
            try
            {
                // Example: an EML named Msg1.eml gives Msg1.mht in the preview folder, whether or
                // not that folder path ends in a backslash; the bytes are copied unchanged.
                strFilePath = Path.Combine(MessageClass.str_AppFilePreviewPath.TrimEnd('\\'), Path.GetFileNameWithoutExtension(p_objMail.m_strEMLFilePath)) + ".mht";
                msgContent = File.ReadAllBytes(p_objMail.m_strEMLFilePath);
                File.WriteAllBytes(strFilePath, msgContent);
            }
            catch (Exception ex)
            {
                try
                {
                    // Second attempt after a read or write failure; if File.Copy also fails, the
                    // first exception is logged. The path is returned even when no file was
                    // written.
                    File.Copy(p_objMail.m_strEMLFilePath, strFilePath);
                }
                catch (Exception)
                {
                    MainUserControl.LogError(this.CLASS_NAME, "SaveHtmlBodyAsMht[Copy File] ::", ex);
                }
            }
            finally
            {
                p_objMail = null;
                msgContent = null;
            }
            return strFilePath;
        }

        /// <summary>
        /// Converts Outlook email item to eml.
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <returns></returns>
        protected bool ConvertEmailItemToEml(Mail p_objMail)
        {
            MailManipulator mailManipulator = null;
            string emlFileCreatePath = string.Empty;
            bool result = false;
            try
            {
                if (null != (object)p_objMail)
                {
                    mailManipulator = new MailManipulator();
                    // The EML keeps the base name of the current m_strEMLFilePath but is placed in
                    // the destination folder.
                    emlFileCreatePath = Path.Combine(MessageClass.str_AppDestinationPath, Path.GetFileNameWithoutExtension(p_objMail.m_strEMLFilePath) + ".eml");
                    result = mailManipulator.convertEmailItemToEml(ref p_objMail, emlFileCreatePath, MessageClass.str_AppDestinationPath);
                    // The path is reported, and stored on the mail below, whether or not the
                    // conversion returned true, so an OnFileCreated listener can collect it for
                    // later deletion.
                    m_FileCreated(emlFileCreatePath);
                    p_objMail.m_strEMLFilePath = emlFileCreatePath;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "ConvertEmailItemToEml", ex);
            }
            finally
            {
                p_objMail = null;
                mailManipulator = null;
                emlFileCreatePath = null;
            }
            return result;
        }

    }
}
