/*
 * A plain subclass of the WinForms CheckBox that adds no behaviour.
 */
using System.Windows.Forms;

namespace GalneVan.Tools.SysCheckBox
{
    public class SysCheckBox : CheckBox
    {
        public SysCheckBox()
        {
        }
    }
}
