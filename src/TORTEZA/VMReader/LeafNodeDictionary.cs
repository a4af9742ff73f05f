using System;
using System.Collections.Generic;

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
        /// Needed to deserialize the map.
        /// </summary>
        protected LeafNodeDictionary(System.Runtime.Serialization.SerializationInfo p_info, System.Runtime.Serialization.StreamingContext p_context)
            : base(p_info, p_context)
        {
        }
    }
}
