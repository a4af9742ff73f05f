/*
 * Declares a TextBox subclass that adds no members or behavior.
 */
using System.Windows.Forms;
using System.Drawing.Design;


namespace GalneVan.Tools.SysTableLayout
{
    public class SysTextBox : System.Windows.Forms.TextBox
    {

    }

}
