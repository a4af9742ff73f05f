using System;
using System.Collections;
using TORTEZA.SysDiskItems;


namespace TORTEZA.VMwareCommon
{
    public class FolderCompletionInfo
    {
        public object m_objFolderID =null;
        public UInt32 uiFileCount = 0;
        public UInt32 uiFoldeCount = 0;
    }

    /// <summary>
    /// Fields are left at their defaults. The path and the enums must be set before use.
    /// </summary>
    public class ScanParams
    {
        // Full Path to vmdk file / HDDID
        public string m_DiskIndexOrPath;
        // Full / Quick Scan
        public DiskScanType m_scanType;
        // Recovery Mode. Mainly when we can save unsaved changes or not
        public RecoveryMode m_RecoveryMode;
    }
    
    public class DeserializeParams
    {
        // hard disk or memory 
        public string m_DiskType = string.Empty;
        // Temporary folder for files which we'll extract
        // from disk. If it's memory then unused
        public string m_TempFolderPath = string.Empty;
        // Path to .MMORYSNAPSHOT/VMEM/VMSS file if required
        public string m_SerailizedFilePath = string.Empty;
        /// <summary>
        /// Leaves every path as an empty string rather than null.
        /// </summary>
        public DeserializeParams()
        {

        }
        public DeserializeParams(string p_DiskType, string p_TempFolderPath, string p_SerailizedFilePath)
        {
            m_DiskType = p_DiskType;
            m_TempFolderPath = p_TempFolderPath;
            m_SerailizedFilePath = p_SerailizedFilePath;
        }
    }
    public class InstanceParams
    {
        // Temp Folder for decompression of vmdk
        public string m_TempFolderPath;
        // Full path to vmdk file / path to disk
        public string m_DiskLocationOrInfo;
        // Hard disk or Memory
        public DiskType m_diskType ;
        //XMLDeserialization key for deserializing snapshot file
        public string  m_Key ;
        /// <summary>
        /// The key stays null unless the four-argument constructor is used.
        /// </summary>
        public InstanceParams()
        {
            m_TempFolderPath = string.Empty;
            m_DiskLocationOrInfo = string.Empty;
            m_diskType = DiskType.HardDisk;
        }
        public InstanceParams(string p_TempFolderPath,
                                string p_DiskLocationOrInfo,
                                DiskType p_diskType,
                                string p_Key)
        {
            m_TempFolderPath = p_TempFolderPath;
            m_DiskLocationOrInfo = p_DiskLocationOrInfo;
            m_diskType = p_diskType;
            m_Key = p_Key;
        }
    }
    public class Filter
    {
        public UInt32 m_filterTypes;
        
        public Int64 m_lMaxSize;
        public Int64 m_lMinSize;

        public DateTime From;
        public DateTime To;

        public ArrayList m_arrExtToExclude;
        public ArrayList m_arrExtToInclude;

        /// <summary>
        /// The lists start empty and not null. Dates start at DateTime.MinValue and both size
        /// bounds at 0.
        /// </summary>
        public Filter()
        {
            m_arrExtToExclude = new ArrayList();
            m_arrExtToInclude = new ArrayList();
            From = DateTime.MinValue;
            To = DateTime.MinValue;
            m_lMinSize = m_lMaxSize = 0;
        }
        /// <summary>
        /// Each filter type sets its own bit, the one at its enum value, and flags accumulate
        /// through a bitwise OR, so adding one twice changes nothing. Nothing here clears a flag
        /// once it is set.
        /// </summary>
        public void AddFilter(FilterType p_FilterType)
        {
            m_filterTypes |= 1u << (int)p_FilterType;
        }
    }
    public class DriveCompletionInfo
    {
        public object m_objDriveID =null;
    }

    public class GetParams
    {
        public bool  m_MetaInfoOnly ;
        public Filter m_objFilter ;

        /// <summary>
        /// The default always holds a fresh, non-null filter.
        /// </summary>
        public GetParams()
        {
            m_MetaInfoOnly = false;
            m_objFilter = new Filter();
        }
        /// <summary>
        /// The filter is stored as passed and may be null.
        /// </summary>
        public GetParams(bool p_MetaInfoOnly,
                        Filter p_objFilter)
        {
            m_MetaInfoOnly = p_MetaInfoOnly;
            m_objFilter = p_objFilter;
        }

    }

    public class SearchParams
    {
        public SearchParams()
        {
        }

        public string m_SearchText;
        public Filter m_objSearchFilter;
        public DateFilterType m_dateFilterType;
        public DateTime m_dateTimeFrom;
        public DateTime m_dateTimeTo;
        public ArrayList m_arrSelFolderIds;
    }
}
