/*
 * Writes a sample mail to an .eml file in a new temp work folder, reads it back into a Mail with
 * its headers, MD5 and decoded attachments, and builds one contact with an attachment of its own.
 * The static fields m_mail, m_contact, m_folderID and m_comments are what every event handler
 * reads. The controls go on tab pages of one form and get their items in the form's Shown handler.
 * Application.Run blocks until the form closes, and the whole work folder is then deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using CoreDataTree.UI.MailPreview;
using GalneVan.Widgets.SysMessagingPreviewList;
using GalneVan.Widgets.SysMessagingPreviewList.Contacts;
using GalneVan.Widgets.SysMessagingPreviewList.TabControls;
using MimeKit;
using TORTEZA.SysMessagingItems;

namespace MailPreviewExample
{
    /// <summary>
    /// Does a host's part for the mail-preview controls: writes a mail with an HTML body, a text
    /// attachment and three Received headers as an .eml file, reads it back into a Mail, makes a
    /// contact, and shows them in the mail, attachment and contact preview tab controls, the mail
    /// list and the contact browser, one tab each. The files go to a private temp folder.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Every id in the example is built from this folder: the mail's ItemID, the ContactID and
        /// the contact browser's selection. MakeAttachment repeats its three names as literal
        /// strings, so a change here must be made there too.
        /// </summary>
        private static readonly FolderID m_folderID = new FolderID(new MailboxID("Reader1", "Mailbox1"), "Inbox");
        /// <summary>
        /// Set in Main before any control is created; the event handlers and the Shown handler read
        /// it.
        /// </summary>
        private static Mail m_mail;
        private static ContactItem m_contact;
        /// <summary>
        /// One comments text shared by all three preview controls: a submit from any of them
        /// replaces it, and every later request returns the new text.
        /// </summary>
        private static string m_comments = "Checked by the example host.";

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // A new GUID in "N" form (32 hex digits, no dashes) gives each run its own folder, so
            // runs do not share files.
            string workFolder = Path.Combine(Path.GetTempPath(), "MailPreviewExample-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(workFolder);
            // The preview folder is emptied on every attachment preview, so it holds nothing else.
            SysPreviewTabControl.PreviewFolderPath = Path.Combine(workFolder, "Preview");
            // Placed under the work folder so the recursive delete at the end removes it too;
            // unlike the preview folder, it is not created here.
            SysPreviewTabControl.AppDestinationPath = Path.Combine(workFolder, "Output");
            Directory.CreateDirectory(SysPreviewTabControl.PreviewFolderPath);
            // WriteSampleEml returns the path it wrote, so the file exists before ReadMail loads
            // it. The .eml stays in place because the Mail keeps its path and size.
            m_mail = ReadMail(WriteSampleEml(Path.Combine(workFolder, "Quarterly report.eml")));
            m_contact = MakeContact();

            Application.EnableVisualStyles();
            Form form = new Form { Text = "Mail preview example", Size = new Size(1000, 700) };
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            form.Controls.Add(tabs);

            // The normal, hex, properties and comments tabs are shown unless turned off.
            SysMailPreviewTabControl mailPreview = new SysMailPreviewTabControl();
            // Only these six views are set; the initializer leaves every other flag at its
            // default.
            mailPreview.TabsVisibility = new SysPreviewTabControl.TabsVisibilityDetails
            {
                MessageHeaderView = true, MIMEView = true, EmailHopView = true, HTMLView = true, RTFView = true, AttachmentView = true,
            };
            AnswerEvents(mailPreview);
            AddPage(tabs, "Mail preview", mailPreview);

            SysAttachmentPreviewTabControl attachmentPreview = new SysAttachmentPreviewTabControl();
            // The mail views and comments are switched off explicitly, so this control shows only
            // attachment data.
            attachmentPreview.TabsVisibility = new SysPreviewTabControl.TabsVisibilityDetails
            {
                AttachmentView = true, AttachmentPropertiesView = true, NormalMailView = false, MailPropertiesView = false, CommentsView = false,
            };
            AnswerEvents(attachmentPreview);
            AddPage(tabs, "Attachment preview", attachmentPreview);

            SysContactPreviewTabControl contactPreview = new SysContactPreviewTabControl();
            AnswerEvents(contactPreview);
            // This control has no TabsVisibility: its tabs are chosen once it has loaded.
            contactPreview.Load += delegate { contactPreview.ShowAllContactTabs(); };
            AddPage(tabs, "Contact preview", contactPreview);

            DataTable mailRows = new DataTable();
            mailRows.Columns.Add("Select All", typeof(bool));
            mailRows.Columns.Add("From");
            mailRows.Columns.Add("Subject");
            mailRows.Columns.Add("Received");
            // The last column holds the Mail object itself and is marked hidden. Row values below
            // must follow the column order: tick, sender, subject, sent time as current-culture
            // text, mail.
            mailRows.Columns.Add("Tag", typeof(object)).ExtendedProperties["Hidden"] = true;
            mailRows.Rows.Add(false, m_mail.SenderName, m_mail.Subject, m_mail.SentOn.ToString(), m_mail);
            MailsViewUserControl mailList = new MailsViewUserControl(mailRows) { Dock = DockStyle.Fill };
            // A row click shows that row's mail in the mail preview; the rows go in once the list
            // has made its header tick box.
            mailList.eGetMailObject += item => mailPreview.SetObjectToView(item);
            mailList.Load += delegate { mailList.AssignDataTable(mailRows); };
            AddPage(tabs, "Mail list", mailList);

            SysContactControl contactBrowser = new SysContactControl { Dock = DockStyle.Fill };
            contactBrowser.OnFetchingListContact += id => m_contact;
            contactBrowser.OnFetchingBusinessContact += id => m_contact;
            contactBrowser.OnGetHighlightTokens += GetHighlightTokens;
            AddPage(tabs, "Contacts", contactBrowser);

            // Items are handed over once the form is on screen and every page exists.
            // Attachments[0] relies on ReadMail having found at least one attachment, here
            // notes.txt.
            form.Shown += delegate
            {
                mailPreview.SetObjectToView(m_mail);
                attachmentPreview.SetObjectToView(m_mail.Attachments[0]);
                contactPreview.SetObjectToView(m_contact);
                // The contact is placed in m_folderID before that folder is selected by its unique
                // id.
                contactBrowser.AddContact(m_contact, m_folderID);
                contactBrowser.SetContactOfSelectedFolder(m_folderID.GetUniqueFolderID());
            };
            Application.Run(form);
            // Reached only after the form closes; it removes the .eml, preview and output files
            // together.
            Directory.Delete(workFolder, true);
        }

        private static void AddPage(TabControl p_tabs, string p_text, Control p_control)
        {
            TabPage page = new TabPage(p_text);
            page.Controls.Add(p_control);
            p_tabs.TabPages.Add(page);
        }

        /// <summary>
        /// Answers what a preview control asks its host: the attachment behind an attachment id,
        /// search hits to highlight, and the item's comments.
        /// </summary>
        private static void AnswerEvents(SysPreviewTabControl p_preview)
        {
            // ArrayList is non-generic, hence the Cast calls. The mail's attachments are searched
            // before the contact's, and null is returned when no id matches.
            p_preview.OnRequestItem += id => m_mail.Attachments.Cast<Attachment>().Concat(m_contact.Attachments.Cast<Attachment>()).FirstOrDefault(attachment => attachment.Attachment_ID == id);
            p_preview.OnGetHighlightTokens += GetHighlightTokens;
            p_preview.OnGetComments += () => m_comments;
            p_preview.OnSubmitComments += comments => m_comments = comments;
        }

        /// <summary>
        /// The search hit "report", marked in every field.
        /// </summary>
        private static Dictionary<string, HighlightTokens[]> GetHighlightTokens()
        {
            // A new dictionary is built on each call. The token "report" occurs in the subject,
            // both bodies, notes.txt and the contact's body.
            return new Dictionary<string, HighlightTokens[]> { { string.Empty, new[] { new HighlightTokens("report", Color.Yellow) } } };
        }

        /// <summary>
        /// Writes a mail that travelled over three relays, with an HTML and a text body and a text
        /// attachment.
        /// </summary>
        private static string WriteSampleEml(string p_emlPath)
        {
            MimeMessage message = new MimeMessage();
            // Added newest first, as relays prepend them: C3 by mx at 10:00:09, B2 by relay at
            // 10:00:05, A1 from the client at 10:00:01. That gives a hop path of client, relay,
            // mx, example.org with four seconds per hop.
            message.Headers.Add("Received", "from mx.example.net (mx.example.net [192.0.2.30]) by example.org with ESMTP id C3; Tue, 14 May 2024 10:00:09 +0000");
            message.Headers.Add("Received", "from relay.example.net (relay.example.net [192.0.2.20]) by mx.example.net with ESMTP id B2; Tue, 14 May 2024 10:00:05 +0000");
            message.Headers.Add("Received", "from client.example.com (client.example.com [192.0.2.10]) by relay.example.net with ESMTP id A1; Tue, 14 May 2024 10:00:01 +0000");
            message.From.Add(new MailboxAddress("Ann Sender", "ann@example.com"));
            message.To.Add(new MailboxAddress("Bob Receiver", "bob@example.org"));
            message.Cc.Add(new MailboxAddress("Carol Copy", "carol@example.org"));
            message.Subject = "Quarterly report";
            // 10:00:00 UTC, one second before the first hop.
            message.Date = new DateTimeOffset(2024, 5, 14, 10, 0, 0, TimeSpan.Zero);
            message.MessageId = "report-1@example.com";
            BodyBuilder body = new BodyBuilder();
            body.HtmlBody = "<html><body><h2>Quarterly report</h2><p>Hello Bob, the <b>report</b> is attached.</p></body></html>";
            body.TextBody = "Hello Bob, the report is attached.";
            body.Attachments.Add("notes.txt", System.Text.Encoding.UTF8.GetBytes("Notes on the quarterly report.\r\nSales rose by 4 percent.\r\n"));
            // With a text body, an HTML body and an attachment, MimeKit builds multipart/mixed
            // holding a multipart/alternative part plus the attachment.
            message.Body = body.ToMessageBody();
            message.WriteTo(p_emlPath);
            return p_emlPath;
        }

        /// <summary>
        /// Reads an .eml file into a Mail as a host's store would hand it over.
        /// </summary>
        private static Mail ReadMail(string p_emlPath)
        {
            MimeMessage message = MimeMessage.Load(p_emlPath);
            // First() throws if the From list has no mailbox; To is read the same way below.
            MailboxAddress sender = message.From.Mailboxes.First();
            // Item id "1" must match the id passed to MakeAttachment below. SentOn and
            // ReceivedDateTime both come from the Date header in UTC. Size is the file length cast
            // to int.
            Mail mail = new Mail
            {
                m_objMail_ID = new ItemID(m_folderID, "1"),
                m_strEMLFilePath = p_emlPath,
                m_dictInternetHeaderProps = new Dictionary<string, ArrayList>(),
                MessageClass = "IPM.Note",
                Subject = message.Subject,
                SenderName = sender.Name,
                SenderEmailAddress = sender.Address,
                SenderEmailType = "SMTP",
                To = message.To.ToString(),
                CC = message.Cc.ToString(),
                ReceivedByName = message.To.Mailboxes.First().Name,
                ReceivedByEmailAddress = message.To.Mailboxes.First().Address,
                SentOn = message.Date.UtcDateTime,
                ReceivedDateTime = message.Date.UtcDateTime,
                InternetMessageID = message.MessageId,
                HTMLBody = message.HtmlBody,
                Body = message.TextBody,
                Importance = 1,
                Size = (int)new FileInfo(p_emlPath).Length,
                Attachments = new ArrayList(),
            };
            using (MD5 md5 = MD5.Create())
            {
                // The 16-byte hash becomes "AB-CD-…" from BitConverter, 47 characters with dashes.
                // Removing the dashes leaves 32 upper-case hex digits.
                mail.MD5 = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(p_emlPath))).Replace("-", string.Empty);
            }
            // Values are grouped by field name in file order, so the three Received headers share
            // one list, newest first. The default comparer is case-sensitive: "received" and
            // "Received" would become separate keys.
            foreach (Header header in message.Headers)
            {
                if (!mail.m_dictInternetHeaderProps.ContainsKey(header.Field))
                {
                    mail.m_dictInternetHeaderProps[header.Field] = new ArrayList();
                }
                mail.m_dictInternetHeaderProps[header.Field].Add(header.Value);
            }
            // Only MimePart attachments are taken; attached messages are skipped.
            foreach (MimePart part in message.Attachments.OfType<MimePart>())
            {
                MemoryStream bytes = new MemoryStream();
                // DecodeTo undoes the transfer encoding, such as base64, so the attachment holds
                // the raw file bytes.
                part.Content.DecodeTo(bytes);
                // The current count becomes the index, numbering attachments "0", "1"… in order;
                // each takes the mail's sent time.
                mail.Attachments.Add(MakeAttachment("1", mail.Attachments.Count, part.FileName, bytes.ToArray(), mail.SentOn));
            }
            return mail;
        }

        /// <summary>
        /// Extension keeps the dot, for example ".txt". Both timestamps get the same time, and
        /// FileSize is the byte count.
        /// </summary>
        private static Attachment MakeAttachment(string p_itemID, int p_index, string p_fileName, byte[] p_bytes, DateTime p_time)
        {
            return new Attachment
            {
                Attachment_ID = new AttachmentID("Reader1", "Mailbox1", "Inbox", p_itemID, p_index.ToString()),
                FileName = p_fileName,
                DisplayName = p_fileName,
                Extension = Path.GetExtension(p_fileName),
                AsArray = p_bytes,
                FileSize = p_bytes.Length,
                CreationTime = p_time,
                LastModificationTime = p_time,
            };
        }

        /// <summary>
        /// Mirrors the mail's sender (same name and address). The attachment's item id "C1" and
        /// index 0 match this ContactID, so OnRequestItem can find it.
        /// </summary>
        private static ContactItem MakeContact()
        {
            return new ContactItem
            {
                Contact_ID = new ContactID(m_folderID, "C1"),
                MessageClass = "IPM.Contact",
                Subject = "Ann Sender",
                FirstName = "Ann",
                LastName = "Sender",
                FullName = "Ann Sender",
                CompanyName = "Example Ltd",
                JobTitle = "Report writer",
                Email1Address = "ann@example.com",
                BusinessTelephoneNumber = "+1 555 0100",
                MobileTelephoneNumber = "+1 555 0101",
                BusinessAddress = "1 Main Street",
                BusinessAddressCity = "Springfield",
                Body = "Writes the quarterly report.",
                CreationTime = new DateTime(2024, 1, 2),
                Attachments = new ArrayList { MakeAttachment("C1", 0, "directions.txt", System.Text.Encoding.UTF8.GetBytes("1 Main Street, second floor.\r\n"), new DateTime(2024, 1, 2)) },
            };
        }
    }
}
