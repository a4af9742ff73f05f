using System;
using System.Collections;
using TORTEZA.VMwareCommon;
using TORTEZA.SysDiskItems;
using log4net;
using Logger;

namespace TORTEZA.VMReader
{
    #region Custom params for functions to be run as a thread

    /// <summary>
    /// Carries the drive, the file, the MFT offset and a byte buffer to a method run on a thread,
    /// since a thread start takes only one object argument.
    /// </summary>
    [Serializable]
    class ProcessItemParams
    {
        internal VMDrive m_objVMdrive;
        internal VMFile m_objVMFile;
        internal long m_lMftOffset;
        internal byte[] m_bytArrFile0;

        /// <summary>
        /// Constructor initializing ProcessItem Params
        /// </summary>
        /// <param name="p_objVMdrive"></param>
        /// <param name="p_objVMFile"></param>
        /// <param name="p_lMftOffset"></param>
        /// <param name="p_bytArrFile0"></param>
        internal ProcessItemParams(VMDrive p_objVMdrive ,VMFile p_objVMFile,long p_lMftOffset,byte[] p_bytArrFile0)
        {
            // Arrays and objects are held by reference, so the caller must not reuse the buffer
            // while the thread still reads it.
            m_objVMdrive = p_objVMdrive;
            m_objVMFile = p_objVMFile;
            m_lMftOffset = p_lMftOffset;
            m_bytArrFile0 = p_bytArrFile0;
        }

    }//class ends

    /// <summary>
    /// Stores parameters to be passed to function 
    /// to be run on a thread
    /// </summary>
    class File0EntryParams
    {
        internal byte[] m_buffer;
        internal ArrayList m_arrGenericItems;
        internal DriveID m_objDriveId;
        internal bool m_bReadPath;
        internal  string m_readerID;
        internal  bool m_bReadAncestors;
        internal VMFile m_objVMFile;

        /// <summary>
        /// Only the first five fields are set here; m_bReadAncestors and m_objVMFile keep their
        /// defaults of false and null until the caller assigns them.
        /// </summary>
        internal File0EntryParams(
                                byte[] p_buffer,
                                ArrayList p_arrGenericItems,
                                DriveID p_objDriveId,
                                bool p_bReadPath,
                                string p_readerID)
        {
            m_buffer = p_buffer;
            m_arrGenericItems = p_arrGenericItems;
            m_objDriveId = p_objDriveId;
            m_bReadPath = p_bReadPath;
            m_readerID = p_readerID;
        }
    }//class ends

    /// <summary>
    /// Stores parameters to be passed to function 
    /// to be run on a thread
    /// </summary>
    [Serializable]
    class ReadDiskItemParams
    {
        /// <summary>
        /// Pairs an inode number with the drive to read it from, as the single argument a thread
        /// method receives.
        /// </summary>
        internal int m_iInode;
        internal VMDrive m_objVMDrive;

        /// <summary>
        /// Constructor for initializing the parameters
        /// for the function ReadDiskItem to be run as 
        /// a thread
        /// </summary>
        /// <param name="p_iInode"></param>
        /// <param name="p_objVMDrive"></param>
        internal ReadDiskItemParams(int p_iInode, VMDrive p_objVMDrive)
        {
            m_iInode = p_iInode;
            m_objVMDrive = p_objVMDrive;
        }
    }//class ends

    /// <summary>
    /// Stores parameters to be passed to function 
    /// to be run on a thread
    /// </summary>
    internal class ItemParams
    {
        /// <summary>
        /// Unsigned count of items handed to the worker; the parent folder id and inode number stay
        /// signed ints.
        /// </summary>
        internal uint m_uiItemCnt;
        internal int m_ParentFolderId;
        internal VMDrive m_vmDrive;
        internal int m_Inode;
        internal bool m_bRaiseFileEvent;
        internal bool m_bRaiseFolderEvent;

        internal GenericDiskItem m_objGenericItem;

        /// <summary>
        /// Constructor for initializing the parameters
        /// for the function ItemParams to be run as 
        /// a thread
        /// </summary>
        /// <param name="p_uiItemCnt"></param>
        /// <param name="p_ParentFolderId"></param>
        /// <param name="p_vmDrive"></param>
        /// <param name="p_Inode"></param>
        /// <param name="p_bRaiseFileEvent"></param>
        /// <param name="p_bRaiseFolderEvent"></param>
        internal ItemParams(
                uint p_uiItemCnt,
                int p_ParentFolderId,
                VMDrive p_vmDrive,
                int p_Inode,
                bool p_bRaiseFileEvent,
                bool p_bRaiseFolderEvent)
        {
            m_uiItemCnt = p_uiItemCnt;
            m_ParentFolderId = p_ParentFolderId;
            m_vmDrive = p_vmDrive;
            m_Inode = p_Inode;
            m_bRaiseFileEvent = p_bRaiseFileEvent;
            m_bRaiseFolderEvent = p_bRaiseFolderEvent;
            // The generic item always starts null and is filled in later by whoever processes
            // these parameters.
            m_objGenericItem = null;
        }
    }//class ends


