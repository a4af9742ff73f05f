using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CoreDataTree.UI.MailPreview
{
    /// <summary>
    /// Shows one mail as a mail client does: the From, To, CC, BCC, Subject and Sent rows, the
    /// body as HTML, RTF or plain text, and a strip of the attachments. An attachment is opened on
    /// a double click; its bytes are asked for only then, through EventGetSelectedAttachmentData.
    /// </summary>
    public class MailControl : UserControl
    {
        #region Types

        /// <summary>
        /// HTML and HTMLString take an HTML file to show, or the HTML markup itself; RTF and
        /// RTFString take RTF text; PlainText and Text take plain text.
        /// </summary>
        public enum BodyType { HTML, HTMLString, PlainText, RTF, RTFString, Text }

        public enum AttributeName { From, To, CC, BCC, Subject, SentOn }

        /// <summary>
        /// Enabled opens an attachment in the application the system has for it; FromPreview
        /// shows an attachment of a supported type in this control.
        /// </summary>
        public enum PreviewAttachment { Enabled, FromPreview }

        public enum AttachmentUITheme { Fixed, Green }

        /// <summary>
        /// Body shows a previewed attachment in place of the body; Both shows it under the body.
        /// </summary>
        public enum PreviewAttachmentInControl { Body, Both }

        public delegate byte[] GetAttachmentData(object p_attachmentTag);

        #endregion

        #region Members

        /// <summary>
        /// Folder the attachments are written to before they are shown or opened; shared by every
        /// mail control.
        /// </summary>
        public static string m_strPreViewFolderPath = string.Empty;

        /// <summary>
        /// Extensions (upper case, with the dot) shown in the control; shared by every mail
        /// control. Null shows none.
        /// </summary>
        public static ListDictionary m_objSupportedExtention = null;

        public event GetAttachmentData EventGetSelectedAttachmentData;

        private static readonly string[] HEADER_CAPTIONS = { "From:", "To:", "CC:", "BCC:", "Subject:", "Sent:" };
        private readonly TableLayoutPanel m_tblHeader;
        private readonly RichTextBox[] m_headerValues = new RichTextBox[HEADER_CAPTIONS.Length];
        private readonly ToolStrip m_attachmentStrip;
        private readonly SplitContainer m_splitBody;
        private readonly WebBrowser m_webBrowserBody;
        private readonly RichTextBox m_richTextBody;
        private readonly WebBrowser m_webBrowserAttachment;
        private AttachmentUITheme m_attachmentTheme = AttachmentUITheme.Fixed;

        #endregion

        public MailControl()
        {
            m_tblHeader = new TableLayoutPanel();
            m_tblHeader.Dock = DockStyle.Top;
            m_tblHeader.AutoSize = true;
            m_tblHeader.ColumnCount = 2;
            m_tblHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            m_tblHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tblHeader.BackColor = Color.FromArgb(227, 239, 255);
            for (int row = 0; row < HEADER_CAPTIONS.Length; row++)
            {
                Label caption = new Label();
                caption.Text = HEADER_CAPTIONS[row];
                caption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
                caption.AutoSize = true;
                caption.Margin = new Padding(3, 3, 0, 0);
                RichTextBox value = new RichTextBox();
                value.ReadOnly = true;
                value.BorderStyle = BorderStyle.None;
                value.BackColor = m_tblHeader.BackColor;
                value.ScrollBars = RichTextBoxScrollBars.None;
                value.Multiline = false;
                value.Height = 18;
                value.Dock = DockStyle.Fill;
                value.Margin = new Padding(0, 3, 3, 0);
                m_headerValues[row] = value;
                m_tblHeader.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                m_tblHeader.Controls.Add(caption, 0, row);
                m_tblHeader.Controls.Add(value, 1, row);
            }
            m_tblHeader.RowCount = HEADER_CAPTIONS.Length;

            m_attachmentStrip = new ToolStrip();
            m_attachmentStrip.Dock = DockStyle.Top;
            m_attachmentStrip.GripStyle = ToolStripGripStyle.Hidden;
            m_attachmentStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
            m_attachmentStrip.Visible = false;

            m_webBrowserBody = new WebBrowser();
            m_webBrowserBody.Dock = DockStyle.Fill;
            m_webBrowserBody.ScriptErrorsSuppressed = true;
            m_richTextBody = new RichTextBox();
            m_richTextBody.Dock = DockStyle.Fill;
            m_richTextBody.ReadOnly = true;
            m_richTextBody.BorderStyle = BorderStyle.None;
            m_richTextBody.BackColor = Color.White;
            m_webBrowserAttachment = new WebBrowser();
            m_webBrowserAttachment.Dock = DockStyle.Fill;
            m_webBrowserAttachment.ScriptErrorsSuppressed = true;

            m_splitBody = new SplitContainer();
            m_splitBody.Dock = DockStyle.Fill;
            m_splitBody.Orientation = Orientation.Horizontal;
            m_splitBody.Panel1.Controls.Add(m_webBrowserBody);
            m_splitBody.Panel1.Controls.Add(m_richTextBody);
            m_splitBody.Panel2.Controls.Add(m_webBrowserAttachment);
            m_splitBody.Panel2Collapsed = true;

            Controls.Add(m_splitBody);
            Controls.Add(m_attachmentStrip);
            Controls.Add(m_tblHeader);
            ShowAttachmentPreview = PreviewAttachment.Enabled;
            ShowAttachmentPreviewInControl = PreviewAttachmentInControl.Body;
            AttachmentTheme = AttachmentUITheme.Fixed;
            ResetMailControl();
        }

        #region Properties

        public PreviewAttachment ShowAttachmentPreview { get; set; }

        public PreviewAttachmentInControl ShowAttachmentPreviewInControl { get; set; }

        /// <summary>
        /// Colours of the attachment strip: the system's (Fixed) or green.
        /// </summary>
        public AttachmentUITheme AttachmentTheme
        {
            get { return m_attachmentTheme; }
            set
            {
                m_attachmentTheme = value;
                m_attachmentStrip.BackColor = AttachmentUITheme.Green == value ? Color.FromArgb(214, 239, 214) : SystemColors.Control;
            }
        }

        /// <summary>
        /// Shows or hides the BCC row.
        /// </summary>
        public bool Visiblity_MailHeaderBCC
        {
            get { return m_headerValues[(int)AttributeName.BCC].Visible; }
            set
            {
                m_headerValues[(int)AttributeName.BCC].Visible = value;
                m_tblHeader.GetControlFromPosition(0, (int)AttributeName.BCC).Visible = value;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets one header row and marks the tokens found in it.
        /// </summary>
        public void AddValue(AttributeName p_attributeName, string p_value, HighlightTokens[] p_tokens)
        {
            RichTextBox valueBox = m_headerValues[(int)p_attributeName];
            valueBox.Text = p_value ?? string.Empty;
            HighlightTokens.HighlightIn(valueBox, p_tokens);
        }

        /// <summary>
        /// Shows an RTF body.
        /// </summary>
        public void AddBody(string p_body)
        {
            AddBody(p_body, BodyType.RTF, null);
        }

        /// <summary>
        /// Shows the body as its type says (see BodyType); tokens are marked in RTF and text
        /// bodies.
        /// </summary>
        public void AddBody(string p_body, BodyType p_bodyType, HighlightTokens[] p_tokens)
        {
            bool isHtml = BodyType.HTML == p_bodyType || BodyType.HTMLString == p_bodyType;
            m_webBrowserBody.Visible = isHtml;
            m_richTextBody.Visible = !isHtml;
            if (isHtml)
            {
                ShowHtml(m_webBrowserBody, p_body);
                return;
            }
            m_richTextBody.Clear();
            if (BodyType.RTF == p_bodyType || BodyType.RTFString == p_bodyType)
            {
                try
                {
                    m_richTextBody.Rtf = p_body;
                }
                catch (ArgumentException)
                {
                    m_richTextBody.Text = p_body ?? string.Empty;
                }
            }
            else
            {
                m_richTextBody.Text = p_body ?? string.Empty;
            }
            HighlightTokens.HighlightIn(m_richTextBody, p_tokens);
        }

        /// <summary>
        /// Adds an attachment to the strip. The tag is handed back to EventGetSelectedAttachmentData
        /// when the attachment is opened.
        /// </summary>
        public void AddAttachment(string p_name, object p_tag, bool p_highlight, Color p_highlightColor)
        {
            ToolStripButton attachment = new ToolStripButton(p_name);
            attachment.Tag = p_tag;
            attachment.DisplayStyle = ToolStripItemDisplayStyle.Text;
            if (p_highlight)
            {
                attachment.BackColor = p_highlightColor;
            }
            attachment.DoubleClickEnabled = true;
            attachment.DoubleClick += new EventHandler(AttachmentPreview_Click);
            m_attachmentStrip.Items.Add(attachment);
            m_attachmentStrip.Visible = true;
        }

        /// <summary>
        /// Empties every row, the body, the attachments and the attachment preview.
        /// </summary>
        public void ResetMailControl()
        {
            foreach (RichTextBox valueBox in m_headerValues)
            {
                valueBox.Clear();
            }
            m_richTextBody.Clear();
            m_richTextBody.Visible = false;
            m_webBrowserBody.Visible = false;
            m_attachmentStrip.Items.Clear();
            m_attachmentStrip.Visible = false;
            m_splitBody.Panel2Collapsed = true;
        }

        /// <summary>
        /// The captions are English only, so a language change leaves them as they are.
        /// </summary>
        public void OnLanguageChanged(string p_language)
        {
        }

        /// <summary>
        /// Opens the attachment the sender (a strip item whose Tag is the attachment's tag and
        /// whose Text is its name) stands for: its bytes are written to the preview folder, then
        /// shown here (FromPreview, supported type) or opened in the system's application.
        /// Nothing happens when no bytes come back.
        /// </summary>
        public void AttachmentPreview_Click(object sender, EventArgs e)
        {
            string name = ((ToolStripItem)sender).Text;
            byte[] data = null;
            if (null != EventGetSelectedAttachmentData)
            {
                data = EventGetSelectedAttachmentData(((ToolStripItem)sender).Tag);
            }
            if (null == data)
            {
                return;
            }
            foreach (char invalidChar in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(invalidChar, '_');
            }
            Directory.CreateDirectory(m_strPreViewFolderPath);
            string filePath = Path.Combine(m_strPreViewFolderPath, name);
            File.WriteAllBytes(filePath, data);

            string extension = Path.GetExtension(filePath).ToUpper();
            if (PreviewAttachment.FromPreview == ShowAttachmentPreview && null != m_objSupportedExtention && m_objSupportedExtention.Contains(extension))
            {
                if (PreviewAttachmentInControl.Both == ShowAttachmentPreviewInControl)
                {
                    m_splitBody.Panel2Collapsed = false;
                    m_webBrowserAttachment.Navigate(filePath);
                }
                else
                {
                    m_richTextBody.Visible = false;
                    m_webBrowserBody.Visible = true;
                    m_webBrowserBody.Navigate(filePath);
                }
            }
            else
            {
                Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
            }
        }

        #endregion

        private static void ShowHtml(WebBrowser p_browser, string p_html)
        {
            if (!string.IsNullOrEmpty(p_html) && File.Exists(p_html))
            {
                p_browser.Navigate(p_html);
            }
            else
            {
                p_browser.DocumentText = p_html ?? string.Empty;
            }
        }
    }
}
