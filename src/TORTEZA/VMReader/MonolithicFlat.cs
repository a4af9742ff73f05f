using System;
using System.Linq;
using System.IO;
using TORTEZA.SysDiskItems;
using TORTEZA.VMwareCommon;

namespace TORTEZA.VMReader
{
    /// <summary>
    /// Reader for a single preallocated file, where a guest byte offset equals the file offset, so
    /// no grain lookup is needed.
    /// </summary>
    class MonolithicFlat : VMReaderManager
    {
        //Constructors
        internal MonolithicFlat()
        {
            //Default Constructor
        }

        /// <summary>
        /// Constructor calls init to initialize the item
        /// </summary>
        /// <param name="infoParams">information container about the disk which gets read by this class</param>
        
        internal MonolithicFlat(DiskInfoParams infoParams)
        {
            m_VMDiskType = VMDKType.monolithicFlat;
            // No grain stream is created, unlike the sparse reader, since plain offsets are
            // enough.
            init(infoParams);
        }

        /// <summary>
        /// Opens an existing monolithicFlat virtual machine and determine if it is supported or not.
        /// </summary>
        internal override bool ScanFileSystem()
        {
            // Stays false unless the first sector is read and parsed.
            bool bScanned = false;

            try
            {
                initStreams();

                byte[] MBR;
                // In a flat image the boot record is the first 512 bytes of the file.
                if (getBuffer(0, 512, out MBR))
                {
                    bScanned=readMBR(MBR);
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("MonolithicFlat", "ScanFileSystem", objException);
            }
            return bScanned;
        }

        /// <summary>
        /// Reads the boot sector of the given partition
        /// </summary>
        /// <param name="partInfo">Partition information</param>
        internal override bool readPartBootSect(PartitionInfo partInfo)
        {
            bool bRead = false;
            try
            {
                VMDrive objNTFSDrive = InitDriveVars(ref partInfo);

                // For a flat disk the partition position is just its start sector turned into
                // bytes, e.g. sector 2048 becomes 1048576.
                objNTFSDrive.m_lPartGPos = (long)partInfo.PartStartOff.SectToBytes;
                byte[] PartBootSect;

                if (getBuffer(objNTFSDrive.m_lPartGPos, 512, out PartBootSect)) //Partition Boot Sector
                {
                    MemoryStream mstrm = new MemoryStream(PartBootSect);
                    BinaryReader br = new BinaryReader(mstrm);
                    bool bIsSupported = false;

                    switch (partInfo.driveType)
                    {
                        // Only partition type 7 is processed, and every other type is logged as
                        // not supported.
                        case 7: //NTFS
                            bIsSupported = SetDriveID(objNTFSDrive, bIsSupported);

                            //Read NTFS partition variables
                            objNTFSDrive.FileSystem = PartType.NTFS;
                            // BPB bytes per sector are at offset 11, and sectors per cluster are
                            // at offset 13.
                            mstrm.Position = 11;
                            objNTFSDrive.BytesPerSector = br.ReadInt16();
                            objNTFSDrive.SectorsPerCluster = br.ReadByte();
                            // The MFT start cluster is at offset 48. The flat reader needs no
                            // grain entry for it, because the position comes straight from the
                            // cluster number.
                            mstrm.Position = 48;
                            objNTFSDrive.m_lMFTClusterNo = br.ReadInt64();

                            raiseDriveFoundEvent(objNTFSDrive);
                            // A duplicate drive ID makes Add throw, which is logged, and the
                            // method returns false after the found event has fired.
                            m_dictAllDrives.Add(objNTFSDrive.driveID.m_DriveIndexOrID, objNTFSDrive);
                            readNTFSPartition(objNTFSDrive);
                            break;
                        default:
                            break;
                    }
                    if (!bIsSupported)
                    {
                        m_objLogFile.LogError("MonolithicFlat", "readPartBootSect", "Partition Type is not Supported");
                    }
                    else
                    {
                        // Completion is reported only once the partition tree has been read
                        // without error.
                        raiseDriveCompletionEvent(objNTFSDrive.m_objDriveID);
                        bRead = true;
                    }
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("MonolithicFlat", "readPartBootSect", objException);
            }
            return bRead;
        }

        /// <summary>
        /// Retrieves the file from the given child index relative to the parent
        /// </summary>
        /// <param name="p_objFileID">parent id, the algorithm will compute the required field</param>
        /// <param name="p_objGetParams">information container for get parameters</param>
        /// <returns>raw Physical layer File System file item</returns>
        /// <remarks>
        /// To locate the file with the given index
        /// </remarks>
        internal override SysFile GetFile(SysFileID p_objFileID, GetParams p_objGetParams)
        {
            SysFile objSysFile = null;

            try
            {
                // Items come from those found in the scan, and GetParams is ignored.
                ItemParams objItemParams = GetItemByID(p_objFileID.m_DriveIndexOrID, p_objFileID.m_FileIndexOrID);
                if ((null != objItemParams) && (null != objItemParams.m_objGenericItem))
                {
                    // If the ID refers to a folder, the cast throws, which the catch turns into
                    // null.
                    objSysFile = (SysFile)objItemParams.m_objGenericItem;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("MonolithicFlat", "GetFile with GetParams", objException);
            }

            return objSysFile;
        }

        /// <summary>
        /// internal method to get a particular folder using the foldeR ID
        /// </summary>
        /// <param name="p_objFolderID">Folder ID created with the Drive index or ID and Folder index or ID</param>
        /// <param name="p_objGetParams">Information container provides more info on how to read this item</param>
        /// <returns>Folder type item</returns>
        internal override Folder GetFolder(FolderID p_objFolderID, GetParams p_objGetParams)
        {
            Folder objSysFolder =null;

            try
            {
                ItemParams objItemParams=  GetItemByID(p_objFolderID.m_DriveIndexOrID,p_objFolderID.m_FolderIndexOrID);
                if ((null != objItemParams) && (null != objItemParams.m_objGenericItem))
                {
                    // The cast throws for file items, and the result is then null.
                    objSysFolder=(Folder)objItemParams.m_objGenericItem;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("MonolithicFlat", "GetFolder with GetParams", objException);
            }

            return objSysFolder;
        }

        /// <summary>
        /// Reads the given length of bytes from the specified position (bytes) from the specified sector
        /// </summary>
        /// <param name="p_objReadParams">Variable field to pass information about how to ready logical data</param>
        /// <returns>logical byte data</returns>
        internal override byte[] Read(ReadParams p_objReadParams)
        {
            byte[] bytBuffer = null;

            try
            {
                // Returns null on failure rather than throwing.
                ReadFlatFileData(p_objReadParams, ref bytBuffer);
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("MonolithicFlat", "Read", objException);
            }

            return bytBuffer;
        }
    }
}
