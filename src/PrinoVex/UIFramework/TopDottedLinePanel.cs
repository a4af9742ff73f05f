/*
 * A panel that draws one dashed line along its top row after normal painting. The pen is built
 * from a color kept in a static field and is replaced whenever BorderColor is set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PrinoVex.UIFramework
{
    class TopDottedLinePanel : Panel
    {
        /// <summary>
        /// Static, so every instance shares it. A color set on one panel is used by pens built
        /// afterwards in any panel, while other panels keep their current pen.
        /// </summary>
        private static Color _borderColor = Color.Black;
        private Pen pen;
        private static readonly float penWidth = 1f;
        private int _edge;

        [ System.ComponentModel.Browsable(true)]
        public System.Drawing.Color BorderColor
        {
            get { return TopDottedLinePanel._borderColor; }
            set
            {
                TopDottedLinePanel._borderColor = value;
                // The pen is rebuilt so this panel's next paint uses the new color. Only this
                // panel is invalidated.
                pen = new Pen(_borderColor, penWidth);
                this.Invalidate();
            }
        }

        //Constructor
        public TopDottedLinePanel()
        {
            pen = new Pen(_borderColor, penWidth);
            _edge = 50;
            _borderColor = this.BorderColor;
        }

        //Control built in method to paint the control
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.DrawSingleBorder(e.Graphics);
        }

        [System.ComponentModel.Browsable(true)]
        public int Edge
        {
            get { return _edge; }
            set
            {
                _edge = value;
                this.Invalidate();
            }
        }

        //Draw single line border
        private void DrawSingleBorder(Graphics graphics)
        {
            // Dash style and offset are set on each paint, so a pen replaced by the setter still
            // draws dashed.
            pen.DashOffset = 3;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // The line runs along row 0 from x=0 to x=Width, one pixel past the last column.
            graphics.DrawLine(pen, new Point(0, 0), new Point(this.Width, 0));
        }


    }
}
