using System.Windows.Forms;

namespace GalneVan.Tools.SysForm
{
    /// <summary>
    /// Form base of the control library; its static logger is shared by the windows that log
    /// through it.
    /// </summary>
    public class SysForm : Form
    {
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");

        public SysForm()
        {
        }
    }
}
