using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using TORTEZA.VMwareCommon;
using Logger;
namespace TORTEZA.VMReader
{
    /// <summary>
    /// class to implement monolithic sparse / 
    /// 2GB max  extent sparse VMDKs
    /// </summary>
    class GrainStream
    {
        /// <summary>
        /// Cached entry that locates the grain table; every later grain lookup is an offset from
        /// its file position.
        /// </summary>
        internal GrainTableEntry m_FirstGrainEntry;
        internal bool m_bfirstGEntryInit;
        internal VMDKType m_VMDiskType;
        internal FileStream[] m_ExtentStreams;
        internal BinaryReader[] m_ExtentBReaders;
        /// <summary>
        /// One lock per extent stream, because setting Position and reading must happen together
        /// when several threads share a stream.
        /// </summary>
        internal object[] m_objStreamLocks ;
        internal long m_lGDOffset;
        internal int m_iGrainSize;
        /// <summary>
        /// First grain table entry of each extent, and the disk offset at which each extent
        /// starts.
        /// </summary>
        internal GrainTableEntry[] m_arrFirstGrainEntries;
        internal long[] m_arrExtentStarts;
        /// <summary>
        /// Created once and shared by every GrainStream.
        /// </summary>
        internal static ExceptionLogger m_objLogFile = new ExceptionLogger(string.Empty);

        /// <summary>
        /// init opens the extent files first, then the grain directory offset and grain size are
        /// turned from sectors into bytes.
        /// </summary>
        internal GrainStream(DiskInfoParams infoParams, VMDKType p_VMDkType)
        {
            m_VMDiskType = p_VMDkType;
            init(infoParams);
            m_lGDOffset = (long)infoParams.m_SparseHeader.rgdOffset.SectToBytes;
            m_iGrainSize = (int)infoParams.m_SparseHeader.grainSize.SectToBytes;
            initFirstGrainEntries();
        }

