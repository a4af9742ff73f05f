using System;
using TORTEZA.VMwareCommon;

namespace TORTEZA.DiskReader
{
    /// <summary>
    /// Base of the reader factories: builds an IDiskReader for a disk location, or from
    /// serialized data.
    /// </summary>
    public abstract class IDiskReaderFactory
    {
        /// <summary>
        /// Creates a reader for the disk named by the parameters, or null.
        /// </summary>
        public abstract IDiskReader CreateInstance(InstanceParams p_instanceParams);

        /// <summary>
        /// Creates a reader whose state is restored from a serialized file, or null.
        /// </summary>
        public abstract IDiskReader CreateInstance(DeserializeParams p_deserializeParams);
    }
}
