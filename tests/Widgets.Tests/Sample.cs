using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GalneVan.Widgets.SysMessagingPreviewList.TabControls;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.View;
using TORTEZA.SysMessagingItems;

// The controls share one UI thread's worth of state under Mono: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Widgets.Tests
{
    /// <summary>
    /// Items as a host fills them, and the steps a preview tab takes to show one.
    /// </summary>
    internal static class Sample
    {
        internal static readonly string Folder = Path.Combine(Path.GetTempPath(), "Widgets.Tests-" + Guid.NewGuid().ToString("N"));
        internal static readonly FolderID Inbox = new FolderID(new MailboxID("R1", "M1"), "Inbox");
        internal static readonly byte[] NotesBytes = Encoding.ASCII.GetBytes("Sales rose by 4 percent.");

        static Sample()
        {
            // The preview folder is emptied on every attachment preview: the tests' own.
            SysPreviewTabControl.PreviewFolderPath = Path.Combine(Folder, "Preview");
            SysPreviewTabControl.AppDestinationPath = Path.Combine(Folder, "Output");
            Directory.CreateDirectory(SysPreviewTabControl.PreviewFolderPath);
            AppDomain.CurrentDomain.DomainUnload += delegate { Directory.Delete(Folder, true); };
        }

        internal static Attachment Attachment(string p_itemID)
        {
            return new Attachment
            {
                Attachment_ID = new AttachmentID("R1", "M1", "Inbox", p_itemID, "0"),
                FileName = "notes.txt",
                Extension = ".txt",
                AsArray = NotesBytes,
                FileSize = NotesBytes.Length,
                CreationTime = new DateTime(2024, 5, 14),
            };
        }

        /// <summary>
        /// A mail that came over three relays, newest Received header first, with its .eml file.
        /// </summary>
        internal static Mail Mail()
        {
            Mail mail = new Mail
            {
                m_objMail_ID = new ItemID(Inbox, "1"),
                m_strEMLFilePath = Path.Combine(Folder, "report.eml"),
                m_dictInternetHeaderProps = new Dictionary<string, ArrayList>
                {
                    { "Received", new ArrayList {
                        "from mx.example.net (mx.example.net [192.0.2.30]) by example.org with ESMTP id C3; Tue, 14 May 2024 10:00:09 +0000",
                        "from relay.example.net (relay.example.net [192.0.2.20]) by mx.example.net with ESMTP id B2; Tue, 14 May 2024 10:00:05 +0000",
                        "from client.example.com (client.example.com [192.0.2.10]) by relay.example.net with ESMTP id A1; Tue, 14 May 2024 10:00:01 +0000" } },
                    { "Subject", new ArrayList { "Quarterly report" } },
                },
                MessageClass = "IPM.Note",
                Subject = "Quarterly report",
                SenderName = "Ann Sender",
                SenderEmailAddress = "ann@example.com",
                To = "bob@example.org",
                CC = "carol@example.org",
                SentOn = new DateTime(2024, 5, 14, 10, 0, 0),
                InternetMessageID = "report-1@example.com",
                MD5 = "75322DA4AA4E2F3674CE0194956F8A3E",
                HTMLBody = "<html><body><p>The <b>report</b> is attached.</p></body></html>",
                RTFBody = @"{\rtf1\ansi The report is attached.\par}",
                Size = 1347,
                Attachments = new ArrayList(),
            };
            mail.Attachments.Add(Attachment("1"));
            Directory.CreateDirectory(Folder);
            File.WriteAllText(mail.m_strEMLFilePath, "Subject: Quarterly report\r\n\r\nThe report is attached.\r\n");
            return mail;
        }

        internal static ContactItem Contact()
        {
            return new ContactItem
            {
                Contact_ID = new ContactID(Inbox, "C1"),
                MessageClass = "IPM.Contact",
                FirstName = "Ann",
                LastName = "Sender",
                FullName = "Ann Sender",
                CompanyName = "Example Ltd",
                Email1Address = "ann@example.com",
                MobileTelephoneNumber = "+1 555 0101",
                Attachments = new ArrayList { Attachment("C1") },
            };
        }

        /// <summary>
        /// What a tab does for an item: its presenter makes the details (on a worker thread in
        /// the tab control), then the view shows them.
        /// </summary>
        internal static bool Show(ViewUserControl p_view, object p_item)
        {
            return p_view.LoadViewDetails(p_view.ObjViewPresenter.InitViewDetails(p_item));
        }

        /// <summary>
        /// What a host does: shows the preview in a window and hands it the item, then waits
        /// until the preview reports the first tab loaded.
        /// </summary>
        internal static void Host(SysPreviewTabControl p_preview, object p_item)
        {
            bool loaded = false;
            p_preview.OnHideProcessing += itemType => loaded = true;
            new Form { Controls = { p_preview } }.Show();
            p_preview.SetObjectToView(p_item);
            Pump(() => loaded);
        }

        internal static void Pump(Func<bool> p_done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); !p_done() && DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// The names of the views on the tabs a preview shows, in order.
        /// </summary>
        internal static string[] Tabs(SysPreviewTabControl p_preview)
        {
            return p_preview.m_tabControl.TabPages.Cast<TabPage>().Select(page => page.Controls[0].Name).ToArray();
        }

        /// <summary>
        /// The texts of the control and every control in it.
        /// </summary>
        internal static string Text(Control p_control)
        {
            return p_control.Text + "\n" + string.Join("\n", p_control.Controls.Cast<Control>().Select(Text));
        }

        internal static T Find<T>(Control p_control) where T : Control
        {
            return p_control as T ?? p_control.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => null != found);
        }

        /// <summary>
        /// The values a properties view's grid shows.
        /// </summary>
        internal static string[] Properties(PropertiesView p_view)
        {
            object shown = Find<PropertyGrid>(p_view).SelectedObject;
            PropertyDescriptorCollection properties = shown is ICustomTypeDescriptor ? ((ICustomTypeDescriptor)shown).GetProperties(new Attribute[0]) : TypeDescriptor.GetProperties(shown);
            return properties.Cast<PropertyDescriptor>().Select(property => Convert.ToString(property.GetValue(shown))).ToArray();
        }

        /// <summary>
        /// The value a properties view's grid shows in the named row of the named category.
        /// </summary>
        internal static string Property(PropertiesView p_view, string p_category, string p_name)
        {
            ICustomTypeDescriptor shown = (ICustomTypeDescriptor)Find<PropertyGrid>(p_view).SelectedObject;
            return Convert.ToString(shown.GetProperties(new Attribute[0]).Cast<PropertyDescriptor>().Single(property => property.Category == p_category && property.DisplayName == p_name).GetValue(shown));
        }

        /// <summary>
        /// The cell values of a grid, row by row, each row's cells joined by "|".
        /// </summary>
        internal static string[] Rows(DataGridView p_grid)
        {
            return p_grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value)))).ToArray();
        }
    }
}
