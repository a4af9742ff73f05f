using System;
using System.IO;
using TORTEZA.SysDiskItems;
using TORTEZA.VMwareCommon;

namespace TORTEZA.VMReader
{
    /// <summary>
    /// Class that handles monolithic sparse and 
    /// 2 GB max extentsparse disks
    /// </summary>
    class TwoGBMaxExtentSparse : VMReaderManager
    {
        internal TwoGBMaxExtentSparse() : base() { }

        /// <summary>
        /// Opens every -sNNN extent with its own header and grain tables.
        /// </summary>
        internal TwoGBMaxExtentSparse(DiskInfoParams infoParams)
            : base()
        {
            m_VMDiskType = VMDKType.twoGbMaxExtentSparse;
            m_GrainStrm = new GrainStream(infoParams, m_VMDiskType);
            init(infoParams);
        }

        /// <summary>
        /// Reads the partition boot sector through the grain table and, for NTFS, records geometry
        /// and the MFT grain entry, then reads the partition.
        /// </summary>
        internal override bool readPartBootSect(PartitionInfo partInfo)
        {
            bool bRetval = false;
            try
            {
                VMDrive VMDrive = InitDriveVars(ref  partInfo);
                #region take care of m_ReadDataParams
                byte[] byteArrData;

                int startOffset = 0;
                // The partition start in bytes is turned into a grain table entry, in the extent
                // that holds it, plus the offset inside that grain.
                GrainTableEntry GTEntry = m_GrainStrm.getGTEntry((long)partInfo.PartStartOff.SectToBytes, out startOffset);
                VMDrive.m_lPartGPos = GTEntry.EntryFileOffset;
                VMDrive.m_iPartPosRem = startOffset;

                // Only the 512-byte boot sector is read, through the grain tables.
                if (1 == m_GrainStrm.read((long)partInfo.PartStartOff.SectToBytes, 512, out byteArrData))
                {

                    MemoryStream objMStream = new MemoryStream(byteArrData);
                    BinaryReader objReader = new BinaryReader(objMStream);

                    bool bValidDrive = false;
                    switch (partInfo.driveType)
                    {
                        case ((byte)DriveType.NTFS):
                            bValidDrive = SetDriveID(VMDrive, bValidDrive);

                            // In the NTFS boot sector, bytes per sector sit at offset 11 and
                            // sectors per cluster at 13.
                            objMStream.Position = 11;
                            VMDrive.BytesPerSector = objReader.ReadInt16();
                            VMDrive.SectorsPerCluster = objReader.ReadByte();

                            // The MFT starting cluster is stored at offset 48.
                            objMStream.Position = 48;
                            VMDrive.m_lMFTClusterNo = objReader.ReadInt64();

                            // ClusterSize must already reflect the values just read; with 512
                            // bytes per sector, 8 sectors per cluster and MFT cluster 786432, the
                            // MFT starts at byte 3221225472.
                            long np_StOffsetMFTClus = VMDrive.m_lMFTClusterNo * VMDrive.ClusterSize;

                            int startrem;

                            // The MFT offset is relative to the partition, so the partition start
                            // is added before its grain entry is found.
                            VMDrive.m_MFTGTEntry = m_GrainStrm.getGTEntry((long)partInfo.PartStartOff.SectToBytes + np_StOffsetMFTClus, out startrem);

                            raiseDriveFoundEvent(VMDrive);
                            // Drive ids are keys in a dictionary, so a second drive with the same
                            // id throws and ends the method here.
                            m_dictAllDrives.Add(VMDrive.driveID.m_DriveIndexOrID, VMDrive);

                            readNTFSPartition(VMDrive);
                            break;
                    }
                    // Only NTFS sets bValidDrive; other partition types are logged and return
                    // false.
                    if (!bValidDrive)
                    {
                        m_objLogFile.LogError("TwoGBMaxExtentSparse", "readPartBootSect", "Partition Type is not Supported");
                    }
                    else
                    {
                        raiseDriveCompletionEvent(VMDrive.m_objDriveID);
                        bRetval = true;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("TwoGBMaxExtentSparse", "readPartBootSect", ex);
            }
            return bRetval;
        }//readPartBootSect ends

        /// <summary>
        /// read first grain entry
        /// </summary>
        /// <returns></returns>
        private GrainTableEntry readGTEntry()
        {
            // Reads the entry at the current stream position, so the caller must position
            // m_fileStream first; this always uses extent 0.
            GrainTableEntry gEntry = new GrainTableEntry() ; 
            gEntry.EntryFileOffset = m_fileStream.Position;
            gEntry.extentIndex = 0;
            gEntry.valueAtEntry.Sectors = m_binReader.ReadUInt32();
            return gEntry;
        }

    }//class ends
}//namespace ends
