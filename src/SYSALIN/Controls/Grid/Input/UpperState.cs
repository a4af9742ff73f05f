/*
 * Three states: None, which is 0 and the default, Upper and UpperPermanent.
 */
using System.Windows.Forms;

namespace SYSALIN.Controls.Grid.Input
{
    public enum UpperState
    {
        None,
        Upper,
        UpperPermanent
    }
}
