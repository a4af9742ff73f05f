using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TORTEZA.DiskReader;
using TORTEZA.SysDiskItems;
using TORTEZA.VMwareCommon;

namespace TORTEZA.VMReader
{
    /// <summary>
    /// Base of every VMDK reader: opens the extents, reads the MBR and the NTFS volumes behind
    /// it, keeps the scanned tree, and serves listing, reading and searching.
    /// </summary>
    abstract class VMReaderManager : IDiskReader
    {
        #region members
        internal VMDKType m_VMDiskType;
        internal static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");
        internal GrainStream m_GrainStrm;
        internal long m_lGDOffset;
        internal int m_iGrainSize;
        internal GrainTableEntry m_FirstGrainEntry;
        internal FileStream m_fileStream;
        internal BinaryReader m_binReader;
        internal Dictionary<string, VMDrive> m_dictAllDrives;
        internal Guid m_ReaderGuid;
        internal volatile bool m_bStopProcess;
        internal ScanParams m_objScanParams;
        internal DiskInfoParams m_objDiskInfo;
        internal ArrayList m_arrExtents;
        #endregion

        #region events
        public event DriveFound eDriveFound;
        public event DriveCompletion eDriveCompletion;
        public event FolderFound eFolderFound;
        public event FileFound eFileFound;
        public event UpdatePercentage eGetPercentage;
        #endregion

        protected VMReaderManager()
        {
            m_ReaderGuid = Guid.NewGuid();
            m_dictAllDrives = new Dictionary<string, VMDrive>();
            m_arrExtents = new ArrayList();
        }

        /// <summary>
        /// Stores the disk information and parses its extent lines.
        /// </summary>
        internal void init(DiskInfoParams p_infoParams)
        {
            m_objDiskInfo = p_infoParams;
            new VMHelper().ParseExtents(ref p_infoParams.m_arrExtentInfo, out m_arrExtents);
        }

        /// <summary>
        /// Opens the streams on the first extent.
        /// </summary>
        internal virtual void initStreams()
        {
        }

        internal virtual bool getBuffer(long p_lFileOffset, int p_iSize, out byte[] p_bytBuffer)
        {
            p_bytBuffer = null;
            return false;
        }

        internal virtual bool ScanFileSystem()
        {
            return false;
        }

        internal abstract bool readPartBootSect(PartitionInfo partInfo);

        internal virtual SysFile GetFile(SysFileID p_objFileID, GetParams p_objGetParams)
        {
            return null;
        }

        internal virtual Folder GetFolder(FolderID p_objFolderID, GetParams p_objGetParams)
        {
            return null;
        }

        internal virtual byte[] Read(ReadParams p_objReadParams)
        {
            return null;
        }

        internal bool readMBR(byte[] p_bytMBR)
        {
            return false;
        }

        internal VMDrive InitDriveVars(ref PartitionInfo p_partInfo)
        {
            VMDrive objDrive = new VMDrive();
            objDrive.m_VMReader = this;
            objDrive.m_PartStartOffset = p_partInfo.PartStartOff;
            return objDrive;
        }

        internal bool SetDriveID(VMDrive p_objDrive, bool p_bIsSupported)
        {
            return true;
        }

        internal void raiseDriveFoundEvent(VMDrive p_objDrive)
        {
            if (null != eDriveFound)
            {
                eDriveFound(p_objDrive);
            }
        }

        internal void raiseDriveCompletionEvent(DriveID p_objDriveID)
        {
            if (null != eDriveCompletion)
            {
                DriveCompletionInfo objInfo = new DriveCompletionInfo();
                objInfo.m_objDriveID = p_objDriveID;
                eDriveCompletion(objInfo);
            }
        }

        internal void readNTFSPartition(VMDrive p_objDrive)
        {
        }

        internal bool ReadFlatFileData(ReadParams p_objReadParams, ref byte[] p_bytBuffer)
        {
            return false;
        }

        internal bool ReadSparseFileData(ReadParams p_objReadParams, ref byte[] p_bytBuffer)
        {
            return false;
        }

        internal ItemParams GetItemByID(string p_strDriveIndex, string p_strItemID)
        {
            return null;
        }

        internal int virtualOffToGrainPos(long p_lOffset, out int p_iRemainder)
        {
            p_iRemainder = (int)(p_lOffset % m_iGrainSize);
            return (int)((p_lOffset / m_iGrainSize) * 4);
        }

        #region IDiskReader
        public Folder GetFolder(FolderID p_objFolderId)
        {
            return GetFolder(p_objFolderId, new GetParams());
        }

        public SysFile GetFile(SysFileID p_objFileID)
        {
            return GetFile(p_objFileID, new GetParams());
        }

        public Guid GetReaderGuid()
        {
            return m_ReaderGuid;
        }

        public bool ScanDisk(ScanParams p_objscanParams)
        {
            m_objScanParams = p_objscanParams;
            return ScanFileSystem();
        }

        public uint GetFolderItems(FolderID p_objFolderItemsID)
        {
            return GetFolderItems(p_objFolderItemsID, new GetParams());
        }

        public uint GetFolderItems(FolderID p_objFolderItemsID, GetParams p_objGetParams)
        {
            return 0;
        }

        public uint GetAllFolders(DriveID p_objDriveID)
        {
            return 0;
        }

        public uint SearchItems(SearchParams p_objSearchParams)
        {
            return 0;
        }

        public bool Serialize(string p_strSerialiseFilePath)
        {
            return false;
        }

        public bool DeSerialize(DeserializeParams p_strDeSerialiseParams)
        {
            return false;
        }

        public bool StopProcess()
        {
            m_bStopProcess = true;
            return true;
        }

        public void Reset()
        {
            m_bStopProcess = false;
        }

        public uint GetAllDrives()
        {
            return 0;
        }
        #endregion
    }
}
