/*
 * Declares a Windows Forms button subclass whose empty constructor adds no behavior.
 */
using System.Windows.Forms;

namespace GalneVan.Tools.SysButton
{
    public class ab : Button
    {
        public ab()
        { }
    }
}
