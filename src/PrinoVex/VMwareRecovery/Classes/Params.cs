using TORTEZA.DiskReader;


namespace PrinoVex.VMwareRecovery.Classes
{
    #region Classes

    /// <summary>
    /// One row of the readers table: the reader, its id, the VM folder it reads and whether its
    /// scan has completed.
    /// </summary>
    internal class ReadeTabParams
    {
        #region Variables

        internal IDiskReader m_diskReader = null;
        internal string m_readerID = null;
        internal string m_VMFolderPath = null;
        internal bool m_bScanStatus = false;

        #endregion Variables


        #region Construction

        internal ReadeTabParams(IDiskReader p_diskReader, string p_readerID, string p_VMFolderPath, bool p_bScanStatus)
        {
            this.m_diskReader = p_diskReader;
            this.m_readerID = p_readerID;
            this.m_VMFolderPath = p_VMFolderPath;
            this.m_bScanStatus = p_bScanStatus;
        }

        #endregion Construction
    }

    /// <summary>
    /// Where an extracted item goes. The VM number is a field because CreateExtractDir fills it in
    /// through a ref, and the caller reads it back from this object.
    /// </summary>
    internal class ExtractDirParams
    {
        #region Variables

        internal string m_ReaderID = null;
        internal string m_FullPath = null;
        internal int m_iVMNo = 0;
        internal string m_tortezaPlShortPath = null;
        internal bool m_bIsFolderLong = false;

        #endregion Variables


        #region Construction

        internal ExtractDirParams(string p_ReaderID, string p_FullPath, int p_iVMNo, string p_tortezaPlShortPath, bool p_bIsFolderLong)
        {
            this.m_ReaderID = p_ReaderID;
            this.m_FullPath = p_FullPath;
            this.m_iVMNo = p_iVMNo;
            this.m_tortezaPlShortPath = p_tortezaPlShortPath;
            this.m_bIsFolderLong = p_bIsFolderLong;
        }

        #endregion Construction
    }

    /// <summary>
    /// Success and failure counts of one VM. It is a class, so the presenter counts through the
    /// object it gets back from its dictionary.
    /// </summary>
    internal class ExtractCount
    {
        internal long m_lSuccessCnt = 0;
        internal long m_lFailCnt = 0;
    }

    /// <summary>
    /// File extensions the program looks for.
    /// </summary>
    internal static class MessageClass
    {
        /// <summary>
        /// Virtual disk files; callers put "*" in front of it for a file search.
        /// </summary>
        internal const string VMDK_EXT = ".vmdk";
    }
    #endregion Classes
}
