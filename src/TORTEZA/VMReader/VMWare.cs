/*
 * Declares the reader's internal vocabulary: descriptor kinds in VMDKType, extent type and access,
 * file systems, and the NTFS partition-type byte. It also declares records for one extent, one
 * grain-table entry and the fields kept from one partition entry.
 */
using System;

namespace TORTEZA.VMReader
{
    enum VMDKType
    {
        None                    = 0,
        twoGbMaxExtentSparse    = 1,
        twoGbMaxExtentFlat      = 2,
        monolithicFlat          = 3,
        monoithicSparse         = 4
    } ;

    /// <summary>
    /// MBR partition type bytes of the file systems the reader handles.
    /// </summary>
    enum DriveType : byte
    {
        NTFS = 7
    };

    enum ExtentType
    {
        FLAT,
        SPARSE
    };

    enum Access
    {
        RW,
        RDONLY,
        NOACCESS
    };
       
    enum FileSys
    {
        NONE,
        NTFS,
        EXT3
    }

    struct VMExtent
    {
        internal Access extAccess;
        internal SectorType Size;
        internal ExtentType extType;
        internal string FileName;
        internal Int64 Offset;
    }

    /// <summary>
    /// Serializable lets formatter-based serialization persist instances field by field, so
    /// renaming or retyping a field changes that stored form.
    /// </summary>
    [Serializable]
    internal struct GrainTableEntry
    {
        internal Int16 extentIndex;
        internal Int64 EntryFileOffset;
        internal SectorType valueAtEntry;
    }

    internal struct PartitionInfo
    {
        internal byte BootIndicator;
        internal byte StartHead;
        internal byte StartSector;
        internal byte StartCylinder;
        internal byte driveType;
        internal SectorType PartStartOff;
        internal SectorType PartSize;
    }
}
