/*
 * Checks the attachment and contact views, and the three preview tab controls. Each view is paired
 * with a presenter, given a sample item, and then read for what it shows. For attachments, the
 * check also covers the file written to SysPreviewTabControl.PreviewFolderPath for the browser.
 * The tab control tests set which tabs to show and then check the names and order of the pages
 * left.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneVan.Widgets.SysMessagingPreviewList.TabControls;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.View;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace Widgets.Tests
{
    /// <summary>
    /// The attachment and contact tabs, and the three preview tab controls as a host uses them.
    /// </summary>
    public class AttachmentAndContactPreviewTests
    {
        [Fact]
        public void AttachmentPreviewWritesTheFileIntoThePreviewFolderForTheBrowser()
        {
            NormalAttachmentView view = new NormalAttachmentView();
            // The view is put on a shown form before the item is given to it.
            new Form { Controls = { view } }.Show();
            Sample.Show(view, Sample.Attachment("1"));
            // The preview file is named Attachment.txt, not after the attachment's own name.
            string previewFile = Path.Combine(SysPreviewTabControl.PreviewFolderPath, "Attachment.txt");
            Assert.Equal(Sample.NotesBytes, File.ReadAllBytes(previewFile));
            // A text file is shown in the browser, not in the PDF or Office stand-ins.
            Assert.True(Sample.Find<WebBrowser>(view).Visible);
        }

        [Fact]
        public void AttachmentPropertiesAndHexShowTheAttachment()
        {
            // One PropertiesView or HexView class serves every item type; the presenter set
            // through ObjViewPresenter decides what it reads from the item.
            PropertiesView properties = new PropertiesView { ObjViewPresenter = new AttachmentPropertyViewPresenter() };
            HexView hex = new HexView { ObjViewPresenter = new AttachmentHexViewPresenter() };
            Assert.True(Sample.Show(properties, Sample.Attachment("1")));
            Assert.True(Sample.Show(hex, Sample.Attachment("1")));
            Assert.Contains("notes.txt", Sample.Properties(properties));
            // Each hex line is an eight-digit offset, two spaces, sixteen bytes in hex, two
            // spaces, and the same bytes as text.
            Assert.Contains("00000000  53 61 6C 65 73 20 72 6F 73 65 20 62 79 20 34 20  Sales rose by 4 ", Sample.Text(hex));
        }

        [Fact]
        public void ContactViewAndPropertiesShowTheContactsValues()
        {
            NormalContactView view = new NormalContactView();
            PropertiesView properties = new PropertiesView { ObjViewPresenter = new ContactPropertyViewPresenter() };
            Assert.True(Sample.Show(view, Sample.Contact()));
            Assert.True(Sample.Show(properties, Sample.Contact()));
            foreach (string value in new[] { "Ann Sender", "Example Ltd", "ann@example.com", "+1 555 0101" })
            {
                Assert.Contains(value, Sample.Text(view));
            }
            Assert.Contains("Sender", Sample.Properties(properties));
            Assert.Contains("+1 555 0101", Sample.Properties(properties));
            // A contact that has been read.
            Assert.Equal("YES", Sample.Property(properties, "Message flags", "Read"));
        }

        [Fact]
        public void MailTabControlShowsTheTabsTheHostChoseAndLoadsTheMail()
        {
            // The visibility settings take effect when the control is hosted: the hex tab is left
            // out and the hop tab is added.
            SysMailPreviewTabControl preview = new SysMailPreviewTabControl { TabsVisibility = new SysPreviewTabControl.TabsVisibilityDetails { HexView = false, EmailHopView = true } };
            Sample.Host(preview, Sample.Mail());
            Assert.Equal(new[] { "m_normalMailView", "m_mailPropertiesView", "m_emailHopView", "m_commentsView" }, Sample.Tabs(preview));
            Assert.Equal("Email Hop View", preview.m_tabControl.TabPages["m_emailHopView"].Text);
            Assert.Contains("Quarterly report", Sample.Text(preview.m_normalMailView));

            // Turning a tab off after hosting removes just that page, and the others keep their
            // order.
            preview.ShowMailPropertiesView = false;
            Assert.Equal(new[] { "m_normalMailView", "m_emailHopView", "m_commentsView" }, Sample.Tabs(preview));
        }

        [Fact]
        public void AttachmentTabControlPreviewsTheAttachment()
        {
            SysAttachmentPreviewTabControl preview = new SysAttachmentPreviewTabControl { TabsVisibility = new SysPreviewTabControl.TabsVisibilityDetails { AttachmentView = true, AttachmentPropertiesView = true, NormalMailView = false, MailPropertiesView = false, CommentsView = false } };
            string previewFile = Path.Combine(SysPreviewTabControl.PreviewFolderPath, "Attachment.txt");
            // The old preview file is deleted first, so the bytes checked are the ones written by
            // this hosting.
            File.Delete(previewFile);
            Sample.Host(preview, Sample.Attachment("1"));
            // Only these three pages remain, in this order, after the mail and comments tabs are
            // turned off.
            Assert.Equal(new[] { "m_normalAttachmentView", "m_hexView", "m_attachmentPropertiesView" }, Sample.Tabs(preview));
            Assert.Equal(Sample.NotesBytes, File.ReadAllBytes(previewFile));
        }

        [Fact]
        public void ContactTabControlShowsTheContactAndItsAttachments()
        {
            SysContactPreviewTabControl preview = new SysContactPreviewTabControl();
            // ShowAllContactTabs runs from the Load handler, so it acts once the control is
            // hosted.
            preview.Load += delegate { preview.ShowAllContactTabs(); };
            ContactItem contact = Sample.Contact();
            Sample.Host(preview, contact);
            Assert.Equal(new[] { "normalContactView1", "m_ContactPropertyView", "m_ObjAttachmentView" }, Sample.Tabs(preview));
            Assert.Contains("Example Ltd", Sample.Text(preview.m_tabControl.TabPages[0]));

            // The attachment page's grid is looked for only after its tab is selected, and it is
            // then waited for through Pump.
            preview.m_tabControl.SelectedIndex = 2;
            Sample.Pump(() => Sample.Find<DataGridView>(preview.m_tabControl.TabPages[2]) != null);
            // The contact has a single attachment row, and that row names the file.
            Assert.Contains("notes.txt", Sample.Rows(Sample.Find<DataGridView>(preview.m_tabControl.TabPages[2])).Single());
        }
    }
}
