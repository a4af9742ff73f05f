/*
 * Draws a navigation bar whose child ExNavigationPanel controls appear as one shown panel plus a
 * button or footer slot each. SplitPanels decides which panels get a button, and ButtonsTop,
 * ButtonBounds and FooterImageBounds turn that split into rectangles measured up from the bottom
 * edge. OnLayout, OnPaint and HitTest each redo the split from Controls rather than caching it, so
 * the drawn buttons, the hit areas and the shown panel's bounds stay in step. The selection lives
 * in m_selectedPanel: the first panel added takes it, removing it passes it to the first remaining
 * panel, and the SelectedPanel setter hides every other panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYSALIN.Controls.NavigationBar
{
    /// <summary>
    /// An Outlook-style navigation bar. The selected ExNavigationPanel fills the area under a
    /// caption; below it each panel has a big button (at most PanelsVisible of them) and the
    /// rest show their FooterImage in the footer. Pressing a button or footer image selects that
    /// panel, and the Click that follows the press sees the new SelectedPanel.
    /// </summary>
    public class ExNavigationBar : Control
    {
        /// <summary>
        /// Band sizes in pixels. For a bar 300 high with two buttons, the footer starts at y 268,
        /// the buttons at 204 and 236, the grip covers 199 to 204, and the selected panel runs from
        /// 25 to 199.
        /// </summary>
        private const int CaptionHeight = 24;
        private const int GripHeight = 5;
        private const int ButtonHeight = 32;
        private const int FooterHeight = 32;
        private const int FooterImageWidth = 24;

        /// <summary>
        /// Can name a panel that is not a child when SelectedPanel is set from outside; OnLayout
        /// checks Parent before sizing it.
        /// </summary>
        private ExNavigationPanel m_selectedPanel;
        /// <summary>
        /// Supplies only the back and border colours; every gradient colour is fixed in OnPaint.
        /// The Renderer setter replaces null with a new instance.
        /// </summary>
        private Office2007NavigationBarRenderer m_renderer = new Office2007NavigationBarRenderer();
        private int m_panelsVisible = 2;
        private bool m_expanded = true;
        private bool m_showExpansionIndicator = true;
        private bool m_splitterLocked = false;

        public ExNavigationBar()
        {
            // UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint with no
            // separate background erase; ResizeRedraw repaints on every resize because each band
            // is placed from Height.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        #region Properties

        /// <summary>
        /// The panel shown; setting it hides the others. It does not raise Click.
        /// </summary>
        public ExNavigationPanel SelectedPanel
        {
            get { return m_selectedPanel; }
            set
            {
                m_selectedPanel = value;
                foreach (ExNavigationPanel panel in GetPanels())
                {
                    panel.Visible = (panel == m_selectedPanel);
                }
                // Layout gives the newly shown panel its area under the caption; Invalidate
                // redraws the caption text and the highlight.
                PerformLayout();
                Invalidate();
            }
        }

        public Office2007NavigationBarRenderer Renderer
        {
            get { return m_renderer; }
            set { m_renderer = value ?? new Office2007NavigationBarRenderer(); Invalidate(); }
        }

        /// <summary>
        /// The most panels shown as big buttons; the others go to the footer.
        /// </summary>
        public int PanelsVisible
        {
            get { return m_panelsVisible; }
            // Negative values become 0, which sends every panel to the footer and puts ButtonsTop
            // at the footer's top edge.
            set { m_panelsVisible = Math.Max(0, value); PerformLayout(); Invalidate(); }
        }

        // Kept for the designer; the bar is always drawn expanded, with no expansion indicator
        // and no draggable splitter.
        public bool Expanded
        {
            get { return m_expanded; }
            set { m_expanded = value; }
        }

        public bool ShowExpandsionIndicator
        {
            get { return m_showExpansionIndicator; }
            set { m_showExpansionIndicator = value; }
        }

        public bool SplitterLocked
        {
            get { return m_splitterLocked; }
            set { m_splitterLocked = value; }
        }

        #endregion

        #region Layout

        private List<ExNavigationPanel> GetPanels()
        {
            List<ExNavigationPanel> panels = new List<ExNavigationPanel>();
            // Keeps Controls order, which becomes the order of buttons and footer slots; children
            // of other types are skipped and never get a button.
            foreach (Control control in this.Controls)
            {
                ExNavigationPanel panel = control as ExNavigationPanel;
                if (panel != null)
                {
                    panels.Add(panel);
                }
            }
            return panels;
        }

        /// <summary>
        /// Splits the panels into those with a big button and those in the footer.
        /// </summary>
        private void SplitPanels(List<ExNavigationPanel> p_buttons, List<ExNavigationPanel> p_footer)
        {
            foreach (ExNavigationPanel panel in GetPanels())
            {
                // An InFooter panel always goes to the footer, as does every panel after the
                // button slots fill. With A, B, C, D, PanelsVisible 2 and B in the footer, the
                // buttons are A and C and the footer holds B and D.
                if (!panel.InFooter && p_buttons.Count < m_panelsVisible)
                {
                    p_buttons.Add(panel);
                }
                else
                {
                    p_footer.Add(panel);
                }
            }
        }

        private int ButtonsTop(int p_iButtonCount)
        {
            return this.Height - FooterHeight - p_iButtonCount * ButtonHeight;
        }

        private Rectangle ButtonBounds(int p_iButtonCount, int p_iIndex)
        {
            // The one-pixel inset on each side keeps the outer border, drawn last in OnPaint,
            // clear of the button gradient.
            return new Rectangle(1, ButtonsTop(p_iButtonCount) + p_iIndex * ButtonHeight, this.Width - 2, ButtonHeight);
        }

        private Rectangle FooterImageBounds(int p_iFooterCount, int p_iIndex)
        {
            // Slots are right-aligned and end one pixel in from the right edge: with Width 200 and
            // three footer panels, the slot x values are 127, 151 and 175.
            int x = this.Width - 1 - (p_iFooterCount - p_iIndex) * FooterImageWidth;
            return new Rectangle(x, this.Height - FooterHeight, FooterImageWidth, FooterHeight);
        }

        /// <summary>
        /// Returns the panel whose button or footer image holds the point, or null.
        /// </summary>
        private ExNavigationPanel HitTest(Point p_point)
        {
            List<ExNavigationPanel> buttons = new List<ExNavigationPanel>();
            List<ExNavigationPanel> footer = new List<ExNavigationPanel>();
            // Uses the same split and bounds as OnPaint, so a press lands on what is drawn;
            // buttons are checked before the footer.
            SplitPanels(buttons, footer);
            for (int i = 0; i < buttons.Count; i++)
            {
                if (ButtonBounds(buttons.Count, i).Contains(p_point))
                {
                    return buttons[i];
                }
            }
            for (int i = 0; i < footer.Count; i++)
            {
                if (FooterImageBounds(footer.Count, i).Contains(p_point))
                {
                    return footer[i];
                }
            }
            return null;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ExNavigationPanel panel = e.Control as ExNavigationPanel;
            if (panel != null)
            {
                // The first panel added is selected directly, not through the setter; each later
                // panel is hidden on arrival.
                if (m_selectedPanel == null)
                {
                    m_selectedPanel = panel;
                }
                panel.Visible = (panel == m_selectedPanel);
            }
            PerformLayout();
            Invalidate();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            // ControlRemoved is raised after removal, so GetPanels no longer lists the removed
            // panel; the setter shows the new first panel, or clears the selection when none is
            // left.
            if (e.Control == m_selectedPanel)
            {
                List<ExNavigationPanel> panels = GetPanels();
                this.SelectedPanel = panels.Count > 0 ? panels[0] : null;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Skips sizing when the selection is not a child of this bar.
            if (m_selectedPanel != null && m_selectedPanel.Parent == this)
            {
                List<ExNavigationPanel> buttons = new List<ExNavigationPanel>();
                List<ExNavigationPanel> footer = new List<ExNavigationPanel>();
                SplitPanels(buttons, footer);
                int iBottom = ButtonsTop(buttons.Count) - GripHeight;
                // The Math.Max calls keep width and height from going negative when the bar is too
                // small for its bands.
                m_selectedPanel.Bounds = new Rectangle(1, CaptionHeight + 1, Math.Max(0, this.Width - 2),
                    Math.Max(0, iBottom - CaptionHeight - 1));
            }
        }

        #endregion

        #region Mouse and painting

        /// <summary>
        /// Selects the panel under the press. The Click raised when the button is released then
        /// reads the new SelectedPanel.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                ExNavigationPanel panel = HitTest(e.Location);
                // A press on the already selected panel does nothing, so no relayout or repaint
                // follows.
                if (panel != null && panel != m_selectedPanel)
                {
                    this.SelectedPanel = panel;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Shared by the caption, the grip, unselected buttons and the footer.
            Color light = Color.FromArgb(227, 239, 255);
            Color dark = Color.FromArgb(175, 210, 255);
            List<ExNavigationPanel> buttons = new List<ExNavigationPanel>();
            List<ExNavigationPanel> footer = new List<ExNavigationPanel>();
            SplitPanels(buttons, footer);

            using (SolidBrush back = new SolidBrush(m_renderer.PanelBackColor))
            {
                g.FillRectangle(back, this.ClientRectangle);
            }

            // Caption with the selected panel's text.
            Rectangle caption = new Rectangle(0, 0, this.Width, CaptionHeight + 1);
            FillGradient(g, caption, light, dark);
            if (m_selectedPanel != null)
            {
                TextRenderer.DrawText(g, m_selectedPanel.Text, this.Font, new Rectangle(6, 0, this.Width - 8, CaptionHeight + 1),
                    Color.FromArgb(21, 66, 139), TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }

            // The grip above the buttons.
            int iButtonsTop = ButtonsTop(buttons.Count);
            FillGradient(g, new Rectangle(0, iButtonsTop - GripHeight, this.Width, GripHeight), light, dark);

            using (Pen border = new Pen(m_renderer.BorderColor))
            {
                for (int i = 0; i < buttons.Count; i++)
                {
                    Rectangle bounds = ButtonBounds(buttons.Count, i);
                    if (buttons[i] == m_selectedPanel)
                    {
                        FillGradient(g, bounds, Color.FromArgb(255, 227, 149), Color.FromArgb(255, 199, 60));
                    }
                    else
                    {
                        FillGradient(g, bounds, light, dark);
                    }
                    // Text starts 6 pixels in, or 36 when a 24-pixel image sits before it,
                    // vertically centred at (32 − 24) / 2 = 4 pixels below the button top.
                    int x = bounds.X + 6;
                    if (buttons[i].PanelImage != null)
                    {
                        g.DrawImage(buttons[i].PanelImage, new Rectangle(x, bounds.Y + (ButtonHeight - 24) / 2, 24, 24));
                        x += 30;
                    }
                    TextRenderer.DrawText(g, buttons[i].Text, this.Font, new Rectangle(x, bounds.Y, bounds.Right - x, ButtonHeight),
                        Color.FromArgb(21, 66, 139), TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    g.DrawLine(border, 0, bounds.Y, this.Width, bounds.Y);
                }

                // Footer with the images of the panels that have no button.
                Rectangle footerBounds = new Rectangle(0, this.Height - FooterHeight, this.Width, FooterHeight);
                FillGradient(g, footerBounds, light, dark);
                g.DrawLine(border, 0, footerBounds.Y, this.Width, footerBounds.Y);
                for (int i = 0; i < footer.Count; i++)
                {
                    Rectangle bounds = FooterImageBounds(footer.Count, i);
                    if (footer[i] == m_selectedPanel)
                    {
                        FillGradient(g, bounds, Color.FromArgb(255, 227, 149), Color.FromArgb(255, 199, 60));
                    }
                    if (footer[i].FooterImage != null)
                    {
                        // Offsets of 4 and 8 centre a 16-pixel image in the 24-by-32 slot.
                        g.DrawImage(footer[i].FooterImage, new Rectangle(bounds.X + 4, bounds.Y + 8, 16, 16));
                    }
                }
                // Drawn after all fills so these lines sit on top of the gradients.
                g.DrawLine(border, 0, CaptionHeight, this.Width, CaptionHeight);
                g.DrawRectangle(border, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        private static void FillGradient(Graphics p_graphics, Rectangle p_bounds, Color p_top, Color p_bottom)
        {
            // LinearGradientBrush throws for an empty rectangle, so the zero or negative sizes a
            // small bar produces are skipped.
            if (p_bounds.Width <= 0 || p_bounds.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(p_bounds, p_top, p_bottom, LinearGradientMode.Vertical))
            {
                p_graphics.FillRectangle(brush, p_bounds);
            }
        }

        #endregion
    }
}
