namespace GalneVan.Tools.AlvaVan
{
    /// <summary>
    /// Controlls to be loaded in outlook COM,
    /// either we can load MainFrm UI or Eascubr individually
    /// </summary>
    public enum ControlToLoadInOutlookComponent
    {
        /// <summary>
        /// Will load outlook UI
        /// </summary>
        OutlookUI,

        /// <summary>
        /// Will load Escubr Navigation folder view
        /// </summary>
        FolderExplorer
    }

    /// <summary>
    /// Members number 0 to 7 in order, with Search last at 7. Calander keeps its declared spelling.
    /// </summary>
    public enum SelectedPanelForTreeView
    {
        FolderList,

        Mail,

        Calander,

        Contact,

        Task,

        Note,

        Journal,

        Search
    }
}
