/*
 * Named tile colours. Custom comes last and is implicitly numbered 8.
 */
namespace SYSALIN.Controls.Grid.Common
{
    public enum EnTileColor
    {
        Cyan,
        Blue,
        Orange,
        Red,
        Green,
        Gray,
        Violet,
        Purple,
        Custom
    }
}
