/*
 * A Panel that, when Movable, lets a left-button drag on it move its topmost ancestor. A mouse
 * press finds that ancestor once by climbing Parent links and records where the press happened;
 * each mouse move then shifts the ancestor by the distance from that point. DoubleBuffer exposes
 * the protected DoubleBuffered flag, while IsCurledEdge and PanelBorderColor only store values.
 */
namespace GalneVan.Tools.SysPanel
{
    #region Namespace Directives

    using System.Drawing;
    using System.Windows.Forms;

    #endregion

    #region SysPanel
    /// <summary>
    /// A Panel that can be double buffered and, when Movable, drags its top-level parent (the
    /// form) the same way SysLabel does.
    /// </summary>
    public class SysPanel : Panel
    {
        /// <summary>
        /// Border colours of the panel. Default draws no border of its own.
        /// </summary>
        public enum BorderColor
        {
            Default,
        }

        #region Private Member Variables

        /// <summary>
        /// Found on the first press and kept; it is not looked up again if the panel later gets
        /// another parent.
        /// </summary>
        private Control m_parent;
        /// <summary>
        /// Client coordinates of the last left press.
        /// </summary>
        private Point PanelMouseDownLocation = new Point();
        private bool m_movable = false;
        private bool m_isCurledEdge = false;
        private BorderColor m_panelBorderColor = BorderColor.Default;

        #endregion

        #region Properties

        public bool DoubleBuffer
        {
            get { return this.DoubleBuffered; }
            set { this.DoubleBuffered = value; }
        }

        public bool IsCurledEdge
        {
            get { return m_isCurledEdge; }
            set { m_isCurledEdge = value; }
        }

        public bool Movable
        {
            get { return m_movable; }
            set { m_movable = value; }
        }

        public BorderColor PanelBorderColor
        {
            get { return m_panelBorderColor; }
            set { m_panelBorderColor = value; }
        }

        #endregion

        #region Methods

        public SysPanel()
        {
        }

        /// <summary>
        /// Walks up the parent chain to the top-level control, usually the form.
        /// </summary>
        private void getParentForm(Control p_control)
        {
            // With a null start, as when the panel has no parent yet, m_parent stays null and the
            // search is retried on the next press.
            if (p_control != null)
            {
                if (p_control.Parent == null)
                {
                    m_parent = p_control;
                    return;
                }
                getParentForm(p_control.Parent);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && m_parent != null && m_movable)
            {
                // Pressed at (10,5), a move to (14,7) shifts the form 4 right and 2 down. The
                // panel moves with it, so the cursor is back at (10,5) in panel coordinates and
                // the next delta again starts from the press point.
                m_parent.Left += e.X - PanelMouseDownLocation.X;
                m_parent.Top += e.Y - PanelMouseDownLocation.Y;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_movable)
            {
                if (m_parent == null)
                {
                    getParentForm(this.Parent);
                }
                // Only a left press records the point that OnMouseMove measures from.
                if (e.Button == MouseButtons.Left)
                {
                    PanelMouseDownLocation = e.Location;
                }
            }
        }

        #endregion
    }
    #endregion
}
