using System;
using TORTEZA.SysDiskItems;
using TORTEZA.VMwareCommon;

namespace TORTEZA.VMReader
{
    /// <summary>
    /// Reader for a disk split into several flat extent files: a disk offset is mapped to the
    /// extent that holds it and the offset inside that file.
    /// </summary>
    class TwoGBMaxExtentFlat : MonolithicFlat
    {
        internal TwoGBMaxExtentFlat()
        {
        }

        internal TwoGBMaxExtentFlat(DiskInfoParams infoParams)
        {
            m_VMDiskType = VMDKType.twoGbMaxExtentFlat;
            init(infoParams);
        }
    }
}
