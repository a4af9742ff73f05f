using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SysHexEditor
{
    /// <summary>
    /// Shows a file as a hex dump: per line of 16 bytes its offset, the bytes in hex and the
    /// printable characters, for example "00000000  48 69 0A ...  Hi.".
    /// </summary>
    public class SysHexViewer : UserControl
    {
        private const int BYTES_PER_LINE = 16;
        private readonly TextBox m_txtHex;

        public SysHexViewer()
        {
            m_txtHex = new TextBox();
            m_txtHex.Multiline = true;
            m_txtHex.ReadOnly = true;
            m_txtHex.WordWrap = false;
            m_txtHex.ScrollBars = ScrollBars.Both;
            m_txtHex.BackColor = Color.White;
            m_txtHex.Font = new Font(FontFamily.GenericMonospace, 9F);
            m_txtHex.Dock = DockStyle.Fill;
            m_txtHex.Name = "m_txtHex";
            Controls.Add(m_txtHex);
        }

        /// <summary>
        /// Reads the whole file and shows its dump; the file is not kept open.
        /// </summary>
        public void OpenFile(string p_filePath)
        {
            byte[] bytes = File.ReadAllBytes(p_filePath);
            StringBuilder dump = new StringBuilder(bytes.Length * 5);
            for (int offset = 0; offset < bytes.Length; offset += BYTES_PER_LINE)
            {
                int count = Math.Min(BYTES_PER_LINE, bytes.Length - offset);
                dump.Append(offset.ToString("X8")).Append("  ");
                for (int i = 0; i < BYTES_PER_LINE; i++)
                {
                    dump.Append(i < count ? bytes[offset + i].ToString("X2") + " " : "   ");
                }
                dump.Append(' ');
                for (int i = 0; i < count; i++)
                {
                    char character = (char)bytes[offset + i];
                    dump.Append(character >= ' ' && character < 127 ? character : '.');
                }
                dump.Append("\r\n");
            }
            m_txtHex.Text = dump.ToString();
        }
    }
}
