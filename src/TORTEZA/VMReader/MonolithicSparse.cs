using System;
using System.Linq;
using System.IO;
using TORTEZA.SysDiskItems;
using TORTEZA.VMwareCommon;

namespace TORTEZA.VMReader
{
    /// <summary>
    /// Reader for a single-file sparse disk, where guest sectors are found through grain table
    /// entries rather than at their own byte offset in the file.
    /// </summary>
    class MonolithicSparse : VMReaderManager
    {
        //Constructors
        internal MonolithicSparse()
        {
            //Default Constructor
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="infoParams">information container about the disk which gets read by this class</param>
        internal MonolithicSparse(DiskInfoParams infoParams)
        {
            // The enum member is spelled as declared and must stay that way to compile.
            m_VMDiskType = VMDKType.monoithicSparse;
            // The grain stream is built before init runs, so it sees the raw info container and
            // not anything init derives from it.
            m_GrainStrm = new GrainStream(infoParams, m_VMDiskType);

           //Initialize variables
            init(infoParams);
            // Header offsets are held in 512-byte sectors, so a value of 1 becomes byte offset 512
            // in the file.
            m_lGDOffset = (long)infoParams.m_SparseHeader.rgdOffset.SectToBytes;
            // A grain size of 128 sectors gives 65536 bytes per grain.
            m_iGrainSize = (int)infoParams.m_SparseHeader.grainSize.SectToBytes;
        }

        /// <summary>
        /// Scans the file system. Check provided process should scan the disk or is it required to scan the whole disk
        /// </summary>
        internal override bool ScanFileSystem()
        {
            // Stays false when the first sector cannot be read or readMBR fails, so the caller
            // sees the scan as failed.
            bool bScanned = false;

            try
            {
                //Initialize the variables
                initStreams();
                byte[] MBR;
                // The boot record is taken from the sector that the first grain table entry points
                // to, not from file offset 0 as in a flat disk.
                if (getBuffer((long)m_FirstGrainEntry.valueAtEntry.SectToBytes, 512, out MBR))
                {
                    //Read the MBR block
                    bScanned=readMBR(MBR);
                }
            }
            catch (Exception objException)
            {
                // Errors are logged and swallowed, so a failed scan only shows up as a false
                // return.
                m_objLogFile.LogError("MonolithicSparse", "ScanFileSystem", objException);
            }
            return bScanned;
        }

        /// <summary>
        /// Reads partition byte array starting with the boot sector of the partition
        /// </summary>
        /// <param name="partInfo">Partition information provided by the Master Boot Record</param>
        internal override bool readPartBootSect(PartitionInfo partInfo)
        {
            bool bRead = false;
            try
            {
                //Initialize the variables
                VMDrive objNTFSDrive = InitDriveVars(ref partInfo);
                byte[] PartBootSect;

                int remSize = 0;
                // remSize holds the partition start's remainder inside its grain, and it is added
                // to the grain's file address when the boot sector is read.
                int startGDEIndex = virtualOffToGrainPos((long)partInfo.PartStartOff.SectToBytes, out remSize);
                // The file stream is moved onto the grain table entry for the partition start, so
                // the next readGTEntry reads that entry.
                objNTFSDrive.m_lPartGPos = m_fileStream.Position = m_FirstGrainEntry.EntryFileOffset + startGDEIndex;
                objNTFSDrive.m_iPartPosRem = remSize;
                // This overwrites the value assigned just above with the stream position, which is
                // the same number since nothing was read in between.
                objNTFSDrive.m_lPartGPos = m_fileStream.Position;

                //Read one GTE value
                GrainTableEntry gtentry = readGTEntry();

                //Read the actual data using the address read from GTE
                if (getBuffer((long)gtentry.valueAtEntry.SectToBytes + remSize, 512, out PartBootSect)) //Partition Boot Sector
                {
                    MemoryStream mstrm = new MemoryStream(PartBootSect);
                    BinaryReader br = new BinaryReader(mstrm);
                    bool bIsSupported = false;

                    switch (partInfo.driveType)
                    {
                        // Only partition type 7 is handled, and every other type is logged as not
                        // supported.
                        case 7: //NTFS
                            bIsSupported = SetDriveID(objNTFSDrive, bIsSupported);

                            //Read Bytes per sector, Sectors per cluster and MFT cluster addr
                            mstrm.Position = 11;
                            objNTFSDrive.BytesPerSector = br.ReadInt16();
                            objNTFSDrive.SectorsPerCluster = br.ReadByte();
                            // The MFT start cluster is a 64-bit value at offset 48 of the NTFS
                            // boot sector.
                            mstrm.Position = 48;
                            objNTFSDrive.m_lMFTClusterNo = br.ReadInt64();

                            //Find the GTE of the MFT File
                            long l = objNTFSDrive.m_lMFTClusterNo * objNTFSDrive.ClusterSize;

                            // The MFT byte offset is relative to the partition, so the partition
                            // start is added before the grain entry is found from the disk's first
                            // entry.
                            int iOffGrain = virtualOffToGrainPos((long)partInfo.PartStartOff.SectToBytes + l, out remSize);
                            m_fileStream.Position = m_FirstGrainEntry.EntryFileOffset + iOffGrain;
                            objNTFSDrive.m_MFTGTEntry = readGTEntry();
                            raiseDriveFoundEvent(objNTFSDrive);
                            // Add throws on a duplicate drive ID, and the catch below then logs it
                            // and returns false, even though the drive-found event has already
                            // been raised.
                            m_dictAllDrives.Add(objNTFSDrive.driveID.m_DriveIndexOrID, objNTFSDrive);
                            readNTFSPartition(objNTFSDrive);
                            break;
                        default:
                            break;
                    }
                    if (!bIsSupported)
                    {
                        m_objLogFile.LogError("MonolithicSparse", "readPartBootSect", "Partition Type is not Supported");
                    }
                    else
                    {
                        // The completion event only fires for a supported partition, after its
                        // NTFS tree has been read.
                        raiseDriveCompletionEvent(objNTFSDrive.m_objDriveID);
                        bRead = true;
                    }
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("MonolithicSparse", "readPartBootSect", objException);
            }
            return bRead;
        }

        /// <summary>
        /// Reads a grain table entry
        /// </summary>
        /// <returns>GrainTableEntry structure information</returns>
        private GrainTableEntry readGTEntry()
        {
            // Reads one 32-bit entry at the current stream position, so the caller must place the
            // stream on the entry first, and the stream moves 4 bytes forward.
            GrainTableEntry gte = new GrainTableEntry();
            gte.EntryFileOffset = m_fileStream.Position;
            // A sparse disk here has a single extent, so the extent index is always 0.
            gte.extentIndex = 0;
            // The entry value is a sector number in the file, and SectToBytes turns it into a byte
            // address.
            gte.valueAtEntry.Sectors = m_binReader.ReadUInt32();
            return gte;
        }

        /// <summary>
        /// Retrieves the file from the given child index relative to the parent
        /// </summary>
        /// <param name="p_objFileID">parent id, the algorithm will compute the required field</param>
        /// <param name="p_objGetParams">information container for get parameters</param>
        /// <returns>raw Physical layer File System file item</returns>
        internal override SysFile GetFile(SysFileID p_objFileID, GetParams p_objGetParams)
        {
            SysFile objSysFile = null;

            try
            {
                // Items are looked up among those already found during the scan, and the get
                // parameters are not used.
                ItemParams objItemParams = GetItemByID(p_objFileID.m_DriveIndexOrID, p_objFileID.m_FileIndexOrID);
                if ((null != objItemParams) && (null != objItemParams.m_objGenericItem))
                {
                    // A direct cast, so an ID that names a folder throws, and that exception is
                    // logged and null is returned.
                    objSysFile = (SysFile)objItemParams.m_objGenericItem;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("MonolithicSparse", "GetFile with GetParams", objException);
            }

            return objSysFile;
        }

        /// <summary>
        /// internal method to get a particular folder using the foldeR ID
        /// </summary>
        /// <param name="p_objFolderID">Folder ID created with the Drive index or ID and Folder index or ID</param>
        /// <param name="p_objGetParams">Information container provides more info on how to read this item</param>
        internal override Folder GetFolder(FolderID p_objFolderID, GetParams p_objGetParams)
        {
            Folder objSysFolder = null;

            try
            {
                ItemParams objItemParams = GetItemByID(p_objFolderID.m_DriveIndexOrID, p_objFolderID.m_FolderIndexOrID);
                if ((null != objItemParams) && (null != objItemParams.m_objGenericItem))
                {
                    // Throws if the ID names a file, and the catch turns that into a null result.
                    objSysFolder = (Folder)objItemParams.m_objGenericItem;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("MonolithicSparse", "GetFolder with GetParams", objException);
            }
            return objSysFolder;

        }

        /// <summary>
        /// Reads the logical data file synchronously
        /// </summary>
        /// <param name="p_objReadParams">Variable field to pass information about how to ready logical data</param>
        /// <returns>logical data</returns>
        internal override byte[] Read(ReadParams p_objReadParams)
        {
            byte[] bytBuffer = null;

            try
            {
                // The buffer stays null if reading fails, so callers must check for null rather
                // than for an exception.
                ReadSparseFileData(p_objReadParams, ref bytBuffer);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("MonolithicSparse", "Read", objException);
            }

            return bytBuffer;
        }

       
    }
}
