using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using TORTEZA.DiskReader;
using TORTEZA.SysDiskItems;
using TORTEZA.VMwareCommon;

namespace TORTEZA.VMReader
{
    /// <summary>
    /// Base of every VMDK reader: opens the extents, reads the MBR and the NTFS volumes behind
    /// it by walking their MFT, keeps the scanned tree, and serves listing, reading and
    /// searching. Sparse disks are read through m_GrainStrm, flat disks straight from the
    /// extent files.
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
        /// <summary>
        /// Drives found by the scan, keyed by DriveID.m_DriveIndexOrID.
        /// </summary>
        internal Dictionary<string, VMDrive> m_dictAllDrives;
        internal Guid m_ReaderGuid;
        /// <summary>
        /// Set by StopProcess and cleared by Reset; scans, listings, searches and reads check it.
        /// </summary>
        internal volatile bool m_bStopProcess;
        internal ScanParams m_objScanParams;
        internal DiskInfoParams m_objDiskInfo;
        /// <summary>
        /// Parsed extents of the disk, and one stream for each when the disk is flat.
        /// </summary>
        internal ArrayList m_arrExtents;
        internal FileStream[] m_arrExtentStreams;
        #endregion

        #region events
        public event DriveFound eDriveFound;
        public event DriveCompletion eDriveCompletion;
        public event FolderFound eFolderFound;
        public event FileFound eFileFound;
        public event UpdatePercentage eGetPercentage;
        #endregion

        #region constructor and streams
        protected VMReaderManager()
        {
            m_ReaderGuid = Guid.NewGuid();
            m_dictAllDrives = new Dictionary<string, VMDrive>();
            m_arrExtents = new ArrayList();
        }

