using System.Windows.Forms;

namespace GalneVan.Tools
{
    /// <summary>
    /// A SplitContainer that draws through an off-screen buffer, so resizing does not flicker.
    /// </summary>
    public class NonFlickerSplitContainer : SplitContainer
    {
        public NonFlickerSplitContainer()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
