using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TORTEZA.VMReader
{
    /// <summary>
    /// Map from a folder's inode to the items directly inside it, filled during the scan.
    /// </summary>
    [Serializable]
    internal class LeafNodeDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        internal LeafNodeDictionary()
        {
        }

        /// <summary>
        /// Restores a map saved with the scanned tree (VMReaderManager.Serialize).
        /// </summary>
        protected LeafNodeDictionary(SerializationInfo p_info, StreamingContext p_context)
            : base(p_info, p_context)
        {
        }
    }
}
