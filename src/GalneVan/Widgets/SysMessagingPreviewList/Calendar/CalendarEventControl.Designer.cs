namespace GalneVan.Widgets.SysMessagingPreviewList.Calendar
{
    internal class CalendarEventControl : System.Windows.Forms.UserControl
    {
        public CalendarEventControl()
        {
        }
    }
}
