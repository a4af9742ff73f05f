using System.Drawing;

namespace SYSALIN.Controls.NavigationBar
{
    /// <summary>
    /// The colours an ExNavigationBar paints with.
    /// </summary>
    public class Office2007NavigationBarRenderer
    {
        private Color m_borderColor = Color.FromArgb(101, 147, 207);
        private Color m_panelBackColor = Color.White;

        /// <summary>
        /// Colour of the outer border and of the lines between caption, buttons and footer.
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// Colour behind the selected panel.
        /// </summary>
        public Color PanelBackColor
        {
            get { return m_panelBackColor; }
            set { m_panelBackColor = value; }
        }
    }
}
