using System;

namespace TORTEZA.DiskReader
{
    /// <summary>
    /// The reader's licence-key check. No key is issued for this build, so every key is
    /// refused, and the factory builds no reader.
    /// </summary>
    internal static class Message
    {
        /// <summary>
        /// Checks a reader key.
        /// </summary>
        /// <param name="p_strKey">key handed to the factory</param>
        /// <returns>false for every key</returns>
        internal static bool CheckMessage(string p_strKey)
        {
            return false;
        }
    }
}