        /// <summary>
        /// Stores the disk information and parses its extent lines.
        /// </summary>
        /// <param name="p_infoParams">information container about the disk</param>
        internal void init(DiskInfoParams p_infoParams)
        {
            try
            {
                m_objDiskInfo = p_infoParams;
                new VMHelper().ParseExtents(ref p_infoParams.m_arrExtentInfo, out m_arrExtents);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "init", objException);
            }
        }

        /// <summary>
        /// Opens the streams once: a sparse disk shares those of its grain stream and takes the
        /// first grain table entry from it; a flat disk opens every extent file.
        /// </summary>
        internal void initStreams()
        {
            try
            {
                if (null != m_fileStream)
                {
                    return;
                }
                if (null != m_GrainStrm)
                {
                    m_fileStream = m_GrainStrm.m_ExtentStreams[0];
                    m_binReader = m_GrainStrm.m_ExtentBReaders[0];
                    m_FirstGrainEntry = m_GrainStrm.m_FirstGrainEntry;
                }
                else
                {
                    m_arrExtentStreams = new FileStream[m_arrExtents.Count];
                    for (int iCtr = 0; iCtr < m_arrExtents.Count; iCtr++)
                    {
                        string strPath = Path.Combine(m_objDiskInfo.m_VMFolderPath, ((VMExtent)m_arrExtents[iCtr]).FileName);
                        m_arrExtentStreams[iCtr] = new FileStream(strPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    }
                    m_fileStream = m_arrExtentStreams[0];
                    m_binReader = new BinaryReader(m_fileStream);
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "initStreams", objException);
            }
        }

        /// <summary>
        /// Reads bytes at a file offset of the first extent of a sparse disk, or at a disk offset
        /// of a flat disk, walking its extents (each FLAT extent adds its own start offset).
        /// </summary>
        /// <param name="p_lFileOffset">offset to read at</param>
        /// <param name="p_iSize">number of bytes</param>
        /// <param name="p_bytBuffer">out the bytes read</param>
        /// <returns>true when every byte was read</returns>
        internal bool getBuffer(long p_lFileOffset, int p_iSize, out byte[] p_bytBuffer)
        {
            p_bytBuffer = new byte[p_iSize];
            int iDone = 0;
            try
            {
                if (null != m_GrainStrm)
                {
                    return m_GrainStrm.getBuffer(p_lFileOffset, p_iSize, 0, ref p_bytBuffer);
                }
                long lExtentStart = 0;
                for (int iCtr = 0; iCtr < m_arrExtents.Count && iDone < p_iSize; iCtr++)
                {
                    VMExtent objExtent = (VMExtent)m_arrExtents[iCtr];
                    long lExtentEnd = lExtentStart + (long)objExtent.Size.SectToBytes;
                    long lPos = p_lFileOffset + iDone;
                    if (lPos < lExtentEnd)
                    {
                        int iCount = (int)Math.Min(p_iSize - iDone, lExtentEnd - lPos);
                        FileStream objStream = m_arrExtentStreams[iCtr];
                        lock (objStream)
                        {
                            objStream.Position = lPos - lExtentStart + objExtent.Offset * 512;
                            for (int iRead = 0; iRead < iCount; )
                            {
                                int iGot = objStream.Read(p_bytBuffer, iDone + iRead, iCount - iRead);
                                if (iGot <= 0)
                                {
                                    return false;
                                }
                                iRead += iGot;
                            }
                        }
                        iDone += iCount;
                    }
                    lExtentStart = lExtentEnd;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "getBuffer", objException);
            }
            return iDone == p_iSize;
        }

        /// <summary>
        /// Reads bytes at a disk offset: through the grain tables of a sparse disk, or straight
        /// from the extents of a flat one.
        /// </summary>
        private bool readDisk(long p_lDiskOffset, int p_iSize, out byte[] p_bytBuffer)
        {
            if (null != m_GrainStrm)
            {
                return 1 == m_GrainStrm.read(p_lDiskOffset, p_iSize, out p_bytBuffer);
            }
            return getBuffer(p_lDiskOffset, p_iSize, out p_bytBuffer);
        }

        /// <summary>
        /// Offset of the grain table entry for an offset (4 bytes per grain), and the offset
        /// inside that grain, as the grain stream of a sparse disk computes them.
        /// </summary>
        internal int virtualOffToGrainPos(long p_lOffset, out int p_iRemainder)
        {
            return m_GrainStrm.virtualOffToGrainPos(p_lOffset, out p_iRemainder);
        }
        #endregion

        #region overridables
        /// <summary>
        /// Reads the MBR at disk offset 0 and each partition behind it.
        /// </summary>
        internal virtual bool ScanFileSystem()
        {
            bool bScanned = false;
            try
            {
                initStreams();
                byte[] MBR;
                if (readDisk(0, 512, out MBR))
                {
                    bScanned = readMBR(MBR);
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "ScanFileSystem", objException);
            }
            return bScanned;
        }

        /// <summary>
        /// Reads the boot sector of a partition and, when supported, the partition itself.
        /// </summary>
        internal abstract bool readPartBootSect(PartitionInfo partInfo);

        /// <summary>
        /// Returns a file the scan found, by its ID.
        /// </summary>
        internal virtual SysFile GetFile(SysFileID p_objFileID, GetParams p_objGetParams)
        {
            SysFile objSysFile = null;
            try
            {
                ItemParams objItemParams = GetItemByID(p_objFileID.m_DriveIndexOrID, p_objFileID.m_FileIndexOrID);
                if (null != objItemParams)
                {
                    objSysFile = objItemParams.m_objGenericItem as SysFile;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "GetFile with GetParams", objException);
            }
            return objSysFile;
        }

        /// <summary>
        /// Returns a folder the scan found, by its ID.
        /// </summary>
        internal virtual Folder GetFolder(FolderID p_objFolderID, GetParams p_objGetParams)
        {
            Folder objSysFolder = null;
            try
            {
                ItemParams objItemParams = GetItemByID(p_objFolderID.m_DriveIndexOrID, p_objFolderID.m_FolderIndexOrID);
                if (null != objItemParams)
                {
                    objSysFolder = objItemParams.m_objGenericItem as Folder;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "GetFolder with GetParams", objException);
            }
            return objSysFolder;
        }

        /// <summary>
        /// Reads a part of a file; null when it fails or the process was stopped.
        /// </summary>
        internal virtual byte[] Read(ReadParams p_objReadParams)
        {
            byte[] bytBuffer = null;
            try
            {
                readFileData(p_objReadParams, ref bytBuffer);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "Read", objException);
            }
            return bytBuffer;
        }
        #endregion

        #region partitions and drives
        /// <summary>
        /// Reads the four primary entries of an MBR and each partition whose type is not 0.
        /// </summary>
        /// <param name="p_bytMBR">first sector of the disk</param>
        /// <returns>true when the MBR is valid and at least one partition was read</returns>
        internal bool readMBR(byte[] p_bytMBR)
        {
            bool bRead = false;
            try
            {
                // The MBR ends with the signature 55 AA.
                if (null != p_bytMBR && p_bytMBR.Length >= 512 && 0x55 == p_bytMBR[510] && 0xAA == p_bytMBR[511])
                {
                    for (int iCtr = 0; iCtr < 4 && !m_bStopProcess; iCtr++)
                    {
                        int iEntry = 0x1BE + iCtr * 16;
                        PartitionInfo partInfo = new PartitionInfo();
                        partInfo.BootIndicator = p_bytMBR[iEntry];
                        partInfo.StartHead = p_bytMBR[iEntry + 1];
                        partInfo.StartSector = p_bytMBR[iEntry + 2];
                        partInfo.StartCylinder = p_bytMBR[iEntry + 3];
                        partInfo.driveType = p_bytMBR[iEntry + 4];
                        partInfo.PartStartOff.Sectors = BitConverter.ToUInt32(p_bytMBR, iEntry + 8);
                        partInfo.PartSize.Sectors = BitConverter.ToUInt32(p_bytMBR, iEntry + 12);
                        if (0 != partInfo.driveType && readPartBootSect(partInfo))
                        {
                            bRead = true;
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "readMBR", objException);
            }
            return bRead;
        }

        /// <summary>
        /// Creates the drive of a partition, bound to this reader.
        /// </summary>
        internal VMDrive InitDriveVars(ref PartitionInfo p_partInfo)
        {
            VMDrive objDrive = new VMDrive();
            objDrive.m_VMReader = this;
            objDrive.m_PartStartOffset = p_partInfo.PartStartOff;
            objDrive.Capacity = (long)p_partInfo.PartSize.SectToBytes;
            objDrive.driveID = new DriveID(m_ReaderGuid.ToString(), "0", string.Empty, (PartType)p_partInfo.driveType);
            return objDrive;
        }

        /// <summary>
        /// Gives the drive an index unique in this reader and a drive-like name: C:, D:, ...
        /// </summary>
        /// <returns>true: the partition is supported</returns>
        internal bool SetDriveID(VMDrive p_objDrive, bool p_bIsSupported)
        {
            int iIndex = m_dictAllDrives.Count;
            p_objDrive.driveID.m_DriveIndexOrID = iIndex.ToString();
            p_objDrive.DriveLetter = p_objDrive.DriveName = ((char)('C' + iIndex)).ToString() + ":";
            return true;
        }

        internal void raiseDriveFoundEvent(VMDrive p_objDrive)
        {
            try
            {
                if (null != eDriveFound)
                {
                    eDriveFound(p_objDrive);
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "raiseDriveFoundEvent", objException);
            }
        }

        internal void raiseDriveCompletionEvent(DriveID p_objDriveID)
        {
            try
            {
                if (null != eDriveCompletion)
                {
                    DriveCompletionInfo objInfo = new DriveCompletionInfo();
                    objInfo.m_objDriveID = p_objDriveID;
                    eDriveCompletion(objInfo);
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "raiseDriveCompletionEvent", objException);
            }
        }
        #endregion

        #region NTFS
        /// <summary>
        /// Walks every record of the partition's $MFT. Each record in use, and each deleted one
        /// unless the scan is in Normal recovery mode, becomes a VMFile or VMFolder grouped under
        /// its parent's inode. Then every folder that reaches the root gets its FullPath and is
        /// reported through eFolderFound. Progress goes out as 0-100 through eGetPercentage.
        /// </summary>
        internal void readNTFSPartition(VMDrive p_objDrive)
        {
            try
            {
                long lPartStart = (long)p_objDrive.m_PartStartOffset.SectToBytes;
                byte[] bytBoot;
                if (!readDisk(lPartStart, 512, out bytBoot))
                {
                    return;
                }
                // Byte 0x40 is signed: clusters per record, or 2^-n bytes when negative.
                sbyte sClusPerRec = (sbyte)bytBoot[0x40];
                p_objDrive.m_iMFTRecordSize = sClusPerRec > 0 ? sClusPerRec * p_objDrive.ClusterSize : 1 << -sClusPerRec;
                p_objDrive.m_iRootInodeNo = 5;

                // Record 0 is $MFT itself; its $DATA runs locate every other record. It is read
                // twice so that an attribute list in it can be followed the second time.
                byte[] bytRec;
                if (!readDisk(lPartStart + p_objDrive.m_lMFTClusterNo * p_objDrive.ClusterSize, p_objDrive.m_iMFTRecordSize, out bytRec))
                {
                    return;
                }
                byte[] bytRecCopy = (byte[])bytRec.Clone();
                p_objDrive.m_objMFTFile = readMFTRecord(p_objDrive, 0, bytRec);
                p_objDrive.m_objMFTFile = readMFTRecord(p_objDrive, 0, bytRecCopy);

                int iRecSize = p_objDrive.m_iMFTRecordSize;
                long lRecords = p_objDrive.m_objMFTFile.Size / iRecSize;
                bool bSkipDeleted = null != m_objScanParams && RecoveryMode.Normal == m_objScanParams.m_RecoveryMode;
                Dictionary<int, VMFolder> dictFolders = new Dictionary<int, VMFolder>();
                short sPercent = -1;
                for (long lInode = 0; lInode < lRecords; lInode += 64)
                {
                    if (m_bStopProcess)
                    {
                        return;
                    }
                    int iCount = (int)Math.Min(64, lRecords - lInode);
                    byte[] bytChunk = p_objDrive.m_objMFTFile.Read(lInode * iRecSize, iCount * iRecSize);
                    for (int iCtr = 0; null != bytChunk && iCtr < iCount; iCtr++)
                    {
                        int iInode = (int)lInode + iCtr;
                        // Records 0-15 are the metadata files; only the root folder is shown.
                        if (iInode < 16 && iInode != p_objDrive.m_iRootInodeNo)
                        {
                            continue;
                        }
                        bytRec = new byte[iRecSize];
                        Buffer.BlockCopy(bytChunk, iCtr * iRecSize, bytRec, 0, iRecSize);
                        VMFile objFile = readMFTRecord(p_objDrive, iInode, bytRec);
                        if (null == objFile || string.Empty == objFile.FileNameLong || (bSkipDeleted && objFile.m_bIsDeleted))
                        {
                            continue;
                        }
                        GenericDiskItem objItem = objFile;
                        if (objFile.m_bIsFolder)
                        {
                            VMFolder objFolder = new VMFolder();
                            objFolder.m_objGenericID = objFolder.m_objFolderID = new FolderID(p_objDrive.driveID, objFile.m_objFileID.m_FileIndexOrID);
                            objFolder.m_objFolderID.m_HDIndexOrID = p_objDrive.driveID.m_HDIndexOrID;
                            objFolder.m_bIsFolder = true;
                            objFolder.m_bIsDeleted = objFile.m_bIsDeleted;
                            objFolder.m_objDiskItemType = DiskItemType.Folder;
                            objFolder.FolderName = objFile.FileName;
                            objFolder.FolderNameLong = objFile.FileNameLong;
                            objFolder.Created = objFile.Created;
                            objFolder.Modified = objFile.Modified;
                            objFolder.LastAccess = objFile.LastAccess;
                            objFolder.m_dwAttributes = objFile.m_dwAttributes;
                            objFolder.m_dwMftParentDir = objFile.m_dwMftParentDir;
                            dictFolders[iInode] = objFolder;
                            objItem = objFolder;
                        }
                        ArrayList arrChildren;
                        if (!p_objDrive.m_dictFolderIDToChildItems.TryGetValue((int)objFile.m_dwMftParentDir, out arrChildren))
                        {
                            arrChildren = new ArrayList();
                            p_objDrive.m_dictFolderIDToChildItems.Add((int)objFile.m_dwMftParentDir, arrChildren);
                        }
                        arrChildren.Add(objItem);
                    }
                    short sNow = (short)((lInode + iCount) * 100 / lRecords);
                    if (sNow != sPercent && null != eGetPercentage)
                    {
                        sPercent = sNow;
                        eGetPercentage(sPercent);
                    }
                }

                // Paths: the root is the drive itself; a folder whose parent chain does not reach
                // the root (its parent lost or reused) stays without a path and is not shown.
                Dictionary<int, string> dictPaths = new Dictionary<int, string>();
                foreach (KeyValuePair<int, VMFolder> kvp in dictFolders)
                {
                    string strPath = getFolderPath(p_objDrive, kvp.Key, dictFolders, dictPaths, 0);
                    if (null == strPath)
                    {
                        continue;
                    }
                    VMFolder objFolder = kvp.Value;
                    objFolder.FullPath = strPath;
                    if (kvp.Key == p_objDrive.m_iRootInodeNo)
                    {
                        objFolder.Location = strPath;
                        objFolder.FolderName = objFolder.FolderNameLong = p_objDrive.DriveName;
                    }
                    else
                    {
                        objFolder.Location = getFolderPath(p_objDrive, (int)objFolder.m_dwMftParentDir, dictFolders, dictPaths, 0);
                    }
                    ArrayList arrChildren;
                    if (p_objDrive.m_dictFolderIDToChildItems.TryGetValue(kvp.Key, out arrChildren))
                    {
                        foreach (GenericDiskItem objItem in arrChildren)
                        {
                            VMFile objFile = objItem as VMFile;
                            if (null != objFile)
                            {
                                objFile.Location = strPath;
                                objFile.FullPath = strPath.TrimEnd('\\') + "\\" + objFile.FileNameLong;
                            }
                        }
                    }
                    if (null != eFolderFound)
                    {
                        eFolderFound(objFolder);
                    }
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "readNTFSPartition", objException);
            }
        }

        /// <summary>
        /// Path of a folder: "C:\" for the root, "C:\Docs\Sub" below it; null when the parent
        /// chain does not reach the root.
        /// </summary>
        private string getFolderPath(VMDrive p_objDrive, int p_iInode, Dictionary<int, VMFolder> p_dictFolders, Dictionary<int, string> p_dictPaths, int p_iDepth)
        {
            string strPath = null;
            VMFolder objFolder;
            if (p_iInode == p_objDrive.m_iRootInodeNo)
            {
                strPath = p_objDrive.DriveName + "\\";
            }
            else if (!p_dictPaths.TryGetValue(p_iInode, out strPath) && p_iDepth < 256 && p_dictFolders.TryGetValue(p_iInode, out objFolder))
            {
                string strParent = getFolderPath(p_objDrive, (int)objFolder.m_dwMftParentDir, p_dictFolders, p_dictPaths, p_iDepth + 1);
                if (null != strParent)
                {
                    strPath = strParent.TrimEnd('\\') + "\\" + objFolder.FolderNameLong;
                }
                p_dictPaths[p_iInode] = strPath;
            }
            return strPath;
        }

        /// <summary>
        /// Applies the update sequence fixups of an MFT record: the last 2 bytes of each 512-byte
        /// block hold the update sequence number, and the real bytes sit in the array after it.
        /// </summary>
        /// <returns>false when the record is not whole</returns>
        private static bool applyFixups(byte[] p_bytRecord)
        {
            int iUsaOff = BitConverter.ToUInt16(p_bytRecord, 4);
            int iUsaCount = BitConverter.ToUInt16(p_bytRecord, 6);
            if (0 == iUsaCount || iUsaOff + iUsaCount * 2 > p_bytRecord.Length)
            {
                return false;
            }
            for (int iCtr = 1; iCtr < iUsaCount && iCtr * 512 <= p_bytRecord.Length; iCtr++)
            {
                int iPos = iCtr * 512 - 2;
                if (p_bytRecord[iPos] != p_bytRecord[iUsaOff] || p_bytRecord[iPos + 1] != p_bytRecord[iUsaOff + 1])
                {
                    return false;
                }
                p_bytRecord[iPos] = p_bytRecord[iUsaOff + iCtr * 2];
                p_bytRecord[iPos + 1] = p_bytRecord[iUsaOff + iCtr * 2 + 1];
            }
            return true;
        }

        /// <summary>
        /// Reads MFT record p_iInode of a drive through its $MFT runs, fixups applied.
        /// </summary>
        private byte[] getMFTRecord(VMDrive p_objDrive, int p_iInode)
        {
            byte[] bytRec = p_objDrive.m_objMFTFile.Read((long)p_iInode * p_objDrive.m_iMFTRecordSize, p_objDrive.m_iMFTRecordSize);
            if (null == bytRec || bytRec.Length != p_objDrive.m_iMFTRecordSize || !applyFixups(bytRec))
            {
                return null;
            }
            return bytRec;
        }

        /// <summary>
        /// Builds a VMFile from a FILE record: name and parent from $FILE_NAME, times and
        /// attributes from $STANDARD_INFORMATION, size and runs or resident data from the unnamed
        /// $DATA, following $ATTRIBUTE_LIST into extension records. A record not in use is
        /// flagged deleted; its runs are kept as they are.
        /// </summary>
        /// <param name="p_bytRecord">the raw record; fixups are applied here</param>
        /// <returns>null for a record that is not a base FILE record</returns>
        private VMFile readMFTRecord(VMDrive p_objDrive, int p_iInode, byte[] p_bytRecord)
        {
            FILE_HEADER objHeader = new FILE_HEADER();
            objHeader.uiSign = BitConverter.ToUInt32(p_bytRecord, 0);
            objHeader.usFlags = BitConverter.ToUInt16(p_bytRecord, 22);
            objHeader.ulBaseRecord = BitConverter.ToUInt64(p_bytRecord, 32) & 0xFFFFFFFFFFFF;
            // "FILE"; extension records are read through the attribute list of their base.
            if (0x454C4946 != objHeader.uiSign || 0 != objHeader.ulBaseRecord || !applyFixups(p_bytRecord))
            {
                return null;
            }
            VMFile objFile = new VMFile(this);
            try
            {
                objFile.m_objDriveID = p_objDrive.driveID;
                objFile.m_bIsDeleted = 0 == (objHeader.usFlags & 0x01);
                objFile.m_bIsFolder = 0 != (objHeader.usFlags & 0x02);
                objFile.m_objDiskItemType = DiskItemType.File;
                // The ID is set before the attributes are read, so that non-resident values can be
                // read through it.
                objFile.m_objGenericID = objFile.m_objFileID = new SysFileID(p_objDrive.driveID, "5," + p_iInode);
                objFile.m_objFileID.m_HDIndexOrID = p_objDrive.driveID.m_HDIndexOrID;
                int iNameType = -1;
                ArrayList arrList = readAttributes(p_objDrive, p_bytRecord, objFile, null, ref iNameType);
                if (null != arrList && null != p_objDrive.m_objMFTFile)
                {
                    foreach (ATTRIB_LIST_ENTRY objEntry in arrList)
                    {
                        if (objEntry.uiUniqueRecID != p_iInode && 0 == objEntry.bytNameLen)
                        {
                            byte[] bytExtRec = getMFTRecord(p_objDrive, (int)objEntry.uiUniqueRecID);
                            if (null != bytExtRec)
                            {
                                readAttributes(p_objDrive, bytExtRec, objFile, objEntry, ref iNameType);
                            }
                        }
                    }
                }
                objFile.m_objFileID.m_FileIndexOrID = objFile.m_dwMftParentDir + "," + p_iInode;
                if (string.Empty == objFile.FileName)
                {
                    objFile.FileName = objFile.FileNameLong;
                }
                int iDot = objFile.FileNameLong.LastIndexOf('.');
                objFile.Extension = iDot > 0 ? objFile.FileNameLong.Substring(iDot) : string.Empty;
            }
            catch (Exception objException)
            {
                // A damaged record, as deleted ones may be, is left out.
                m_objLogFile.LogError("VMReaderManager", "readMFTRecord " + p_iInode, objException);
                objFile = null;
            }
            return objFile;
        }

        /// <summary>
        /// Reads the attributes of one record into p_objFile; with p_objEntry, only the attribute
        /// that entry of an attribute list names.
        /// </summary>
        /// <param name="p_iNameType">namespace of the name taken so far, -1 for none</param>
        /// <returns>the entries of an $ATTRIBUTE_LIST found in the record, else null</returns>
        private ArrayList readAttributes(VMDrive p_objDrive, byte[] p_bytRecord, VMFile p_objFile, ATTRIB_LIST_ENTRY p_objEntry, ref int p_iNameType)
        {
            ArrayList arrList = null;
            int iOff = BitConverter.ToUInt16(p_bytRecord, 20);
            while (iOff + 24 <= p_bytRecord.Length)
            {
                NTFS_ATTRIBUTE objAttr = new NTFS_ATTRIBUTE();
                objAttr.dwType = BitConverter.ToUInt32(p_bytRecord, iOff);
                objAttr.dwFullLength = BitConverter.ToUInt32(p_bytRecord, iOff + 4);
                if (0xFFFFFFFF == objAttr.dwType || objAttr.dwFullLength < 24 || iOff + objAttr.dwFullLength > p_bytRecord.Length)
                {
                    break;
                }
                objAttr.uchNonResFlag = p_bytRecord[iOff + 8];
                objAttr.uchNameLength = p_bytRecord[iOff + 9];
                long lVCN = 0 != objAttr.uchNonResFlag ? BitConverter.ToInt64(p_bytRecord, iOff + 16) : 0;
                if (null == p_objEntry || (p_objEntry.dwType == objAttr.dwType && p_objEntry.ulVCN == (ulong)lVCN && 0 == objAttr.uchNameLength))
                {
                    RESIDENT objRes = new RESIDENT();
                    objRes.dwLength = BitConverter.ToUInt32(p_bytRecord, iOff + 16);
                    objRes.wAttrOffset = BitConverter.ToUInt16(p_bytRecord, iOff + 20);
                    int iValue = iOff + objRes.wAttrOffset;
                    switch ((ATTRIBUTES)objAttr.dwType)
                    {
                        case ATTRIBUTES.STANDARD_INFO:
                            ATTR_STAND_INFO objStdInfo = new ATTR_STAND_INFO();
                            objStdInfo.n64Create = BitConverter.ToInt64(p_bytRecord, iValue);
                            objStdInfo.n64Modify = BitConverter.ToInt64(p_bytRecord, iValue + 8);
                            objStdInfo.n64Access = BitConverter.ToInt64(p_bytRecord, iValue + 24);
                            objStdInfo.dwAttributes = BitConverter.ToUInt32(p_bytRecord, iValue + 32);
                            p_objFile.Created = toDateTime(objStdInfo.n64Create);
                            p_objFile.Modified = toDateTime(objStdInfo.n64Modify);
                            p_objFile.LastAccess = toDateTime(objStdInfo.n64Access);
                            p_objFile.m_dwAttributes = objStdInfo.dwAttributes;
                            break;
                        case ATTRIBUTES.FILE_NAME:
                            ATTR_FILENAME objName = new ATTR_FILENAME();
                            objName.dwMftParentDir = BitConverter.ToUInt32(p_bytRecord, iValue);
                            objName.ParentReuseCnt = BitConverter.ToUInt16(p_bytRecord, iValue + 6);
                            objName.chFileNameLength = p_bytRecord[iValue + 64];
                            objName.chFileNameType = p_bytRecord[iValue + 65];
                            objName.FileNameLong = Encoding.Unicode.GetString(p_bytRecord, iValue + 66, objName.chFileNameLength * 2);
                            // Namespace 2 is the DOS (8.3) name; any other one (POSIX, Win32, or
                            // Win32 and DOS) is the long name, and it replaces a DOS one.
                            if (-1 == p_iNameType || (2 == p_iNameType && 2 != objName.chFileNameType))
                            {
                                p_iNameType = objName.chFileNameType;
                                p_objFile.FileNameLong = objName.FileNameLong;
                                p_objFile.m_dwMftParentDir = objName.dwMftParentDir;
                            }
                            if (2 == objName.chFileNameType || 3 == objName.chFileNameType)
                            {
                                p_objFile.FileName = objName.FileNameLong;
                            }
                            break;
                        case ATTRIBUTES.ATTR_LIST:
                            arrList = readAttributeList(p_objDrive, p_bytRecord, iOff, objAttr.uchNonResFlag, objRes);
                            break;
                        case ATTRIBUTES.DATA:
                            if (0 != objAttr.uchNameLength)
                            {
                                break;
                            }
                            if (0 == objAttr.uchNonResFlag)
                            {
                                p_objFile.IsResident = true;
                                p_objFile.Size = p_objFile.SizeOnDisk = objRes.dwLength;
                                p_objFile.m_iResDtOffset = iValue;
                            }
                            else
                            {
                                // Only the first part of a $DATA split over records holds the sizes.
                                if (0 == lVCN)
                                {
                                    p_objFile.SizeOnDisk = BitConverter.ToInt64(p_bytRecord, iOff + 40);
                                    p_objFile.Size = BitConverter.ToInt64(p_bytRecord, iOff + 48);
                                }
                                readRuns(p_bytRecord, iOff, (int)objAttr.dwFullLength, p_objFile);
                            }
                            break;
                    }
                }
                iOff += (int)objAttr.dwFullLength;
            }
            return arrList;
        }

        /// <summary>
        /// Decodes the run list of a non-resident attribute into the file's start clusters and
        /// cluster counts; a run without a cluster (a hole) gets start -1.
        /// </summary>
        private static void readRuns(byte[] p_bytRecord, int p_iAttrOff, int p_iAttrLen, VMFile p_objFile)
        {
            int iPos = p_iAttrOff + BitConverter.ToUInt16(p_bytRecord, p_iAttrOff + 32);
            long lLCN = 0;
            while (iPos < p_iAttrOff + p_iAttrLen && 0 != p_bytRecord[iPos])
            {
                int iLenBytes = p_bytRecord[iPos] & 0x0F;
                int iOffBytes = p_bytRecord[iPos] >> 4;
                iPos++;
                long lCount = 0;
                for (int iCtr = iLenBytes - 1; iCtr >= 0; iCtr--)
                {
                    lCount = (lCount << 8) | p_bytRecord[iPos + iCtr];
                }
                iPos += iLenBytes;
                if (0 == iOffBytes)
                {
                    p_objFile.m_arrStartOffsets.Add(-1L);
                }
                else
                {
                    // The offset is signed and relative to the previous run's cluster.
                    long lDelta = (sbyte)p_bytRecord[iPos + iOffBytes - 1];
                    for (int iCtr = iOffBytes - 2; iCtr >= 0; iCtr--)
                    {
                        lDelta = (lDelta << 8) | p_bytRecord[iPos + iCtr];
                    }
                    lLCN += lDelta;
                    p_objFile.m_arrStartOffsets.Add(lLCN);
                }
                p_objFile.m_arrAllocClusters.Add(lCount);
                iPos += iOffBytes;
            }
        }

        /// <summary>
        /// Reads the entries of an $ATTRIBUTE_LIST, resident or not.
        /// </summary>
        private ArrayList readAttributeList(VMDrive p_objDrive, byte[] p_bytRecord, int p_iAttrOff, byte p_uchNonResFlag, RESIDENT p_objRes)
        {
            ArrayList arrList = new ArrayList();
            byte[] bytList;
            if (0 == p_uchNonResFlag)
            {
                bytList = new byte[p_objRes.dwLength];
                Buffer.BlockCopy(p_bytRecord, p_iAttrOff + p_objRes.wAttrOffset, bytList, 0, bytList.Length);
            }
            else
            {
                VMFile objList = new VMFile(this);
                objList.m_objFileID.m_DriveIndexOrID = p_objDrive.driveID.m_DriveIndexOrID;
                objList.Size = BitConverter.ToInt64(p_bytRecord, p_iAttrOff + 48);
                readRuns(p_bytRecord, p_iAttrOff, (int)BitConverter.ToUInt32(p_bytRecord, p_iAttrOff + 4), objList);
                bytList = objList.Read(0, (int)objList.Size);
            }
            for (int iPos = 0; null != bytList && iPos + 26 <= bytList.Length; )
            {
                ATTRIB_LIST_ENTRY objEntry = new ATTRIB_LIST_ENTRY();
                objEntry.dwType = BitConverter.ToUInt32(bytList, iPos);
                objEntry.wLen = BitConverter.ToUInt16(bytList, iPos + 4);
                objEntry.bytNameLen = bytList[iPos + 6];
                objEntry.bytOffSetToName = bytList[iPos + 7];
                objEntry.ulVCN = BitConverter.ToUInt64(bytList, iPos + 8);
                objEntry.uiUniqueRecID = BitConverter.ToUInt32(bytList, iPos + 16);
                if (0 == objEntry.wLen)
                {
                    break;
                }
                arrList.Add(objEntry);
                iPos += objEntry.wLen;
            }
            return arrList;
        }

        /// <summary>
        /// NTFS time (100 ns ticks since 1601, UTC) as local time; MinValue when out of range.
        /// </summary>
        private static DateTime toDateTime(long p_n64Time)
        {
            try
            {
                return DateTime.FromFileTime(p_n64Time);
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.MinValue;
            }
        }
        #endregion

        #region reading files
        /// <summary>
        /// Reads a part of a file on a flat disk.
        /// </summary>
        internal bool ReadFlatFileData(ReadParams p_objReadParams, ref byte[] p_bytBuffer)
        {
            return readFileData(p_objReadParams, ref p_bytBuffer);
        }

        /// <summary>
        /// Reads a part of a file on a sparse disk, grain by grain.
        /// </summary>
        internal bool ReadSparseFileData(ReadParams p_objReadParams, ref byte[] p_bytBuffer)
        {
            return readFileData(p_objReadParams, ref p_bytBuffer);
        }

        /// <summary>
        /// Maps a file offset through the resident data or the runs to disk bytes. A run without
        /// a cluster, and any part past the last run, reads as zeros.
        /// </summary>
        private bool readFileData(ReadParams p_objReadParams, ref byte[] p_bytBuffer)
        {
            VMDrive objDrive;
            if (m_bStopProcess || !m_dictAllDrives.TryGetValue(p_objReadParams.sysFileID.m_DriveIndexOrID, out objDrive))
            {
                return false;
            }
            byte[] bytData = new byte[p_objReadParams.Size];
            if (p_objReadParams.IsResident)
            {
                byte[] bytRec = getMFTRecord(objDrive, new IDParser(p_objReadParams.sysFileID.m_FileIndexOrID).m_iInodeNo);
                int iStart = p_objReadParams.m_iResidentDtOff + (int)p_objReadParams.lOffset;
                if (null == bytRec || iStart + p_objReadParams.Size > bytRec.Length)
                {
                    return false;
                }
                Buffer.BlockCopy(bytRec, iStart, bytData, 0, p_objReadParams.Size);
            }
            else
            {
                long lPartStart = (long)objDrive.m_PartStartOffset.SectToBytes;
                long lRunStart = 0;
                int iDone = 0;
                for (int iCtr = 0; iCtr < p_objReadParams.m_arrStartOffsets.Count && iDone < p_objReadParams.Size; iCtr++)
                {
                    long lRunEnd = lRunStart + (long)p_objReadParams.m_arrAllocClusters[iCtr] * objDrive.ClusterSize;
                    long lPos = p_objReadParams.lOffset + iDone;
                    if (lPos < lRunEnd)
                    {
                        int iCount = (int)Math.Min(p_objReadParams.Size - iDone, lRunEnd - lPos);
                        long lLCN = (long)p_objReadParams.m_arrStartOffsets[iCtr];
                        byte[] bytPart;
                        if (lLCN >= 0)
                        {
                            if (!readDisk(lPartStart + lLCN * objDrive.ClusterSize + lPos - lRunStart, iCount, out bytPart))
                            {
                                return false;
                            }
                            Buffer.BlockCopy(bytPart, 0, bytData, iDone, iCount);
                        }
                        iDone += iCount;
                    }
                    lRunStart = lRunEnd;
                }
            }
            p_bytBuffer = bytData;
            return true;
        }
        #endregion

        #region items
        /// <summary>
        /// Finds an item the scan built, by drive index and "parent,inode" ID.
        /// </summary>
        internal ItemParams GetItemByID(string p_strDriveIndex, string p_strItemID)
        {
            ItemParams objItemParams = null;
            try
            {
                VMDrive objDrive;
                ArrayList arrChildren;
                IDParser objID = new IDParser(p_strItemID);
                if (m_dictAllDrives.TryGetValue(p_strDriveIndex, out objDrive) && objDrive.m_dictFolderIDToChildItems.TryGetValue(objID.m_iParentId, out arrChildren))
                {
                    foreach (GenericDiskItem objItem in arrChildren)
                    {
                        Folder objFolder = objItem as Folder;
                        string strID = null != objFolder ? objFolder.m_objFolderID.m_FolderIndexOrID : ((SysFile)objItem).m_objFileID.m_FileIndexOrID;
                        if (strID == p_strItemID)
                        {
                            objItemParams = new ItemParams(0, objID.m_iParentId, objDrive, objID.m_iInodeNo, false, false);
                            objItemParams.m_objGenericItem = objItem;
                            break;
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "GetItemByID", objException);
            }
            return objItemParams;
        }

        /// <summary>
        /// Raises eFileFound for each file directly in a folder that passes p_objMatch.
        /// </summary>
        private uint raiseFolderFiles(FolderID p_objFolderID, Predicate<SysFile> p_objMatch)
        {
            uint uiCount = 0;
            VMDrive objDrive;
            ArrayList arrChildren;
            if (m_dictAllDrives.TryGetValue(p_objFolderID.m_DriveIndexOrID, out objDrive)
                && objDrive.m_dictFolderIDToChildItems.TryGetValue(new IDParser(p_objFolderID.m_FolderIndexOrID).m_iInodeNo, out arrChildren))
            {
                foreach (GenericDiskItem objItem in arrChildren)
                {
                    SysFile objFile = objItem as SysFile;
                    if (m_bStopProcess)
                    {
                        break;
                    }
                    if (null != objFile && p_objMatch(objFile))
                    {
                        uiCount++;
                        if (null != eFileFound)
                        {
                            eFileFound(objFile);
                        }
                    }
                }
            }
            return uiCount;
        }
        #endregion

        #region IDiskReader
        public Folder GetFolder(FolderID p_objFolderId)
        {
            return GetFolder(p_objFolderId, new GetParams());
        }

        public SysFile GetFile(SysFileID p_objFileID)
        {
            return GetFile(p_objFileID, new GetParams());
        }

        /// <summary>
        /// The reader's ID, the same for its whole life and in every item it reports.
        /// </summary>
        public Guid GetReaderGuid()
        {
            return m_ReaderGuid;
        }

        /// <summary>
        /// Scans the disk: eDriveFound for each supported partition, then eFolderFound for each
        /// of its folders. False when nothing was read or the scan was stopped.
        /// </summary>
        public bool ScanDisk(ScanParams p_objscanParams)
        {
            m_objScanParams = p_objscanParams;
            return ScanFileSystem() && !m_bStopProcess;
        }

        public uint GetFolderItems(FolderID p_objFolderItemsID)
        {
            return GetFolderItems(p_objFolderItemsID, new GetParams());
        }

        /// <summary>
        /// Raises eFileFound for each file directly in the folder and returns their count.
        /// </summary>
        public uint GetFolderItems(FolderID p_objFolderItemsID, GetParams p_objGetParams)
        {
            uint uiCount = 0;
            try
            {
                uiCount = raiseFolderFiles(p_objFolderItemsID, delegate(SysFile p_objFile) { return true; });
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "GetFolderItems", objException);
            }
            return uiCount;
        }

        /// <summary>
        /// Raises eFolderFound again for each shown folder of a drive.
        /// </summary>
        public uint GetAllFolders(DriveID p_objDriveID)
        {
            uint uiCount = 0;
            try
            {
                VMDrive objDrive;
                if (m_dictAllDrives.TryGetValue(p_objDriveID.m_DriveIndexOrID, out objDrive))
                {
                    foreach (ArrayList arrChildren in objDrive.m_dictFolderIDToChildItems.Values)
                    {
                        foreach (GenericDiskItem objItem in arrChildren)
                        {
                            Folder objFolder = objItem as Folder;
                            if (null != objFolder && null != objFolder.FullPath && null != eFolderFound && !m_bStopProcess)
                            {
                                uiCount++;
                                eFolderFound(objFolder);
                            }
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "GetAllFolders", objException);
            }
            return uiCount;
        }

        /// <summary>
        /// Searches the files directly in each selected folder of this reader: the name against
        /// m_SearchText (a substring, or a pattern with * and ?; empty matches all), and the date
        /// that m_dateFilterType names against the days from m_dateTimeFrom to m_dateTimeTo.
        /// Raises eFileFound for each hit and returns their count.
        /// </summary>
        public uint SearchItems(SearchParams p_objSearchParams)
        {
            uint uiCount = 0;
            try
            {
                string strText = p_objSearchParams.m_SearchText ?? string.Empty;
                if (-1 == strText.IndexOfAny(new char[] { '*', '?' }))
                {
                    strText = "*" + strText + "*";
                }
                Regex objName = new Regex("^" + Regex.Escape(strText).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
                Predicate<SysFile> objMatch = delegate(SysFile p_objFile)
                {
                    DateTime dtValue;
                    switch (p_objSearchParams.m_dateFilterType)
                    {
                        case DateFilterType.Created:
                            dtValue = p_objFile.Created;
                            break;
                        case DateFilterType.Modified:
                            dtValue = p_objFile.Modified;
                            break;
                        case DateFilterType.LastAccess:
                            dtValue = p_objFile.LastAccess;
                            break;
                        default:
                            return objName.IsMatch(p_objFile.FileNameLong);
                    }
                    return objName.IsMatch(p_objFile.FileNameLong) && dtValue.Date >= p_objSearchParams.m_dateTimeFrom.Date && dtValue.Date <= p_objSearchParams.m_dateTimeTo.Date;
                };
                if (null != p_objSearchParams.m_arrSelFolderIds)
                {
                    foreach (object objID in p_objSearchParams.m_arrSelFolderIds)
                    {
                        FolderID objFolderID = objID as FolderID;
                        if (null != objFolderID && m_ReaderGuid.ToString() == objFolderID.m_ReaderID && !m_bStopProcess)
                        {
                            uiCount += raiseFolderFiles(objFolderID, objMatch);
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "SearchItems", objException);
            }
            return uiCount;
        }

        /// <summary>
        /// Saves what the scan built to a file: the disk's information (VM folder, createType,
        /// extents), its type, the reader GUID and the drives with their folders and files.
        /// </summary>
        /// <returns>false when the file cannot be written</returns>
        public bool Serialize(string p_strSerialiseFilePath)
        {
            bool bSaved = false;
            try
            {
                using (FileStream objStream = new FileStream(p_strSerialiseFilePath, FileMode.Create, FileAccess.Write))
                {
                    new BinaryFormatter().Serialize(objStream, new object[] { m_objDiskInfo, m_VMDiskType, m_ReaderGuid, m_dictAllDrives });
                }
                bSaved = true;
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "Serialize", objException);
            }
            return bSaved;
        }

        /// <summary>
        /// Restores a reader saved by Serialize: reopens the disk's extents in the saved VM folder
        /// as the reader constructors do, keeps the saved GUID and binds the drives and files to
        /// this reader, which then lists, reads and searches without a scan.
        /// </summary>
        /// <returns>false when the file cannot be read or the disk cannot be opened</returns>
        public bool DeSerialize(DeserializeParams p_deserializeParams)
        {
            bool bRestored = false;
            try
            {
                object[] arrSaved;
                using (FileStream objStream = new FileStream(p_deserializeParams.m_SerailizedFilePath, FileMode.Open, FileAccess.Read))
                {
                    arrSaved = (object[])new BinaryFormatter().Deserialize(objStream);
                }
                DiskInfoParams objInfo = (DiskInfoParams)arrSaved[0];
                m_VMDiskType = (VMDKType)arrSaved[1];
                m_ReaderGuid = (Guid)arrSaved[2];
                m_dictAllDrives = (Dictionary<string, VMDrive>)arrSaved[3];
                if (VMDKType.monoithicSparse == m_VMDiskType || VMDKType.twoGbMaxExtentSparse == m_VMDiskType)
                {
                    m_GrainStrm = new GrainStream(objInfo, m_VMDiskType);
                }
                init(objInfo);
                initStreams();
                foreach (VMDrive objDrive in m_dictAllDrives.Values)
                {
                    objDrive.m_VMReader = objDrive.m_objMFTFile.m_VMReader = this;
                    foreach (ArrayList arrChildren in objDrive.m_dictFolderIDToChildItems.Values)
                    {
                        foreach (GenericDiskItem objItem in arrChildren)
                        {
                            VMFile objFile = objItem as VMFile;
                            if (null != objFile)
                            {
                                objFile.m_VMReader = this;
                            }
                        }
                    }
                }
                bRestored = null != m_fileStream;
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderManager", "DeSerialize", objException);
            }
            return bRestored;
        }

        /// <summary>
        /// Asks a running scan, listing, search or read to stop. Always true, also when idle.
        /// </summary>
        public bool StopProcess()
        {
            m_bStopProcess = true;
            return true;
        }

        /// <summary>
        /// Clears the stop request; the scanned tree is kept.
        /// </summary>
        public void Reset()
        {
            m_bStopProcess = false;
        }

        /// <summary>
        /// Raises eDriveFound again for each drive found.
        /// </summary>
        public uint GetAllDrives()
        {
            uint uiCount = 0;
            foreach (VMDrive objDrive in m_dictAllDrives.Values)
            {
                uiCount++;
                raiseDriveFoundEvent(objDrive);
            }
            return uiCount;
        }
        #endregion
    }
}
