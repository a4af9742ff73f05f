// Stand-in for the Chilkat mail object (Chilkat.Email), which is commercial and not served here.
// It is a small replacement written from the calls the mail-preview library makes (load an .eml,
// give its MIME text, build a message with recipients, HTML body and attachments, read the
// attachments) and hands the MIME work on to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace Chilkat
{
    public class Email
    {
        private MimeMessage m_message = new MimeMessage();
        private List<MimeEntity> m_attachments = new List<MimeEntity>();
        private string m_textBody;
        private string m_htmlBody;
        private bool m_bodyChanged;

        /// <summary>
        /// Loads an .eml file; false when it cannot be read or parsed, and the object is then
        /// left as it was.
        /// </summary>
        public bool LoadEml(string p_emlPath)
        {
            try
            {
                MimeMessage message = MimeMessage.Load(p_emlPath);
                m_message = message;
                m_attachments = new List<MimeEntity>(message.Attachments);
                m_textBody = message.TextBody;
                m_htmlBody = message.HtmlBody;
                m_bodyChanged = false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The whole message as MIME text. A loaded message keeps its own parts unless a body or
        /// an attachment was changed; then the body is built anew from the text, HTML and
        /// attachments.
        /// </summary>
        public string GetMime()
        {
            if (m_bodyChanged)
            {
                BodyBuilder builder = new BodyBuilder();
                builder.TextBody = m_textBody;
                builder.HtmlBody = m_htmlBody;
                foreach (MimeEntity attachment in m_attachments)
                {
                    builder.Attachments.Add(attachment);
                }
                m_message.Body = builder.ToMessageBody();
                m_bodyChanged = false;
            }
            return m_message.ToString();
        }

        public string Subject
        {
            get { return m_message.Subject; }
            set { m_message.Subject = value ?? string.Empty; }
        }

        /// <summary>
        /// The plain text body.
        /// </summary>
        public string Body
        {
            get { return m_textBody; }
            set { m_textBody = value; m_bodyChanged = true; }
        }

        /// <summary>
        /// The Date header in UTC. DateTime.MinValue (no date) leaves the header out.
        /// </summary>
        public DateTime EmailDate
        {
            get { return m_message.Date.UtcDateTime; }
            set
            {
                if (value != DateTime.MinValue)
                {
                    m_message.Date = new DateTimeOffset(value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : DateTime.SpecifyKind(value, DateTimeKind.Utc));
                }
            }
        }

        /// <summary>
        /// The Date header in local time; the same header as EmailDate.
        /// </summary>
        public DateTime LocalDate
        {
            get { return m_message.Date.LocalDateTime; }
            set
            {
                if (value != DateTime.MinValue)
                {
                    m_message.Date = new DateTimeOffset(DateTime.SpecifyKind(value, DateTimeKind.Local));
                }
            }
        }

        /// <summary>
        /// The From address as "Name &lt;address&gt;". Setting a bare address keeps the name
        /// already given.
        /// </summary>
        public string From
        {
            get { return GetSender().ToString(); }
            set
            {
                MailboxAddress mailbox;
                if (!string.IsNullOrEmpty(value) && MailboxAddress.TryParse(value, out mailbox))
                {
                    SetSender(string.IsNullOrEmpty(mailbox.Name) ? FromName : mailbox.Name, mailbox.Address);
                }
            }
        }

        public string FromName
        {
            get { return GetSender().Name; }
            set { SetSender(value, FromAddress); }
        }

        public string FromAddress
        {
            get { return GetSender().Address; }
            set { SetSender(FromName, value); }
        }

        /// <summary>
        /// Adds every address of a comma separated list; false when the list is empty or cannot
        /// be read.
        /// </summary>
        public bool AddMultipleTo(string p_addresses)
        {
            return AddAddresses(m_message.To, p_addresses);
        }

        public bool AddMultipleCC(string p_addresses)
        {
            return AddAddresses(m_message.Cc, p_addresses);
        }

        public bool AddMultipleBcc(string p_addresses)
        {
            return AddAddresses(m_message.Bcc, p_addresses);
        }

        /// <summary>
        /// Sets the HTML alternative to the plain text body.
        /// </summary>
        public bool AddHtmlAlternativeBody(string p_html)
        {
            if (string.IsNullOrEmpty(p_html))
            {
                return false;
            }
            m_htmlBody = p_html;
            m_bodyChanged = true;
            return true;
        }

        /// <summary>
        /// Attaches a file; returns its content type, or null when the file cannot be read.
        /// </summary>
        public string AddFileAttachment(string p_filePath)
        {
            try
            {
                MimePart attachment = new MimePart(MimeTypes.GetMimeType(p_filePath));
                attachment.Content = new MimeContent(new MemoryStream(File.ReadAllBytes(p_filePath)));
                attachment.ContentDisposition = new ContentDisposition(ContentDisposition.Attachment);
                attachment.ContentTransferEncoding = ContentEncoding.Base64;
                attachment.FileName = Path.GetFileName(p_filePath);
                m_attachments.Add(attachment);
                m_bodyChanged = true;
                return attachment.ContentType.MimeType;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public int NumAttachments
        {
            get { return m_attachments.Count; }
        }

        public string GetAttachmentFilename(int p_index)
        {
            MimeEntity attachment = m_attachments[p_index];
            MimePart part = attachment as MimePart;
            if (null != part)
            {
                return part.FileName;
            }
            return attachment.ContentDisposition?.FileName ?? attachment.ContentType.Name;
        }

        /// <summary>
        /// The decoded bytes of an attachment; an attached message gives its MIME text.
        /// </summary>
        public byte[] GetAttachmentData(int p_index)
        {
            MimeEntity attachment = m_attachments[p_index];
            using (MemoryStream stream = new MemoryStream())
            {
                MimePart part = attachment as MimePart;
                if (null != part)
                {
                    part.Content.DecodeTo(stream);
                }
                else if (attachment is MessagePart)
                {
                    ((MessagePart)attachment).Message.WriteTo(stream);
                }
                else
                {
                    attachment.WriteTo(stream);
                }
                return stream.ToArray();
            }
        }

        public int GetAttachmentSize(int p_index)
        {
            return GetAttachmentData(p_index).Length;
        }

        private MailboxAddress GetSender()
        {
            foreach (MailboxAddress mailbox in m_message.From.Mailboxes)
            {
                return mailbox;
            }
            return new MailboxAddress(string.Empty, string.Empty);
        }

        private void SetSender(string p_name, string p_address)
        {
            m_message.From.Clear();
            m_message.From.Add(new MailboxAddress(p_name ?? string.Empty, p_address ?? string.Empty));
        }

        private static bool AddAddresses(InternetAddressList p_list, string p_addresses)
        {
            InternetAddressList parsed;
            if (string.IsNullOrEmpty(p_addresses) || !InternetAddressList.TryParse(p_addresses, out parsed))
            {
                return false;
            }
            p_list.AddRange(parsed);
            return true;
        }
    }
}
