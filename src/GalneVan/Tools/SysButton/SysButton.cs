/*
 * A plain subclass of the WinForms Button that adds no behaviour.
 */
using System.Windows.Forms;

namespace GalneVan.Tools.SysButton
{
    public class SysButton :Button
    {

        public SysButton()
        {
        }

       

        

    }
}
