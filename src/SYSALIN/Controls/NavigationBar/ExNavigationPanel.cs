using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYSALIN.Controls.NavigationBar
{
    /// <summary>
    /// One page of an ExNavigationBar. Text is its caption and the label of its button;
    /// PanelImage is drawn on the button and FooterImage in the footer.
    /// </summary>
    public class ExNavigationPanel : Panel
    {
        private Image m_footerImage;
        private Image m_panelImage;
        private bool m_inFooter = false;

        public Image FooterImage
        {
            get { return m_footerImage; }
            set { m_footerImage = value; InvalidateBar(); }
        }

        public Image PanelImage
        {
            get { return m_panelImage; }
            set { m_panelImage = value; InvalidateBar(); }
        }

        /// <summary>
        /// When true the panel has no big button and is chosen from its footer image.
        /// </summary>
        public bool InFooter
        {
            get { return m_inFooter; }
            set { m_inFooter = value; InvalidateBar(); }
        }

        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        public ExNavigationPanel()
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            InvalidateBar();
        }

        private void InvalidateBar()
        {
            if (this.Parent != null)
            {
                this.Parent.PerformLayout();
                this.Parent.Invalidate();
            }
        }
    }
}
