using System.Windows.Forms;

namespace GalneVan.Widgets.SysMessagingPreviewList.Contacts
{
    /// <summary>
    /// Toolstrip renderer that keeps the system look but draws no toolstrip border.
    /// </summary>
    public class BorderlessToolStripRenderer : ToolStripSystemRenderer
    {
        public BorderlessToolStripRenderer()
        {
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // by not calling the base class the border is never drawn
        }
    }
}
