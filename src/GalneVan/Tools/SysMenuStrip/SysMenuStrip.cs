using System.Windows.Forms;

namespace GalneVan.Tools.SysMenuStrip
{
    /// <summary>
    /// Adds nothing to MenuStrip, and the constructor keeps all base defaults.
    /// </summary>
    public class SysMenuStrip : MenuStrip
    {
        public SysMenuStrip()
        {
        }
    }
}
