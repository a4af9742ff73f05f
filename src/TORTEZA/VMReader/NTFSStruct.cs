/*
 * Declares structs shaped like NTFS on-disk records: the common attribute header, the resident
 * fields after it, the start of the standard-information attribute and the file-record header. It
 * also declares the attribute type codes the reader names. None holds logic. Each field's width
 * and position set its byte offset, so reordering or retyping one shifts every later field.
 */
using System;
using System.Runtime.InteropServices;

namespace TORTEZA.VMReader
{  
    #region NTFS Attributes Wrapper Structures
    /// <summary>
    /// Pack = 1 allows no padding, so the struct is exactly 8 bytes: 4 + 2 + 1 + 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RESIDENT // NTFS_ATTRIBUTE.wFlags = 0x0001,0x4000
    {
        public uint dwLength; // in bytes, including header
        public ushort wAttrOffset; // normally 0x18
        public byte uchIndexedTag; // must be 1 for $INDEX_ROOT
        public byte uchPadding; // unknown, zero
    }

    /// <summary>
    /// 16 bytes under natural alignment (4 + 4 + 1 + 1 + 2 + 2 + 2), the size of the NTFS common
    /// attribute header.
    /// </summary>
    public struct NTFS_ATTRIBUTE
    {
        public uint dwType;
        public uint dwFullLength;
        public byte uchNonResFlag;
        public byte uchNameLength;
        public ushort wNameOffset;
        public ushort wFlags;
        public ushort wID;
    }

    internal enum ATTRIBUTES
    {
        STANDARD_INFO = 0x0010,
        ATTR_LIST = 0x0020,
        FILE_NAME = 0x0030,
        DATA = 0x0080
    }
    #endregion

    #region Standard Attribute Structure
    internal struct ATTR_STAND_INFO
    {
        public Int64 n64Create;
        public Int64 n64Modify;
        public Int64 n64Modfil;
        public Int64 n64Access;
        public UInt32 dwAttributes;
    }
    #endregion

    #region File Header Structure
     
    struct FILE_HEADER
    {
        internal UInt32 uiSign;
        internal UInt16 usUpdateSeqOff;
        internal UInt16 usUpdateSeqSz;
        internal UInt64 ulLogFileSeqNo;
        internal UInt16 usSeqReuseCnt;
        internal UInt16 usHardlinkCnt;
        internal UInt16 usFirstAttribOff;
        internal UInt16 usFlags;
        internal UInt32 uiRealFileRecSz;
        internal UInt32 uiAllocatedRecSz;
        internal UInt64 ulBaseRecord;
        internal UInt32 uinextAttribID;
        internal UInt32 uiUniqueRecID;
        internal UInt16 usUpdateSeqNo;
    }
    #endregion
     
}