        /// <summary>
        /// Reads the first grain table entry of every extent. Each -sNNN extent of a split sparse
        /// disk has its own header, so its grain size and grain directory come from there.
        /// </summary>
        private void initFirstGrainEntries()
        {
            try
            {
                m_arrFirstGrainEntries = new GrainTableEntry[m_ExtentStreams.Length];
                for (int iCtr = 0; iCtr < m_ExtentStreams.Length; iCtr++)
                {
                    long lGDOffset = m_lGDOffset;
                    if (VMDKType.twoGbMaxExtentSparse == m_VMDiskType)
                    {
                        lock (m_objStreamLocks[iCtr])
                        {
                            // grainSize sits at byte 20 and gdOffset at byte 56, both in sectors.
                            m_ExtentStreams[iCtr].Position = 20;
                            m_iGrainSize = (int)(m_ExtentBReaders[iCtr].ReadInt64() * 512);
                            m_ExtentStreams[iCtr].Position = 56;
                            lGDOffset = m_ExtentBReaders[iCtr].ReadInt64() * 512;
                        }
                    }
                    GrainTableEntry GDEntry = readGTEntry(iCtr, lGDOffset);
                    m_arrFirstGrainEntries[iCtr] = readGTEntry(iCtr, (long)GDEntry.valueAtEntry.SectToBytes);
                }
                m_FirstGrainEntry = m_arrFirstGrainEntries[0];
                m_bfirstGEntryInit = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("GrainStream", "initFirstGrainEntries", ex);
            }
        }
        #region getBuffer()
        /// <summary>
        /// get the buffer from the disk, note that this same 
        /// function will be used for extents too
        /// </summary>
        /// <param name="p_lFileOffset"></param>
        /// <param name="p_iSize"></param>
        /// <param name="p_byteArrBuffer"></param>
        /// <returns></returns>
        internal bool getBuffer(long p_lFileOffset,int p_iSize,int StartOffset, ref byte[] p_byteArrBuffer, int p_iExtent = 0)
        {
            // Returns true only if the stream exists, holds the whole range and the read returned
            // at least one byte; a short read still counts as success.
            bool retVal = false;
            try
            {
                // Only the sparse layouts are handled; any other disk type returns false without
                // reading.
                switch(m_VMDiskType)
                {
                    case VMDKType.monoithicSparse:
                    case VMDKType.twoGbMaxExtentSparse:
                        lock (m_objStreamLocks[p_iExtent])
                        {
                            //first check whether the stream is there and then check the length
                            if (m_ExtentStreams[p_iExtent] != null && m_ExtentStreams[p_iExtent].Length >= p_lFileOffset + p_iSize)
                            {
                                m_ExtentStreams[p_iExtent].Position = p_lFileOffset;
                                if (m_ExtentStreams[p_iExtent].Read(p_byteArrBuffer, StartOffset, p_iSize) > 0)
                                    retVal = true;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("GrainStream", "getBuffer", ex);
            }
            return retVal;
        }
        #endregion

        #region virtualOffToGrainPos()
        /// <summary>
        /// get the offset of the grain entry in the GrainTable
        /// this would be used to read the grain entry associated
        /// with the offset specified. the actual value at the offset
        /// is the offset of the grain in the extent file. 
        /// Ex:Let's say the offset specified is inside the zeroth extent
        /// file. First compute the offset of this grain entry in the 
        /// grain table.Then read the value/offset of the data (grain) at 
        /// the previously read offset(grain entry) from the extent file
        /// </summary>
        internal int virtualOffToGrainPos(long Offset, out int remainder)
        {
            int gpEntryOff = -1;
            remainder = 0;
            try
            {
                // Each grain table entry is a 4-byte sector number; with a 64 KB grain, offset
                // 200000 falls in grain 3, so the entry sits at byte 12 with 3392 bytes left over.
                gpEntryOff = (int)((Offset / m_iGrainSize) * 4);
                // The remainder is where the data starts inside that grain.
                remainder = (int)(Offset % m_iGrainSize);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("GrainStream", "virtualOffToGrainPos", ex);
            }
            return gpEntryOff;
        }

        #endregion
        #region getGTEntry()
        /// <summary>
        /// Finds the grain table entry for a disk offset: first the extent that holds the offset,
        /// then the entry in that extent's own grain table. remainder is the offset inside the
        /// grain.
        /// </summary>
        internal GrainTableEntry getGTEntry(long Offset, out int remainder)
        {
            int iExtentIndex = 0;
            while (iExtentIndex + 1 < m_arrExtentStarts.Length && Offset >= m_arrExtentStarts[iExtentIndex + 1])
            {
                iExtentIndex++;
            }
            int gtEntryIndex = virtualOffToGrainPos(Offset - m_arrExtentStarts[iExtentIndex], out remainder);
            return readGTEntry(iExtentIndex, m_arrFirstGrainEntries[iExtentIndex].EntryFileOffset + gtEntryIndex);
        }
        #endregion
        #region readGTEntry()
        /// <summary>
        /// Reads one 32-bit grain table entry at lGrainEntryOff in the given extent and records
        /// where it came from; a failed read is logged and thrown on to the caller.
        /// </summary>
        private GrainTableEntry readGTEntry(int index, long lGrainEntryOff)
        {
            GrainTableEntry gEntry = new GrainTableEntry() ; 
            try
            {
                lock (m_objStreamLocks[index])
                {
                    // Setting Position and reading through the BinaryReader happen under the same
                    // lock so no other thread can move the stream in between.
                    gEntry.EntryFileOffset = m_ExtentStreams[index].Position = lGrainEntryOff;
                    gEntry.extentIndex = (short)index;
                    gEntry.valueAtEntry.Sectors = m_ExtentBReaders[index].ReadUInt32();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("GrainStream", "readGTEntry", ex);
                throw;
            }
            return gEntry;
        }
        #endregion
        #region Init, OpenExtents and CloseExtents
        /// <summary>
        /// i'm hoping that the extents would come in ordered .so i'm 
        /// not going to order them again
        /// </summary>
        /// <param name="infoParams"></param>
        internal void init(DiskInfoParams infoParams)
        {
            // The extents are opened in the order ParseExtents returns them; the array index is
            // the extent index, so that order must match the disk layout.
            VMHelper objVMHelper = new VMHelper();
            ArrayList arrExtentFolderPaths;
            objVMHelper.ParseExtents(ref  infoParams.m_arrExtentInfo,out arrExtentFolderPaths);
            OpenExtents(infoParams.m_VMFolderPath, arrExtentFolderPaths);
            m_arrExtentStarts = new long[arrExtentFolderPaths.Count];
            for (int iCtr = 1; iCtr < m_arrExtentStarts.Length; iCtr++)
            {
                m_arrExtentStarts[iCtr] = m_arrExtentStarts[iCtr - 1] + (long)((VMExtent)arrExtentFolderPaths[iCtr - 1]).Size.SectToBytes;
            }
        }

        /// <summary>
        /// Closes the file streams used in VMDK monolithic sparse files
        /// </summary>
        /// <returns></returns>
        internal bool CloseExtents()
        {
            // Returns false when nothing was open; a failure while closing is logged and also
            // gives false.
            bool bSuccess = false;
            try
            {
                if (m_ExtentBReaders != null && m_ExtentBReaders.Length > 0)
                {
                    for (int iCtr = 0; iCtr < m_ExtentBReaders.Length; iCtr++)
                    {
                        // Readers and streams are closed in pairs, each skipped if it was never
                        // opened.
                        if (m_ExtentBReaders != null && m_ExtentBReaders[iCtr] != null)
                        {
                            m_ExtentBReaders[iCtr].Close();
                        }
                        if (m_ExtentStreams != null && m_ExtentStreams[iCtr] != null)
                        {
                            m_ExtentStreams[iCtr].Close();
                        }
                    }
                    bSuccess = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("GrainStream", "CloseExtents", ex);
            }
            return bSuccess;
        }//CloseExtents() ends

        /// <summary>
        /// The arrays are sized to the first extent list given and not resized on later calls, so
        /// every call must pass the same number of extents.
        /// </summary>
        internal bool OpenExtents(string p_strVMFldPath, ArrayList p_arrExtents)
        {
            bool bSuccess = false;
            try
            {
                if (p_arrExtents != null && p_arrExtents.Count > 0)
                {
                    if (m_objStreamLocks == null)
                    {
                        m_objStreamLocks = new object[p_arrExtents.Count];
                    }
                    if (m_ExtentStreams == null)
                    {
                        m_ExtentStreams = new FileStream[p_arrExtents.Count];
                    }
                    if (m_ExtentBReaders == null)
                    {
                        m_ExtentBReaders = new BinaryReader[p_arrExtents.Count];
                    }
                    int index = 0;
                    string strExtentFullPath;
                    foreach (VMExtent extent in p_arrExtents)
                    {
                        // Each extent gets a fresh lock object with its stream, so locking always
                        // matches the stream opened at the same index.
                        m_objStreamLocks[index] = new object();
                        strExtentFullPath = Path.Combine(p_strVMFldPath, extent.FileName);
                        // Opened read-only with FileShare.Read so other readers of the image are
                        // not blocked.
                        m_ExtentStreams[index] = new FileStream(strExtentFullPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        m_ExtentBReaders[index] = new BinaryReader(m_ExtentStreams[index]);
                        index++;
                    }
                    // If any extent fails to open, the earlier streams stay open and the method
                    // returns false.
                    bSuccess = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("GrainStream", "OpenExtents", ex);
            }
            return bSuccess;
        }//OpenExtents() ends

        #endregion
        #region read()
        /// <summary>
        /// read after positioning 
        /// the position will have been adjusted to ensure
        /// that it is on the right grain entry
        /// </summary>
        /// <param name="Offset"></param>
        /// <param name="Size"></param>
        /// <param name="p_byteArrBuf"></param>
        /// <returns></returns>
        internal int read(long Offset, int Size, out byte[] p_byteArrBuf)
        {
            // Returns 1 on success and -1 on failure; the buffer is allocated at the full Size
            // even when the read fails.
            int bytesread = -1;
            p_byteArrBuf = null;
            try
            {
                p_byteArrBuf = new byte[Size];
                int remainder = 0;
                int gtEntryIndex = virtualOffToGrainPos(Offset, out remainder);
                if (gtEntryIndex >= 0)
                {
                    int iExtentIndex = 0;
                    switch (m_VMDiskType)
                    {
                        case VMDKType.monoithicSparse:
                        case VMDKType.twoGbMaxExtentSparse:
                            //MonolithicSparse is a special case where the GTE is not
                            //found directly in GD, but at the start of the extent file
                            //hence this change
                            if (!m_bfirstGEntryInit)
                            {
                                GrainTableEntry GDEntry = readGTEntry(iExtentIndex, m_lGDOffset);
                                m_FirstGrainEntry = readGTEntry(iExtentIndex, (long)GDEntry.valueAtEntry.SectToBytes);
                                m_bfirstGEntryInit = true;
                            }
                            // The entry comes from the grain table of the extent that holds the
                            // offset.
                            //first read the grain entry
                            GrainTableEntry gEntry = getGTEntry(Offset, out remainder);
                            iExtentIndex = gEntry.extentIndex;
                            //the actual offset of the grain is stored in the grain entry
                            long upperLimit = (long)gEntry.valueAtEntry.SectToBytes + m_iGrainSize;
                            //storing actual position for buffer read
                            long pFileOffset = (long)gEntry.valueAtEntry.SectToBytes + remainder;
                            // If the request fits inside one grain it is read in a single call. An
                            // unallocated (0) or zeroed (1) grain reads as zeros.
                            if (upperLimit >= pFileOffset + Size)
                            {
                                if (gEntry.valueAtEntry.Sectors <= 1 || getBuffer(pFileOffset, Size, 0, ref p_byteArrBuf, iExtentIndex))
                                    bytesread = 1;
                            }
                            else
                            {
                                // Otherwise the tail of this grain is read first; with a 64 KB
                                // grain, a remainder of 65000 and Size 1000, 536 bytes come from
                                // here.
                                int dataToRead = (int)(upperLimit - pFileOffset);
                                int nextFlOffset = 0;
                                if (gEntry.valueAtEntry.Sectors <= 1 || getBuffer(pFileOffset, dataToRead, nextFlOffset, ref p_byteArrBuf, iExtentIndex))
                                {
                                    //at the point of issue
                                    //to read the extent
                                    nextFlOffset = nextFlOffset + dataToRead;

                                    // The remaining 464 bytes are read from the following
                                    // grains, each found through its own entry.
                                    byte[] byteArrRest;
                                    int dataRemain = Size - dataToRead;
                                    if (1 == read(Offset + dataToRead, dataRemain, out byteArrRest))
                                    {
                                        Array.Copy(byteArrRest, 0, p_byteArrBuf, nextFlOffset, dataRemain);
                                        bytesread = 1;
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("GrainStream", "read", ex);
                // Any exception yields -1, even if part of the buffer was already filled.
                bytesread = -1;
            }
            return bytesread;
        }
        #endregion
    }//class ends

    /// <summary>
    /// Enumerates a sequence of dictionaries as one, moving to the next when the current runs out.
    /// </summary>
    [Serializable]
    internal class PrinoVexDictEnum<TKey, TValue> : IEnumerator
    {
        internal KeyValuePair<TKey, TValue> m_CurrentElement;
        internal IEnumerator<KeyValuePair<TKey, TValue>> m_IEnum;
        internal Dictionary<TKey, TValue>[] m_DictArrList;
        internal int m_iCurrentdict;
        private static log4net.ILog m_objLogFile= log4net.LogManager.GetLogger("PrinoVexDictEnum"); 

        #region constructor

        public PrinoVexDictEnum(Dictionary<TKey, TValue>[] p_dictArray)
        {
            m_DictArrList = p_dictArray;
            m_iCurrentdict = 0;
        }
        #endregion

        #region IEnumerator Members

        public object Current
        {
            get { return m_CurrentElement; }
        }

        public bool MoveNext()
        {
            bool bResult = false;
            try
            {
                // The first dictionary's enumerator is made on the first MoveNext.
                if (m_IEnum == null && m_DictArrList.Length > 0)
                {
                    m_IEnum = m_DictArrList[m_iCurrentdict].GetEnumerator();
                }
               
                bResult = m_IEnum.MoveNext();
                
                // Empty dictionaries are stepped over until one yields an item; a null entry ends
                // the enumeration.
                while (!bResult && m_DictArrList.Length - m_iCurrentdict > 1 && m_DictArrList[m_iCurrentdict + 1] != null)
                {
                    m_IEnum = m_DictArrList[++m_iCurrentdict].GetEnumerator();
                    bResult = m_IEnum.MoveNext();
                }

                if (bResult)
                {
                    m_CurrentElement = m_IEnum.Current;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Debug(ex.Message);
                m_objLogFile.Debug(ex.StackTrace);
            }
            return bResult;
        }

        public void Reset()
        {
            try
            {
                // Null marks the end of the used dictionaries, so the loops stop at the first
                // null.
                for (int iCtr = 0; iCtr < m_DictArrList.Length; iCtr++)
                {
                    if (m_DictArrList[iCtr] == null)
                    {
                        break;
                    }
                    if (m_DictArrList[iCtr].Count <= 0)
                    {
                        continue;
                    }
                    else
                    {
                        m_IEnum = m_DictArrList[iCtr].GetEnumerator();
                        // reset from the last position
                        m_IEnum.Reset();
                    }
                }
                if (m_DictArrList.Length > 0)
                {
                    // After the loop the enumerator is reset to the first dictionary.
                    m_IEnum = m_DictArrList[0].GetEnumerator();
                    m_iCurrentdict = 0;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Debug(ex.Message);
                m_objLogFile.Debug(ex.StackTrace);
            }
        }

        /// <summary>
        /// removes all nodes in the dictionaries
        /// presents in dictionary array
        /// </summary>
        public void Clear()
        {
            try
            {
                for (int iCtr = 0; iCtr < m_DictArrList.Length; iCtr++)
                {
                    if (m_DictArrList[iCtr] == null)
                    {
                        break;
                    }
                    m_DictArrList[iCtr].Clear();
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Debug(e.Message);
                m_objLogFile.Debug(e.StackTrace);
            }
        }

        /// <summary>
        /// Removes the key from the first dictionary that holds it and stops there, so copies of
        /// the same key in later dictionaries remain.
        /// </summary>
        public bool Remove(TKey key)
        {
            bool bResult = false;
            try
            {
                for (int iCtr = 0; iCtr < m_DictArrList.Length; iCtr++)
                {
                    if (m_DictArrList[iCtr] == null)
                    {
                        break;
                    }
                    bResult = m_DictArrList[iCtr].Remove(key);
                    if (bResult) break;
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Debug(e.Message);
                m_objLogFile.Debug(e.StackTrace);
                return false;
            }
            return bResult;
        }
        #endregion
    }

    internal class ExceptionMessages
    {
    }//class ends
    
}//namespace ends
