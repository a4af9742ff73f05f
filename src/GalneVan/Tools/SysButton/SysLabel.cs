/*
 * A label that, when Movable is true, lets a left-button drag move the outermost control
 * containing it. A press caches that root ancestor and records the press point; each later
 * left-button move shifts the root by the pointer's offset from that point.
 */
namespace GalneVan.Tools.SysButton
{
    #region Namespace Directives

    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;

    #endregion

    #region SysLabel
    public class SysLabel : Label
    {
        #region Public Member Variables

        /// <summary>
        /// Stays null until the first movable press, so moves before it do nothing.
        /// </summary>
        private Control m_parent;
        private Point PanelMouseDownLocation = new Point();
        internal bool m_movable = false;
        public bool Movable
        {
            get { return m_movable; }
            set { m_movable = value; }
        }
        #endregion

        #region Private Member Variables
        #endregion

        #region Public Structures
        #endregion

        #region Public/Protected/Private/Friend/Internal Methods
        
        public SysLabel()
        {
        }

        /// <summary>
        /// Follows Parent links to the control with no parent; null input leaves m_parent
        /// unchanged.
        /// </summary>
        private void getParentForm(Control p_control)
        {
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

            if (e.Button == MouseButtons.Left && m_parent != null)
            {
                if (m_movable)
                {
                    // The label moves with the root, so the pointer returns near the stored point:
                    // press at (10,5), move to (14,7) shifts the root 4 right, 2 down.
                    m_parent.Left += e.X - PanelMouseDownLocation.X;
                    m_parent.Top += e.Y - PanelMouseDownLocation.Y;
                }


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
                if (e.Button == MouseButtons.Left)
                {
                    PanelMouseDownLocation = e.Location;
                }
            }

        }
        
        #endregion

        #region Complex Event Declarations

        #endregion
    }
    #endregion
}
