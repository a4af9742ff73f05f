/*
 * Checks each tab of the mail preview through its own view and presenter, using one sample mail.
 * Some views write files for the browser or the hex dump: the HTML body goes to report.mht in
 * SysPreviewTabControl.PreviewFolderPath, and the .eml goes under AppDestinationPath. Attachment
 * bytes are not held by the views but fetched from the host through OnRequestItem. The MIME view's
 * text is parsed back with MimeKit, so the check is on the message structure rather than on exact
 * text. Comments flow in from OnGetComments and out through OnSubmitComments.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CoreDataTree.UI.MailPreview;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Widgets.SysMessagingPreviewList.TabControls;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.View;
using MimeKit;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Widgets.Tests
{
    /// <summary>
    /// The tabs of the mail preview, each through its own view and presenter.
    /// </summary>
    public class MailPreviewTests
    {
        [Fact]
        public void NormalViewShowsHeadersHtmlBodyAndAttachmentWhoseBytesComeOnDemand()
        {
            Mail mail = Sample.Mail();
            NormalMailView view = new NormalMailView();
            // The view asks the host for an attachment by id, and this handler answers with the
            // mail's matching attachment.
            view.OnRequestItem += id => mail.Attachments.Cast<Attachment>().Single(attachment => attachment.Attachment_ID == id);

            Assert.True(Sample.Show(view, mail));

            MailControl mailControl = Sample.Find<MailControl>(view);
            string text = Sample.Text(mailControl);
            // SentOn is formatted with the current culture, the same way on both sides.
            foreach (string value in new[] { "ann@example.com", "bob@example.org", "carol@example.org", "Quarterly report", mail.SentOn.ToString() })
            {
                Assert.Contains(value, text);
            }
            // The HTML body is handed to the browser as a file written from the mail.
            Assert.Contains("<b>report</b>", File.ReadAllText(Path.Combine(SysPreviewTabControl.PreviewFolderPath, "report.mht")));
            // The first toolbar item is the attachment's button, labelled with its file name.
            ToolStripItem attachmentButton = Sample.Find<ToolStrip>(mailControl).Items[0];
            Assert.Equal("notes.txt", attachmentButton.Text);
            mailControl.ShowAttachmentPreview = MailControl.PreviewAttachment.FromPreview;
            // In FromPreview mode the click handler writes the attachment into MailControl's own
            // preview folder, which is a different path from the tab control's.
            mailControl.AttachmentPreview_Click(attachmentButton, EventArgs.Empty);
            Assert.Equal(Sample.NotesBytes, File.ReadAllBytes(Path.Combine(MailControl.m_strPreViewFolderPath, "notes.txt")));
        }

        [Fact]
        public void NormalViewPreviewsAnHtmlBodyGivenAsBytesWithAQuotedCharset()
        {
            Mail mail = Sample.Mail();
            // The body is given only as bytes, and the meta tag names its charset in quotes.
            mail.ByteArrHtmlBody = Encoding.UTF8.GetBytes("<html><head><meta charset=\"utf-8\"></head><body><b>report</b></body></html>");
            Assert.True(Sample.Show(new NormalMailView(), mail));
            Assert.Contains("<b>report</b>", File.ReadAllText(Path.Combine(SysPreviewTabControl.PreviewFolderPath, "report.mht")));
        }

        [Fact]
        public void MessageHeaderViewShowsTheInternetHeaders()
        {
            MessageHeaderView view = new MessageHeaderView();
            Assert.True(Sample.Show(view, Sample.Mail()));
            string text = Sample.Text(view);
            Assert.Contains("Received: from client.example.com (client.example.com [192.0.2.10])", text);
            Assert.Contains("Subject: Quarterly report", text);
        }

        [Fact]
        public void MimeViewGivesTheMessagesMimeText()
        {
            MIMEView view = new MIMEView();
            Assert.True(Sample.Show(view, Sample.Mail()));

            // The text box holds the full MIME text, so MimeKit can load it as a message.
            MimeMessage message = MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(Sample.Find<TextBoxBase>(view).Text)));
            Assert.Equal("Quarterly report", message.Subject);
            // A single Subject header shows that it was written only once.
            Assert.Single(message.Headers, header => header.Id == HeaderId.Subject);
            Assert.Equal("ann@example.com", message.From.Mailboxes.Single().Address);
            // The sample mail has three Received headers, and all three must survive.
            Assert.Equal(3, message.Headers.Count(header => header.Id == HeaderId.Received));
            Assert.Contains("<b>report</b>", message.HtmlBody);
            Assert.Equal("notes.txt", message.Attachments.Single().ContentDisposition.FileName);
        }

        [Fact]
        public void EmailHopViewGivesOneHopPerReceivedHeaderInTheOrderTravelled()
        {
            EmailHopView view = new EmailHopView();
            Assert.True(Sample.Show(view, Sample.Mail()));

            // Cells 1 and 4 of each row are the hop's from and to values. The to value is trimmed
            // because it may carry spaces.
            string[] hops = Sample.Find<DataGridView>(view).Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value + " > " + Convert.ToString(row.Cells[4].Value).Trim()).ToArray();
            // The hops run oldest first, and each hop's to value is the next hop's from value.
            Assert.Equal(new[] { "192.0.2.10 > 192.0.2.20", "192.0.2.20 > 192.0.2.30", "192.0.2.30 > EXAMPLE.ORG" }, hops);
        }

        [Fact]
        public void HtmlAndRtfViewsShowTheBodiesSource()
        {
            Mail mail = Sample.Mail();
            HTMLView htmlView = new HTMLView();
            RTFView rtfView = new RTFView();
            Assert.True(Sample.Show(htmlView, mail));
            Assert.True(Sample.Show(rtfView, mail));
            Assert.Contains(mail.HTMLBody, Sample.Text(htmlView));
            Assert.Contains(mail.RTFBody, Sample.Text(rtfView));
        }

        [Fact]
        public void AttachmentViewListsTheAttachmentsAndAsksTheHostForTheFirstToPreview()
        {
            Mail mail = Sample.Mail();
            AttachmentView view = new AttachmentView();
            object requestedID = null;
            // The handler returns null, so only the request itself is checked, not a preview.
            view.OnRequestItem += id => { requestedID = id; return null; };

            Sample.Show(view, mail);

            Assert.Contains("notes.txt", Sample.Rows(Sample.Find<SysDataGridView>(view)).Single());
            // The view must pass the attachment's own id object, which Assert.Same checks.
            Assert.Same(((Attachment)mail.Attachments[0]).Attachment_ID, requestedID);
        }

        [Fact]
        public void HexViewDumpsTheMailsFile()
        {
            // The tab control is built only to use its m_hexView with its presenter.
            SysMailPreviewTabControl tabControl = new SysMailPreviewTabControl();
            Mail mail = Sample.Mail();
            // A mail not yet written as an .eml file: the hex view dumps the one written for it.
            mail.m_strEMLFilePath = "report.eml";
            Assert.True(Sample.Show(tabControl.m_hexView, mail));
            // The .eml is written under AppDestinationPath with the name set in m_strEMLFilePath.
            byte[] written = File.ReadAllBytes(Path.Combine(SysPreviewTabControl.AppDestinationPath, "report.eml"));
            // The dump's first line must start with offset zero and show the file's first 16 bytes
            // in hex.
            Assert.Contains("00000000  " + string.Join(" ", written.Take(16).Select(b => b.ToString("X2"))) + "  ", Sample.Text(tabControl.m_hexView));
        }

        [Fact]
        public void PropertiesViewShowsTheMailsValues()
        {
            SysMailPreviewTabControl tabControl = new SysMailPreviewTabControl();
            Mail mail = Sample.Mail();
            // Received by a mailbox other than the one it was sent to.
            mail.ReceivedByEmailAddress = "desk@example.org";
            Sample.Show(tabControl.m_mailPropertiesView, mail);

            string[] values = Sample.Properties(tabControl.m_mailPropertiesView);
            // Among the values shown are the message class, the message id, a recipient and the
            // subject.
            foreach (string value in new[] { "75322DA4AA4E2F3674CE0194956F8A3E", "IPM.Note", "report-1@example.com", "bob@example.org", "Quarterly report" })
            {
                Assert.Contains(value, values);
            }
            // The represented sender's email comes from ReceivedByEmailAddress, not from the
            // sender's address.
            Assert.Equal("desk@example.org", Sample.Property(tabControl.m_mailPropertiesView, "Represented sender", "Email"));
        }

        [Fact]
        public void CommentsViewShowsTheHostsCommentsAndSubmitsTheEdit()
        {
            SysMailPreviewTabControl tabControl = new SysMailPreviewTabControl();
            string submitted = null;
            // The host supplies the existing comments, and the view shows them in its text box.
            tabControl.OnGetComments += () => "First look.";
            tabControl.OnSubmitComments += comments => submitted = comments;

            Assert.True(Sample.Show(tabControl.m_commentsView, Sample.Mail()));
            // Button.PerformClick acts only on a button that can be selected, so the view is put
            // on a shown form first.
            new Form { Controls = { tabControl.m_commentsView } }.Show();
            RichTextBox box = Sample.Find<RichTextBox>(tabControl.m_commentsView);
            Assert.Equal("First look.", box.Text);
            box.Text = "Checked.";
            // The click submits the edited text through OnSubmitComments.
            Sample.Find<Button>(tabControl.m_commentsView).PerformClick();
            Assert.Equal("Checked.", submitted);
        }
    }
}
