/*
 * A user control that adds nothing beyond an empty constructor.
 */
using System.Windows.Forms;

namespace GalneVan.Widgets.SysMessagingPreviewList.Calendar
{  
    internal class CalendarListView : UserControl
    {
        public CalendarListView()
        {
        }
    }
}
