using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MimeKit;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.MessagingHelper
{
    /// <summary>
    /// Writes mail items out as files.
    /// </summary>
    public class MailManipulator
    {
        /// <summary>
        /// Writes the mail as an .eml file at p_strEmlFilePath, creating p_strFolderPath when it
        /// is missing. The mail's internet headers come first (its own MIME structure headers
        /// aside, since the body is built anew); its sender, recipients, subject, date and message
        /// id replace theirs; the body holds the plain text and HTML bodies and every attachment
        /// that has bytes. Returns false when the file cannot be written.
        /// </summary>
        public bool convertEmailItemToEml(ref Mail p_objMail, string p_strEmlFilePath, string p_strFolderPath)
        {
            MimeMessage message = new MimeMessage();
            try
            {
                if (null != p_objMail.m_dictInternetHeaderProps)
                {
                    foreach (KeyValuePair<string, ArrayList> header in p_objMail.m_dictInternetHeaderProps)
                    {
                        if (null == header.Value || header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase) || header.Key.Equals("MIME-Version", StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        // The mail's values take the place of those a new message starts with.
                        message.Headers.RemoveAll(header.Key);
                        foreach (object value in header.Value)
                        {
                            if (null != value)
                            {
                                message.Headers.Add(header.Key, Convert.ToString(value));
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(p_objMail.SenderEmailAddress))
                {
                    message.From.Clear();
                    message.From.Add(new MailboxAddress(p_objMail.SenderName ?? string.Empty, p_objMail.SenderEmailAddress));
                }
                SetAddresses(message, HeaderId.To, p_objMail.To);
                SetAddresses(message, HeaderId.Cc, p_objMail.CC);
                SetAddresses(message, HeaderId.Bcc, p_objMail.BCC);
                if (null != p_objMail.Subject)
                {
                    message.Subject = p_objMail.Subject;
                }
                if (p_objMail.SentOn != DateTime.MinValue)
                {
                    message.Date = p_objMail.SentOn;
                }
                else if (p_objMail.ReceivedDateTime != DateTime.MinValue)
                {
                    message.Date = p_objMail.ReceivedDateTime;
                }
                if (!string.IsNullOrEmpty(p_objMail.InternetMessageID))
                {
                    message.Headers.Replace(HeaderId.MessageId, p_objMail.InternetMessageID);
                }

                BodyBuilder builder = new BodyBuilder();
                builder.TextBody = string.IsNullOrEmpty(p_objMail.Body) ? p_objMail.BodyPrefix : p_objMail.Body;
                builder.HtmlBody = p_objMail.HTMLBody;
                if (null != p_objMail.Attachments)
                {
                    foreach (object item in p_objMail.Attachments)
                    {
                        Attachment attachment = item as Attachment;
                        if (null != attachment && null != attachment.AsArray)
                        {
                            builder.Attachments.Add(string.IsNullOrEmpty(attachment.FileName) ? attachment.DisplayName ?? "Untitled" : attachment.FileName, attachment.AsArray);
                        }
                    }
                }
                message.Body = builder.ToMessageBody();

                if (!string.IsNullOrEmpty(p_strFolderPath))
                {
                    Directory.CreateDirectory(p_strFolderPath);
                }
                message.WriteTo(p_strEmlFilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets a recipient header from the mail's list, for example "Ann &lt;ann@example.com&gt;,
        /// bob@example.com"; a list of display names only is kept as its text.
        /// </summary>
        private static void SetAddresses(MimeMessage p_message, HeaderId p_header, string p_addresses)
        {
            if (!string.IsNullOrEmpty(p_addresses))
            {
                p_message.Headers.RemoveAll(p_header);
                p_message.Headers.Add(p_header, p_addresses);
            }
        }
    }
}
