/*
 * Render style choices. Custom sits at 999, apart from the sequentially numbered values.
 */
namespace SYSALIN.Controls.Common
{
    public enum ColorPresetType
    {
        None = 0,
        Blue = 1,
        Olive = 2,
        Gray = 3
    }

    public enum EnRenderType
    {
        Office2007 = 0,
        Office2010 = 1,
        Office2010Light = 2,
        Metro = 3,
        Custom = 999
    }
}
