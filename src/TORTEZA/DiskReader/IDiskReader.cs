/*
 * Declares the callback delegates a disk reader raises and the IDiskReader contract for scanning,
 * listing, searching, stopping, resetting and (de)serializing results. Found drives, folders and
 * files, drive completion and progress arrive through the five events. Handlers attached after a
 * call miss events already raised. The listing, search and drive methods themselves return only a
 * uint.
 */
using System;
using TORTEZA.VMwareCommon;
using TORTEZA.SysDiskItems;

namespace TORTEZA.DiskReader
{
    public delegate void UpdatePercentage(short p_iPercentatge);

    public delegate void DriveFound(Drive p_objDrive);

    public delegate void DriveCompletion(DriveCompletionInfo p_objDriveCompletion);
    
    public delegate void FolderFound(Folder p_objFolder);
    
    public delegate void FileFound(SysFile p_objFile);

    public interface IDiskReader
    {
        event DriveFound eDriveFound;
        event DriveCompletion eDriveCompletion;
        event FolderFound eFolderFound;
        event FileFound eFileFound;
        event UpdatePercentage eGetPercentage;
        
        Folder GetFolder(FolderID p_objFolderId);
        SysFile GetFile(SysFileID p_objFileID);
        Guid GetReaderGuid();
        bool ScanDisk(ScanParams p_objscanParams);
        uint GetFolderItems(FolderID p_objFolderItemsID);
        uint GetFolderItems(FolderID p_objFolderItemsID, GetParams p_objGetParams);
        uint GetAllFolders(DriveID p_objDriveID);
        uint SearchItems(SearchParams p_objSearchParams);
        bool Serialize(string p_strSerialiseFilePath);
        bool DeSerialize(DeserializeParams p_deserializeParams);
        bool StopProcess();
        void Reset();
        uint GetAllDrives();
    }
}