    /// <summary>
    /// Stores parameters to be passed to function 
    /// to be run on a thread
    /// </summary>
    [Serializable]
    class SearchItemParams : ItemParams
    {
        /// <summary>
        /// Adds the search criteria to the item parameters, so a search worker receives everything
        /// in one object.
        /// </summary>
        internal SearchParams m_objSearchParams;
        /// <summary>
        /// Constructor for initializing the parameters
        /// for the function ReadDiskItem to be run as 
        /// a thread
        /// </summary>
        /// <param name="p_uiItemcount"></param>
        /// <param name="p_ParentFolderId"></param>
        /// <param name="p_vmDrive"></param>
        /// <param name="p_Inode"></param>
        /// <param name="p_bRaiseFileEvent"></param>
        /// <param name="p_bRaiseFolderEvent"></param>
        /// <param name="p_objSearchParams"></param>
        internal SearchItemParams(
                    uint p_uiItemcount,
                    int p_ParentFolderId,
                    VMDrive p_vmDrive,
                    int p_Inode,
                    bool p_bRaiseFileEvent,
                    bool p_bRaiseFolderEvent,
                    SearchParams p_objSearchParams)
            : base(p_uiItemcount, p_ParentFolderId, p_vmDrive, p_Inode, p_bRaiseFileEvent, p_bRaiseFolderEvent)
        {
            m_objSearchParams = p_objSearchParams;
        }
    }//class ends

    /// <summary>
    /// Stores parameters to be passed to function 
    /// to be run on a thread
    /// </summary>
    internal class PathArgs
    {
        /// <summary>
        /// Inode and parent inode numbers identify the entry whose path is built; m_lMFTOffset is
        /// not set by the constructor and stays zero until assigned.
        /// </summary>
        internal int m_InodeNo;
        internal int m_ParentInodeNo;
        internal long m_lMFTOffset;
        internal VMDrive m_VmDrive;
        internal string m_Path;
        internal string m_InodePath;
        internal bool m_bReadInodePath;

        /// <summary>
        /// Constructor for initializing the parameters
        /// for the function ReadDiskItem to be run as 
        /// a thread
        /// </summary>
        /// <param name="InodeNo"></param>
        /// <param name="ParentInodeNo"></param>
        /// <param name="p_VmDrive"></param>
        /// <param name="p_Path"></param>
        /// <param name="p_bReadInodePath"></param>
        internal PathArgs(int InodeNo,
                            int ParentInodeNo,
                            VMDrive p_VmDrive,
                            string p_Path,
                            bool p_bReadInodePath)
        {
            // m_InodePath starts empty so a path can be appended to it without a null check.
            m_InodePath = string.Empty;
            m_InodeNo = InodeNo;
            m_ParentInodeNo = ParentInodeNo;
            m_VmDrive = p_VmDrive;
            m_Path = p_Path;
            m_InodePath = string.Empty;
            // When true, the inode path is collected as well as the name path.
            m_bReadInodePath = p_bReadInodePath;
        }
    }//class ends

    #endregion

    #region MyVMFile
    /// <summary>
    /// Class derived from SysFile to 
    /// work with VM Ware
    /// </summary>
    [Serializable] //important for thread serializability
    class VMFile : SysFile
    {
        /// <summary>
        /// Shared by every VMFile; the static constructor creates it once before first use.
        /// </summary>
        internal static ExceptionLogger m_objLogFile;

        internal bool IsResident;
        /// <summary>
        /// m_arrStartOffsets and m_arrAllocClusters are parallel lists, entry i giving the start
        /// and cluster count of one run of the file.
        /// </summary>
        internal ArrayList m_arrStartOffsets; //starting offsets of clusters of the file
        internal ArrayList m_arrAllocClusters; //num of clusters allocated for the file
        internal ArrayList m_arrAncestors;
        /// <summary>
        /// For a resident file this is the offset of the data inside its MFT record, used in place
        /// of the cluster runs.
        /// </summary>
        internal int m_iResDtOffset;
        internal uint m_dwMftParentDir;
        internal DriveID m_objDriveID;
        [NonSerialized]
        internal VMReaderManager m_VMReader;

