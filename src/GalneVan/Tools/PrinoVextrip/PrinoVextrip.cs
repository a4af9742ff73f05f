using System.Windows.Forms;

namespace GalneVan.Tools.PrinoVextrip
{
    /// <summary>
    /// Adds nothing to ToolStrip, and the constructor keeps all base defaults.
    /// </summary>
    public class PrinoVextrip : ToolStrip
    {
        public PrinoVextrip()
        {
        }
    }
}
