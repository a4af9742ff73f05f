// Plain stand-in for the PDF preview control (MailExaminer.UserControls.SysPDFPreview), a renderer
// that is not rebuilt here. It keeps what the attachment preview gives it and shows the name of
// the PDF file, so the preview code runs.
using System.IO;
using System.Windows.Forms;

namespace MailExaminer.UserControls
{
    public class SysPDFPreview : UserControl
    {
        private readonly Label m_lblFileName = new Label();
        private string m_fullPath = string.Empty;

        public SysPDFPreview()
        {
            m_lblFileName.Dock = DockStyle.Top;
            m_lblFileName.BackColor = System.Drawing.Color.Transparent;
            Controls.Add(m_lblFileName);
        }

        public int CurrentViewedPage { get; set; }

        public int NumberOfPages { get; set; }

        public byte[] FileByteArray { get; set; }

        public string PreviewFilePath { get; set; }

        public string PreviewFolderPath { get; set; }

        public string FullPath
        {
            get { return m_fullPath; }
            set
            {
                m_fullPath = value;
                m_lblFileName.Text = string.IsNullOrEmpty(value) ? string.Empty : Path.GetFileName(value);
            }
        }
    }
}
