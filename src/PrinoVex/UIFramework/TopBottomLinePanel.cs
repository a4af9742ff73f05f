/*
 * A panel that paints two dashed gray horizontal lines after the normal panel painting, one near
 * the top and one on the bottom edge.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrinoVex.UIFramework
{
    class TopBottomLinePanel:Panel
    {
        private Pen pen = null;
        private Color borderColor;
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set 
            {
                this.borderColor = value; 
                this.Invalidate();
            }
        }
        public TopBottomLinePanel()
        {
            pen = new Pen(Color.Gray);  
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The lines are skipped only when both scroll bars are shown at once; with one bar or
            // none they are drawn.
            if (!(this.VScroll && this.HScroll))
            {
                pen.DashOffset = 3;
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                e.Graphics.DrawLine(pen, new Point(0, 1), new Point(this.Width - 1, 1));
                // The top line sits at y=1 and the bottom line at Height-1. On a 40-pixel-high
                // panel these are rows 1 and 39, the last visible row.
                e.Graphics.DrawLine(pen, new Point(0, this.Height - 1), new Point(this.Width - 1, this.Height - 1));
            }
        }
    }
}
