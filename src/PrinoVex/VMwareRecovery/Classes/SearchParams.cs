/*
 * Small holder classes that bundle argument values so related settings travel as one object. The
 * constructors store each argument in a matching field without checks or copies, so nulls are kept
 * and ArrayList instances stay shared with the caller. The fields are internal and writable, so
 * code in the assembly can change them after construction.
 */
using System;
using System.Collections;
using TORTEZA.VMwareCommon;


namespace PrinoVex.VMwareRecovery.Classes
{
    #region Classes

    /// <summary>
    /// Pairs a FindParams value with a FileFinder value in one object.
    /// </summary>
    internal class SearchVMParams
    {
        #region Variables

        internal FindParams m_objFindParams = null;
        internal FileFinder m_objFileFinder = null;

        #endregion Variables


        #region Construction

        internal SearchVMParams(FindParams p_objFindParams, FileFinder p_objFileFinder)
        {
            this.m_objFindParams = p_objFindParams;
            this.m_objFileFinder = p_objFileFinder;
        }

        #endregion Construction
    }

    /// <summary>
    /// Groups file and folder id lists with extract options; the lists are untyped ArrayLists, so
    /// element types are not enforced here.
    /// </summary>
    internal class ExtractItemParams
    {
        #region Variables

        /// <summary>
        /// Field initializers run before the constructor body, which assigns every field, so these
        /// defaults never survive construction.
        /// </summary>
        internal ArrayList m_arrSelFileIds = null;
        internal ArrayList m_arrSelFolderIds = null;
        internal bool m_bExtractAsOriginal = false;
        internal string m_SelPartition = null;
        internal string m_ExtractFldPath = null;
        internal bool m_bLowDiskSpace = false; 

        #endregion Variables


        #region Construction

        internal ExtractItemParams(ArrayList p_arrSelFileIds, ArrayList p_arrSelFolderIds, bool p_bExtractAsOriginal,
            string p_SelPartition, string p_ExtractFldPath, bool p_bLowDiskSpace)
        {
            this.m_arrSelFileIds = p_arrSelFileIds;
            this.m_arrSelFolderIds = p_arrSelFolderIds;
            this.m_bExtractAsOriginal = p_bExtractAsOriginal;
            this.m_SelPartition = p_SelPartition;
            this.m_ExtractFldPath = p_ExtractFldPath;
            this.m_bLowDiskSpace = p_bLowDiskSpace;
        }

        #endregion Construction
    }

    /// <summary>
    /// Declares no fields or methods.
    /// </summary>
    internal class VMListTabCols
    {
    }

    /// <summary>
    /// Holds an item name and count with the m_bIsFile flag; the count is a string, so it is kept
    /// exactly as the caller formatted it.
    /// </summary>
    internal class ExtractViewParams
    {
        #region Variables

        internal bool m_bIsFile = false;
        internal string m_ItemName = null;
        internal string m_ItemCount = null;

        #endregion Variables


        #region Construction

        internal ExtractViewParams(bool p_bIsFile, string p_ItemName , string p_ItemCount)
        {
            this.m_bIsFile = p_bIsFile;
            this.m_ItemName = p_ItemName;
            this.m_ItemCount = p_ItemCount;
        }

        #endregion Construction
    }

    /// <summary>
    /// Same name and count strings as ExtractViewParams, without the flag.
    /// </summary>
    internal class SearchViewParams
    {
        #region Variables

        internal string m_ItemName = null;
        internal string m_ItemCount = null;

        #endregion Variables


        #region Construction

        internal SearchViewParams(string p_ItemName, string p_ItemCount)
        {
            this.m_ItemName = p_ItemName;
            this.m_ItemCount = p_ItemCount;
        }

        #endregion Construction
    }

    /// <summary>
    /// Keeps the folder path and m_VMNumber both as unparsed strings.
    /// </summary>
    internal class SearchVMViewParams
    {
        #region Variables

        internal string m_VMFolderPath = null;
        internal string m_VMNumber = null;

        #endregion Variables


        #region Construction

        internal SearchVMViewParams(string p_VMFolderPath, string p_VMNumber)
        {
            this.m_VMFolderPath = p_VMFolderPath;
            this.m_VMNumber = p_VMNumber;
        }

        #endregion Construction
    }

    /// <summary>
    /// The only public holder here; m_bApplyDateFilter is stored apart from the dates, so the from
    /// and to values are kept even when it is false.
    /// </summary>
    public class SearchInfoParams
    {
        #region Variables

        internal string m_SearchText = null;
        internal bool m_bApplyDateFilter = false;
        internal DateFilterType m_dateFilterType;
        internal DateTime m_dateTimeFrom;
        internal DateTime m_dateTimeTo;

        #endregion Variables


        #region Construction

        public SearchInfoParams(string p_SearchText, bool p_bApplyDateFilter,
            DateFilterType p_dateFilterType, DateTime p_dateTimeFrom, DateTime p_dateTimeTo)
        {
            this.m_SearchText = p_SearchText;
            this.m_bApplyDateFilter = p_bApplyDateFilter;
            this.m_dateFilterType = p_dateFilterType;
            this.m_dateTimeFrom = p_dateTimeFrom;
            this.m_dateTimeTo = p_dateTimeTo;
        }

        #endregion Construction
    }
    #endregion Classes
}
