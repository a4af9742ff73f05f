namespace GalneVan.Widgets.SysMessagingPreviewList.TabControls.Presenter
{
    /// <summary>
    /// Tab control presenter for attachments. An attachment id carries no unique id to compare
    /// by, so every attachment set is loaded, as the base presenter does.
    /// </summary>
    class SysAttachmentPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
    }
}
