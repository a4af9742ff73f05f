using System.ComponentModel;
using System.Windows.Forms;

namespace GalneVan.Tools.SysPictureBox
{
    /// <summary>
    /// A PictureBox whose BeginInit/EndInit can be called directly. PictureBox implements
    /// ISupportInitialize explicitly; the interface is not listed again here, so the casts below
    /// reach PictureBox's own methods.
    /// </summary>
    public class SysPictureBox : PictureBox
    {
        private Control m_parentPanel;

        /// <summary>
        /// The panel the picture belongs to; null when it has none.
        /// </summary>
        public Control ParentPanel
        {
            get { return m_parentPanel; }
            set { m_parentPanel = value; }
        }

        public SysPictureBox()
        {
        }

        public void BeginInit()
        {
            ((ISupportInitialize)this).BeginInit();
        }

        public void EndInit()
        {
            ((ISupportInitialize)this).EndInit();
        }
    }
}
