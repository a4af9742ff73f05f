namespace GalneVan.Widgets.SysMessagingPreviewList.Calendar
{
    /// <summary>
    /// Do not remove, this is used with Calendar - Appointment dates
    /// </summary>
    internal enum CalendarView
    {
        /// <summary>
        /// Monthly is 0, the default view.
        /// </summary>
        Monthly,

        Weekly,

        Daily
    }

    /// <summary>
    /// Left is 0, the default direction.
    /// </summary>
    internal enum CalMoveDirection
    {
        Left,

        Right
    }
}

namespace GalneVan.Widgets.SysMessagingPreviewList.Contacts
{
    /// <summary>
    /// Business is 0, the default control.
    /// </summary>
    public enum CurrentContactControl
    {
        Business,

        List
    }
}

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    /// <summary>
    /// Do not remove the ordering
    /// </summary>
    public enum ColumnType
    {
        /// <summary>
        /// Values are pinned to 0, 1 and 2, so they hold even if the members are reordered.
        /// </summary>
        TextBox = 0,

        Checkbox = 1,

        Image = 2
    }

    /// <summary>
    /// Type of hex viewr (Mail/Attachment)
    /// </summary>
    internal enum HexViewType
    {
        /// <summary>
        /// Mail is 0, the default hex view type.
        /// </summary>
        Mail,

        Attachment
    }
}
