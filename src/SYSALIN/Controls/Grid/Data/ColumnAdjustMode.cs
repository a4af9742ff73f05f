/*
 * Two adjust modes: Absolute, which is 0 and the default, and Proportional.
 */
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;

namespace SYSALIN.Controls.Grid.Data
{
    public enum ColumnAdjustMode
    {
        Absolute,
        Proportional
    }
}
