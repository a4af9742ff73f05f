using System;
using System.Linq;
using System.IO;
using System.Collections;
using TORTEZA.SysDiskItems;
using TORTEZA.VMwareCommon;

namespace TORTEZA.VMReader
{
    #region VMHelper Class

    /// <summary>
    /// Turns descriptor extent lines into VMExtent objects.
    /// </summary>
    class VMHelper
    {
        /// <summary>
        /// Log file for this class
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile=new Logger.ExceptionLogger("");

        /// <summary>
        /// Parses creation of the extent object for a give resulting array of extent properties
        /// </summary>
        /// <param name="p_arrExtentInfo">extent Properties</param>
        /// <param name="p_arrExtents">out list of created objects used for further purpose</param>
        internal void ParseExtents(ref System.Collections.ArrayList p_arrExtentInfo, out System.Collections.ArrayList p_arrExtents)
        {
            p_arrExtents = new System.Collections.ArrayList();

            // A null or empty list gives an empty result list rather than null.
            if ((null != p_arrExtentInfo) && (p_arrExtentInfo.Count > 0))
            {
                foreach (string strExtline in p_arrExtentInfo)
                {
                    // Empty lines come from the CRLF split and are skipped.
                    if (string.Empty != strExtline)
                    {
                        VMExtent extent;
                        // Lines that fail the basic length check are dropped without any error
                        // being logged.
                        if (ParseExtline(strExtline, out extent))
                        {
                            p_arrExtents.Add(extent);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Parses :will take care of removing double quotes
        /// </summary>
        /// <param name="p_strToParse">string that has double quotes at the begin and end</param>
        /// <returns>returns string without double quotes</returns>
        private string getDoubleQuottedString(string p_strToParse)
        {
            // Returns an empty string when there is no opening quote or no closing quote.
            string strRes = string.Empty;

            try
            {

                if (!string.IsNullOrEmpty(p_strToParse))
                {

                    string strStartDQuote = "\"";
                    string strEndDQuote = "\"";
                    int strStartIndex = -1;
                    int strEndIndex = -1;

                    int iCount = 0;
                    strStartIndex = p_strToParse.IndexOf(strStartDQuote);
                    if (-1 != strStartIndex)
                    {
                        // Moves past the opening quote, so for RW 100 FLAT "a b.vmdk" 0 the result
                        // is a b.vmdk.
                        strStartIndex++;
                        strEndIndex = p_strToParse.IndexOf(strEndDQuote, strStartIndex);
                        if (-1 != strEndIndex)
                        {
                            iCount = strEndIndex - strStartIndex;
                            strRes = p_strToParse.Substring(strStartIndex, iCount);
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMHelper", "getDoubleQuottedString", objException);
            }

            return strRes;

        }

        /// <summary>
        /// Parse each extent line to a standard object and return the object
        /// </summary>
        /// <param name="extInfo">extent line in the Descriptor file</param>
        /// <param name="extent">out extent property</param>
        /// <returns>Returns true if the line is parsed successfully</returns>
        private bool ParseExtline(string extInfo, out VMExtent extent)
        {
            bool bRes = false;

            extent = new VMExtent();

            char[] delimiter = " ".ToCharArray();
            // Splitting on spaces breaks a quoted file name that contains spaces into several
            // parts, which is why the name is taken from the whole line and the offset from the
            // last part.
            string[] exlines = extInfo.Split(delimiter);
            //Array should have a length atleast 4
            if (null != exlines && (exlines.Length >= 4))
            {
                //Parse Access
                switch (exlines[0])
                {
                    // Unknown access or type words leave the enum at its default value.
                    case "RW":
                        extent.extAccess = Access.RW;
                        break;
                    case "RDONLY":
                        extent.extAccess = Access.RDONLY;
                        break;
                    case "NOACCESS":
                        extent.extAccess = Access.NOACCESS;
                        break;
                }

                //Parse Sectors
                extent.Size.Sectors = uint.Parse(exlines[1]);

                //Parse type
                switch (exlines[2])
                {
                    case "SPARSE":
                        extent.extType = ExtentType.SPARSE;
                        break;
                    case "FLAT":
                        extent.extType = ExtentType.FLAT;
                        break;
                }

                //Parse the File name
                extent.FileName = getDoubleQuottedString(extInfo);

                if (ExtentType.FLAT==extent.extType)
                {
                    // Only FLAT extents carry a start offset, given as the last field on the line.
                    extent.Offset = long.Parse(exlines[exlines.Length-1]);
                }

                bRes = true;
            }
            
            return bRes;

        }
    }

    #endregion


    #region VMDrive Class
    /// <summary>
    /// Drive handed to clients; its file and folder calls are passed on to the reader that produced
    /// it.
    /// </summary>
    [Serializable]
    class VMDrive : Drive//This is drive object we need to return to client
    {
        /// <summary>
        /// Log file object for this class
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");

        /// <summary>
        /// Must be set before any Get call, or the call fails and only a log entry and null remain.
        /// </summary>
        [NonSerialized]
        internal VMReaderManager m_VMReader;

        //Start of :Drive specific variables

        internal int m_iRootInodeNo;

        /// <summary>
        /// For 512 bytes per sector and 8 sectors per cluster this gives 4096. The multiply is done
        /// in int, so it cannot overflow for these field sizes.
        /// </summary>
        internal int ClusterSize { get { return (SectorsPerCluster * BytesPerSector); } }
        internal short BytesPerSector;
        internal byte SectorsPerCluster;
        internal VMFile m_objMFTFile;

        //Start of: Partition specific variables
        internal SectorType m_PartStartOffset;
        /// <summary>
        /// For a flat disk this is the partition's byte offset, and for a sparse disk it is the
        /// file position of the partition's grain table entry.
        /// </summary>
        internal long m_lPartGPos;
        /// <summary>
        /// The partition start's remainder within its grain, used by the sparse reader only.
        /// </summary>
        internal int m_iPartPosRem;
        internal long m_lMFTClusterNo;
        /// <summary>
        /// Bytes in one MFT record, decoded from the boot sector when the partition is read.
        /// </summary>
        internal int m_iMFTRecordSize;
        /// <summary>
        /// The grain table entry that covers the MFT start, set by the sparse reader only.
        /// </summary>
        internal GrainTableEntry m_MFTGTEntry;
        //End of: Partition specefic variables

        internal LeafNodeDictionary<int, System.Collections.ArrayList> m_dictFolderIDToChildItems;

        //End of :Drive specefic variables

        internal VMDrive()
        {
            // The folder-to-children map starts empty and is filled while the partition is read.
            m_dictFolderIDToChildItems = new LeafNodeDictionary<int, System.Collections.ArrayList>();
            this.driveID = new DriveID();    
        }

        /// <summary>
        /// Retrieves the file from the given child index relative to the parent
        /// </summary>
        /// <param name="p_objFileID">parent id, the algorithm will compute the required field</param>
        /// <param name="p_objGetParams">information container for get parameters</param>
        /// <returns>raw Physical layer File System file item</returns>
        public override SysFile GetFile(TORTEZA.SysDiskItems.SysFileID p_objFileID, object p_objGetParams)
        {
            SysFile objSysFile = null;
            try
            {
                // The cast throws if the parameter is not GetParams, and the exception is logged
                // and null returned.
                objSysFile = m_VMReader.GetFile(p_objFileID, (GetParams)p_objGetParams);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMDrive", "GetFile with getParams", objException);
            }

            return objSysFile;
        }

        /// <summary>
        /// Gets the file pointed by the child item id for the folder that holds it.
        /// </summary>
        /// <param name="p_objFileID">Container of the folder that holds the child and the index of the child</param>
        /// <returns>Returns the file without much details</returns>
        public override SysFile GetFile(TORTEZA.SysDiskItems.SysFileID p_objFileID)
        {
            SysFile objSysFile = null;
            try
            {
                objSysFile = m_VMReader.GetFile(p_objFileID);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMDrive", "GetFile", objException);
            }

            return objSysFile;
        }

        /// <summary>
        /// Gets the folder beloging to this share at a specific index
        /// </summary>
        /// <param name="p_objFolderID">Index of the folder to be read</param>
        /// <param name="p_objGetParams">Extended information about how to read the Folder</param>
        /// <returns>Folder type</returns>
        public override Folder GetFolder(FolderID p_objFolderID, object p_objGetParams)
        {
            Folder objSysFolder = null;
            try
            {
                objSysFolder = m_VMReader.GetFolder(p_objFolderID, (GetParams)p_objGetParams);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMDrive", "GetFolder with GetParams", objException);
            }

            return objSysFolder;
        }

        /// <summary>
        /// internal method to get a particular folder using the foldeR ID, This will be triggered by the client apps
        /// </summary>
        /// <param name="p_objFolderID">Folder ID created with the Drive index or ID and Folder index or ID</param>
        /// <returns>Folder drive</returns>
        public override Folder GetFolder(FolderID p_objFolderID)
        {
            Folder objSysFolder = null;
            try
            {
                objSysFolder = m_VMReader.GetFolder(p_objFolderID);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMDrive", "GetFolder", objException);
            }

            return objSysFolder;
        }

    }
    #endregion

    /// <summary>
    /// Describes one logical read: either resident data at an offset inside the record, or
    /// non-resident runs given by start offsets and cluster counts.
    /// </summary>
    [Serializable]
    class ReadParams
    {
        internal bool IsResident;
        internal int m_iResidentDtOff;
        internal long lOffset;
        internal ArrayList m_arrStartOffsets;
        internal ArrayList m_arrAllocClusters;
        internal int Size;
        internal SysFileID sysFileID;
        internal ReadParams(bool p_isResident,long p_lOffset,int p_Size,int p_iResidentDtOff, ArrayList p_arrStartOffsets, ArrayList p_arrAllocClusters, SysFileID p_sysfileID)
        {
            IsResident = p_isResident;
            m_iResidentDtOff = p_iResidentDtOff;
            // The lists are stored as given, so later changes made by the caller are seen here
            // too.
            m_arrStartOffsets=p_arrStartOffsets;
            m_arrAllocClusters = p_arrAllocClusters;
            lOffset = p_lOffset;
            Size = p_Size;
            sysFileID = p_sysfileID;
        }
    }

    /// <summary>
    /// Entry of an NTFS attribute list, describing where one attribute of a file lives.
    /// </summary>
    class ATTRIB_LIST_ENTRY
    {
        internal uint dwType;
        internal ushort wLen;
        internal byte bytNameLen;
        internal byte bytOffSetToName;
        internal ulong ulVCN;
        internal uint uiUniqueRecID;
    }
    /// <summary>
    /// Fields of an NTFS file name attribute. The fixed-size arrays only matter when the type is
    /// marshalled.
    /// </summary>
    class ATTR_FILENAME
        {
           public uint dwMftParentDir;
           public ushort ParentReuseCnt;
           public long n64Create;
           public long n64Modify;
           public long n64Modfil;
           public long n64Access;
           public long n64Allocated;
           public ulong n64RealSize;
           public uint dwFlags;
           public uint dwEAsReparsTag;
           public byte chFileNameLength;
           public byte chFileNameType;
           /// <summary>
           /// SizeConst 512 bytes holds up to 256 UTF-16 characters, and NTFS names are at most
           /// 255.
           /// </summary>
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 512)]
           public byte[] wFilename;   //FileName  in UTF16
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 512)]
           public byte[] wFilenameLong;   //FileNameLong  in UTF16
           public string FileName;   //FileName  in UTF16
           public string FileNameLong;   //FileNameLong  in UTF16
        }

    /// <summary>
    /// Contains sectors of N*512 size
    /// </summary>
    [Serializable]
    struct SectorType
    {
        internal uint Sectors;

        /// <summary>
        /// Widened to ulong before multiplying, so the full uint range, up to about 2 TiB, cannot
        /// overflow.
        /// </summary>
        internal ulong SectToBytes { get { return (ulong)this.Sectors * 512; } }

    }

    /// <summary>
    /// Sparse extent header, filled field by field in file order by the factory. The field order
    /// here matches the read order there.
    /// </summary>
    [Serializable]
    class SparseExtentHeader
    {
        //Initialize define native types with default values
        internal uint magicNumber;
        internal uint Version;
        internal uint flags;
        internal SectorType capacity;
        internal SectorType grainSize;
        internal SectorType descriptorOffset;
        internal SectorType descriptorSize;
        internal uint numGTEPerGT;
        internal SectorType rgdOffset;
        internal SectorType gdOffset;
        internal SectorType overHead;
        internal byte uncleanShutdown;
        internal char singleEndLineChar;
        internal char nonEndLineChar;
        internal char doubleEndLineChar1;
        internal char doubleEndLineChar2;
        internal ushort compressAlgorithm;
    }
    
}