        internal VMFile()
        {
            m_arrStartOffsets = new ArrayList();
            m_arrAllocClusters = new ArrayList();
        }
        /// <summary>
        /// A file built this way reads its data through the given reader; the parameterless
        /// constructor leaves m_VMReader null, so Read on such a file fails and only logs.
        /// </summary>
        internal VMFile(VMReaderManager p_VMreader)
        {
            m_arrStartOffsets = new ArrayList();
            m_arrAllocClusters = new ArrayList();
            m_VMReader = p_VMreader;
        }
        /// <summary>
        /// Copies the metadata of another file but binds it to a different reader, so the same file
        /// can be read back through another reader.
        /// </summary>
        internal VMFile(VMReaderManager p_VMreader, VMFile p_objToCopy)
        {
            m_arrStartOffsets = new ArrayList();
            m_arrAllocClusters = new ArrayList();
            m_VMReader = p_VMreader;
            m_Extension = p_objToCopy.Extension;
            m_bIsFolder = p_objToCopy.m_bIsFolder;
            Created = p_objToCopy.Created;
            Modified = p_objToCopy.Modified;
            LastAccess = p_objToCopy.LastAccess;
            m_dwAttributes = p_objToCopy.m_dwAttributes;
            m_dwMftParentDir = p_objToCopy.m_dwMftParentDir;
            FileNameLong = p_objToCopy.FileNameLong;
            FileName = p_objToCopy.FileName;
            Size = p_objToCopy.Size;
            SizeOnDisk = p_objToCopy.SizeOnDisk;
            // The run lists are shared with the source object, not copied, so changing one file's
            // runs changes the other's too.
            m_arrStartOffsets = p_objToCopy.m_arrStartOffsets;
            m_arrAllocClusters = p_objToCopy.m_arrAllocClusters;
            m_objDriveID = p_objToCopy.m_objDriveID;
            IsResident = p_objToCopy.IsResident;
            m_iResDtOffset = p_objToCopy.m_iResDtOffset;
        
        }

        static VMFile()
        {
            m_objLogFile = new ExceptionLogger("");
        }
        # region public override byte[] Read()
       
        /// <summary>
        /// Reads up to p_Size bytes from Offset and returns null if Offset is at or past the end,
        /// or if the read throws.
        /// </summary>
        public override byte[] Read(long Offset, int p_Size)
        {
            ReadParams objReadParams=null;
            byte[] byteArrData=null;
            try
            {
                if (Offset < Size)
                {
                    // Clamps the read to the file end; with Size 1000, Offset 900 and p_Size 500
                    // only 100 bytes are requested.
                    if (Offset + p_Size > Size)
                    {
                        p_Size = (int)(Size - Offset);
                    }
                    // The reader gets both resident and non-resident details and picks the path by
                    // IsResident.
                    objReadParams = new ReadParams( IsResident, Offset
                                                    , p_Size,m_iResDtOffset,
                                                     m_arrStartOffsets,
                                                     m_arrAllocClusters,
                                                     m_objFileID);
                    byteArrData = m_VMReader.Read(objReadParams);
                }
              }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a caller sees only a null result.
                m_objLogFile.LogError("VMFile", "Read", ex);
            }
            return byteArrData;
        }
        #endregion
    }//class ends

    /// <summary>
    /// Class derived from Folder to 
    /// work with VM Ware
    /// </summary>
    [Serializable]
    class VMFolder : Folder
    {
        internal uint m_dwMftParentDir;

        public VMFolder()
        {
        }
        
    }//class ends
    #endregion

    /// <summary>
    /// Class to parse ID
    /// </summary>
    class IDParser
    {
        internal int m_iInodeNo;
        internal int m_iParentId;

        /// <summary>
        /// Parses ID string 
        /// and store the strings into
        /// different variables accordingly
        /// </summary>
        /// <param name="p_FullId"></param>
        internal IDParser(string p_FullId)
        {
            // The id is "parent,inode", so "5,37" gives parent 5 and inode 37; a string with fewer
            // than two parts leaves both at zero.
            string [] FullIdStrings = p_FullId.Split(",".ToCharArray ());
            if (FullIdStrings != null && FullIdStrings.Length >= 2)
            {
                // int.Parse throws on non-numeric parts and is not caught here, so callers must
                // pass well-formed ids.
                m_iParentId = int.Parse (FullIdStrings[0]);
                m_iInodeNo = int.Parse(FullIdStrings[1]);
            }
        }//IDParser()
    }//class ends

    internal class Globals
    {
    }//class ends
}//namespace ends
