/*
 * A drop-down list receives its IDropDownHost through SetHost and calls back with DoSelection or
 * HideDropDown. EnMouseSelectionType names click kinds.
 */
using System.Windows.Forms;
using SYSALIN.Controls.Grid.Common;

namespace SYSALIN.Controls.Grid.DropDown
{
    public interface IDropDownList
    {
        void SetHost(IDropDownHost host);
    }
    
    public interface IDropDownHost
    {
        void DoSelection(DropDownSelection selection);
        
        void HideDropDown();
    }

    public enum EnMouseSelectionType
    {
        None,
        Click,
        DoubleClick
    }
}
