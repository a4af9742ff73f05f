/*
 * When a link underline shows: always, never, or on hover.
 */
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace SYSALIN.Controls.Grid.Buttons
{
    public enum EnLinkUnderline
    {
        Always,
        Never,
        OnHover
    }
}
