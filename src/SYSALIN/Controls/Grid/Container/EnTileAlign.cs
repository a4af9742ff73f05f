/*
 * Tile alignment with explicit values. None is 0, the default.
 */
using System.ComponentModel;

namespace SYSALIN.Controls.Grid.Container
{
    public enum EnTileAlign
    {
        None = 0,
        Top = 1,
        Right = 2,
        Bottom = 3,
        Left = 4
    }
}
