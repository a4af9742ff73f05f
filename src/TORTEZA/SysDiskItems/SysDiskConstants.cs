using System;

namespace TORTEZA.SysDiskItems
{
    /// <summary>
    /// File is 0, so an unset DiskItemType reads as File.
    /// </summary>
    public enum DiskItemType
    {
        File,
        Folder,
        Drive
    }

    /// <summary>
    /// Values are MBR partition type bytes. A raw byte that is not listed still casts, but it
    /// matches no member.
    /// </summary>
    [Serializable]
    public enum PartType
    {
        FAT12 = 0x01,
        FAT16 = 0x04,
        FAT16B = 0x06,
        /// <summary>
        /// 0x0E and 0x0C are the LBA-addressed variants of FAT16 and FAT32.
        /// </summary>
        FAT16X = 0x0E,
        FAT32 = 0x0B,
        FAT32X = 0x0C,
        NTFS = 0x07
    }

    // http://msdn.microsoft.com/en-gb/library/windows/desktop/gg258117.aspx

    /// <summary>
    /// File attributes are metadata values stored by the file system on disk and are used by the system and are available to developers via various file I/O APIs. Applications are currently limited to reading and setting these file attributes:
    /// </summary>
    public enum FileAttributes
    {
        /// <summary>
        /// Values mirror the Win32 FILE_ATTRIBUTE constants and combine as bits. Without a Flags
        /// attribute, ToString of a combination such as 0x21 prints "33".
        /// </summary>
        FILE_ATTRIBUTE_READONLY             = 0x00000001,
        FILE_ATTRIBUTE_HIDDEN               = 0x00000002,
        FILE_ATTRIBUTE_SYSTEM               = 0x00000004,
        FILE_ATTRIBUTE_DIRECTORY            = 0x00000010,
        FILE_ATTRIBUTE_ARCHIVE              = 0x00000020,
        FILE_ATTRIBUTE_DEVICE               = 0x00000040,
        FILE_ATTRIBUTE_COMPRESSED           = 0x00000800,
        FILE_ATTRIBUTE_ENCRYPTED            = 0x00004000,
        FILE_ATTRIBUTE_INTEGRITY_STREAM     = 0x00008000,
        FILE_ATTRIBUTE_NORMAL               = 0x00000080,
        FILE_ATTRIBUTE_NOT_CONTENT_INDEXED  = 0x00002000,
        FILE_ATTRIBUTE_NO_SCRUB_DATA        = 0x00020000,
        FILE_ATTRIBUTE_OFFLINE              = 0x00001000,
        FILE_ATTRIBUTE_REPARSE_POINT        = 0x00000400,
        FILE_ATTRIBUTE_SPARSE_FILE          = 0x00000200,
        FILE_ATTRIBUTE_TEMPORARY            = 0x00000100
    }
}
