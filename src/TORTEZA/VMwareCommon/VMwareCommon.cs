/*
 * Public option enums for recovery mode, scan depth, source disk, filter kind and which time stamp
 * a date filter uses. Every member has an explicit value, so reordering keeps the numbers.
 */
namespace TORTEZA.VMwareCommon
{
    public enum RecoveryMode
    {  
        Deleted     = 0,
        Normal      = 1
    }

    public enum DiskScanType
    {
        Quick = 0,
        Adcanced    = 1
    }
    
    public enum DiskType
    {
        HardDisk    = 0,
        VMDK        = 1,
        VHD         = 2
    }

    public enum FilterType
    {
        Date = 0,
        MaxSize = 1,
        MinSize = 2,
        ExcludeExt = 3,
        IncludeExt = 4
    }

    // date filter type
    public enum DateFilterType
    {
        None        = 0,
        Created     = 1,
        Modified    = 2,
        LastAccess  = 3
    }
}
