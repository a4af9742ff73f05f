/*
 * Same members in the same order as the Common EnTileColor, so equal names have equal numbers. The
 * two are still distinct types and need a cast.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SYSALIN.Controls.Grid.Data;
using System.ComponentModel.Design.Serialization;
using SYSALIN.Controls.Common;

namespace SYSALIN.Controls.Grid.Container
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
