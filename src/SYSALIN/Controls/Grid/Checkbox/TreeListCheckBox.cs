/*
 * Check box placement and drawing style. Custom is pinned at 9, leaving a gap after Metro's
 * implicit 3.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYSALIN.Controls.Common;

namespace SYSALIN.Controls.Grid.Checkbox
{
    public enum CheckBoxPosition
    {
        Left,
        Right,
        Top,
        Bottom
    };

    public enum CheckBoxStyle
    {
        XP,
        Vista,
        Office,
        Metro,
        Custom = 9
    }
}
