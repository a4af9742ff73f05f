/*
 * An empty Windows Forms user control whose constructor does no work.
 */
using System.Windows.Forms;

namespace GalneVan.Widgets.SysMessagingPreviewList.Calendar
{
    public class SysCalendarControl : UserControl
    {


        public SysCalendarControl()
        {
        }
    }
}
