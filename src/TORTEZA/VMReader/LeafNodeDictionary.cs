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
    }
}
