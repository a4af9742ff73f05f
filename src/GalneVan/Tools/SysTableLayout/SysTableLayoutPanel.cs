/*
 * A plain subclass of the WinForms TableLayoutPanel that adds no behaviour.
 */
using System.Windows.Forms;

namespace GalneVan.Tools.SysTableLayout
{
    public class SysTableLayoutPanel : TableLayoutPanel
    {
        public SysTableLayoutPanel()
        {

        }

    }
}
