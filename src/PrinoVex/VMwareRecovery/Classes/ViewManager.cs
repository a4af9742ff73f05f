/*
 * Keeps a registry of virtual-machine disk readers in a DataTable: one row per scanned VM, holding
 * the reader object, its GUID string, the VM folder path and a scan-complete flag. Scan creates a
 * reader through the factory, records its row, subscribes the shared static event handlers and
 * runs the scan. Those handlers pass drives, folders, files and progress to the presenter in
 * m_outStyleUIpresenter, which must be assigned from outside before a scan starts. GetReader,
 * GetFolder, GetFile, GetFolderItems and GetVMInfo find a row by reader ID with a filtered Select,
 * while StopProcess and Reset walk all rows. Every method catches its own exceptions, logs them
 * and returns a default such as null, false, 0 or -1.
 */
using System;

using System.Windows.Forms;

using VMwareRecovery.Presenter;

using System.Data;

using System.Collections;

using System.Collections.Generic;



namespace PrinoVex.VMwareRecovery.Classes
{
    /// <summary>
    /// All state is static, so the table and presenter are shared by the whole application, and
    /// every reader's events arrive at the same handlers.
    /// </summary>
    static class ViewManager
    {
        #region members

        /// <summary>
        /// Created first in the static constructor, so every catch block below can log through it.
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile;
        /// <summary>
        /// Column schema of the readers table: column name mapped to column type, applied in
        /// dictionary order by AddColumnsToDataTable.
        /// </summary>
        static Dictionary<string, Type> m_dictAllReaders;        
        
        /// <summary>
        /// One row per reader. Rows are matched by the ReaderID string, which Scan fills with the
        /// reader's GUID.
        /// </summary>
        static DataTable m_dtTblAllReaders;
        /// <summary>
        /// Used only by GetVMInfo to read a value from the VM configuration.
        /// </summary>
        static Helper m_objHelper;
        /// <summary>
        /// Left null by the static constructor. Until it is set, every event handler throws
        /// NullReferenceException, which is caught and logged, so nothing reaches the UI.
        /// </summary>
        internal static global::VMwareRecovery.Presenter.OutlookStyleUIPresenter m_outStyleUIpresenter;

        #endregion

        //**************************************************************
        //**************************************************************

        #region constructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ViewManager()
        {
            // The empty string argument is passed as given to the logger's constructor.
            m_objLogFile = new Logger.ExceptionLogger("");
            //Do the initializations here
            m_dictAllReaders = new Dictionary<string, Type>()
            {
                {"DiskReaderObject",typeof(TORTEZA.DiskReader.IDiskReader)},
                {"ReaderID",typeof(string)},
                {"VMFolderPath",typeof(string)},                
                {"ScanComplete",typeof(bool)}
            };
            m_dtTblAllReaders = null;
            m_objHelper = null;
            m_outStyleUIpresenter = null;
                       
            
            // The table is rebuilt here and its columns are added at once, so every lookup method
            // sees the full schema from first use.
            m_objHelper = new Helper();
            m_dtTblAllReaders = new DataTable();
            AddColumnsToDataTable();
        }
        #endregion
        #region internal methods

        #region All other methods

        //*************************************************************
        //****************** METHOD 1 *********************************
        //*************************************************************

        ///<summary>
        ///This method adds columns to DataTable - m_dtTblAllReaders		  
        /// this function is called at startup.
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void AddColumnsToDataTable()
        {
            try
            {
                // Guards against being called before the table exists, although the static
                // constructor creates it first.
                if (m_dtTblAllReaders == null)
                {
                    m_dtTblAllReaders = new DataTable();
                }
                // Adds the four schema columns. A second call would add duplicate column names,
                // and the DuplicateNameException would be caught and logged.
                foreach (KeyValuePair<string, Type> kvp in m_dictAllReaders)
                {
                    m_dtTblAllReaders.Columns.Add(kvp.Key, kvp.Value);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "AddColumnsToDataTable", ex);
            }
        }

        //*************************************************************
        //****************** METHOD 2 *********************************
        //*************************************************************

        ///<summary>
        ///This method adds a row to DataTable - m_dtTblAllReaders		  
        ///** arg 1 [M] - reader tab parameters
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void AddRowToReaderTab(ReadeTabParams p_readerTabParams)
        {
            DataRow RowToAdd = null;
            try
            {
                // NewRow gives a detached row with the table's schema. It only becomes part of the
                // table, and visible to Select, once Rows.Add runs.
                RowToAdd = m_dtTblAllReaders.NewRow();
                RowToAdd["DiskReaderObject"] = p_readerTabParams.m_diskReader;
                RowToAdd["ReaderID"] = p_readerTabParams.m_readerID;
                RowToAdd["VMFolderPath"] = p_readerTabParams.m_VMFolderPath;
                RowToAdd["ScanComplete"] = p_readerTabParams.m_bScanStatus;
                // Each value must match its column type (for example ScanComplete takes a bool),
                // otherwise an exception is logged and no row is added.
                m_dtTblAllReaders.Rows.Add(RowToAdd);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "AddRowToReaderTab", ex);
            }
        }

        //*************************************************************
        //****************** METHOD 3 *********************************
        //*************************************************************
        ///<summary>
        ///This method registers disk reader events
        ///** arg 1 [M] - diskReader
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void registerReaderEvents(TORTEZA.DiskReader.IDiskReader p_diskReader)
        {
            try
            {
                // The same four static handlers are attached to every reader. They tell readers
                // apart only by the reader ID carried inside each drive, folder or file ID.
                p_diskReader.eDriveFound += new TORTEZA.DiskReader.DriveFound(p_diskReader_eDriveFound);
                p_diskReader.eFolderFound += new TORTEZA.DiskReader.FolderFound(p_diskReader_eFolderFound);
                p_diskReader.eFileFound += new TORTEZA.DiskReader.FileFound(p_diskReader_eFileFound);
                p_diskReader.eGetPercentage += new TORTEZA.DiskReader.UpdatePercentage(p_diskReader_eGetPercentage);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "registerReaderEvents", ex);
            }
        }
        /// <summary>
        /// Passes the reader's progress value straight to the presenter, whatever reader raised it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void p_diskReader_eGetPercentage(short p_iPercentatge)
        {
            try
            {
                m_outStyleUIpresenter.updatePercentage(p_iPercentatge);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "p_diskReader_eGetPercentage", ex);
            }
        }
        /// <summary>
        /// Passes each file a reader reports to the presenter with no filtering.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void p_diskReader_eFileFound(TORTEZA.SysDiskItems.SysFile p_objFile)
        {
            try
            {
                m_outStyleUIpresenter.AddFileInfo(p_objFile);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "p_diskReader_eFileFound", ex);
            }
        }
        /// <summary>
        /// Folders reported after their reader's row is marked ScanComplete are ignored. Only
        /// folders found while the scan is still in progress become tree nodes. A reader with no
        /// row also counts as not complete, so its folders are added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void p_diskReader_eFolderFound(TORTEZA.SysDiskItems.Folder p_objFolder)
        {
            try
            {
                if (IsScanningComplete(p_objFolder.m_objFolderID.m_ReaderID)==false)
                {
                    m_outStyleUIpresenter.AddFolderNode(p_objFolder);
                } 
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "p_diskReader_eFolderFound", ex);
            }
        }
        /// <summary>
        /// When a reader reports a drive, its registry row supplies the reader ID and VM folder
        /// path for the machine node. Drives from readers with no row are dropped silently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void p_diskReader_eDriveFound(TORTEZA.SysDiskItems.Drive p_objDrive)
        {
            try
            {
                string readerId = p_objDrive.m_objDriveID.m_ReaderID;
                DataRow[] arrRows = getRowFrmReaderTab(readerId);
                if (arrRows != null && arrRows.Length > 0)
                {
                    // The ID is read back from the row, so the node uses the stored GUID string
                    // rather than the raw value from the drive ID.
                    readerId = (string)arrRows[0]["ReaderID"];
                    string VMFolderPath = (string)arrRows[0]["VMFolderPath"];
                    m_outStyleUIpresenter.AddMachineNodes(readerId, VMFolderPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "p_diskReader_eDriveFound", ex);
            }
        }

        //*************************************************************
        //****************** METHOD 3 *********************************
        //*************************************************************
        ///<summary>
        ///This method gets the rows from the readers table whose readerID matches the given one.
        ///** arg 1 [M] - readerID
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static DataRow[] getRowFrmReaderTab(string p_readerID)
        {
            DataRow[] p_RowArray = null;
            try
            {
                // Builds a DataTable filter expression. Null is treated as empty, and each single
                // quote is doubled so the ID stays inside the literal; for example, ab'c becomes
                // ReaderID= 'ab''c'.
                string select = "ReaderID= '" + (p_readerID ?? string.Empty).Replace("'", "''") + "'";
                // Select returns current rows only, so rows that Scan has marked deleted are no
                // longer found by any lookup.
                p_RowArray = m_dtTblAllReaders.Select(select);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "getRowFrmReaderTab", ex);
            }
            // Null only when Select threw. An ID with no match gives an empty array, which is why
            // callers check both null and Length.
            return p_RowArray;
        }

        //*************************************************************
        //****************** METHOD 4 *********************************
        //*************************************************************
        ///<summary>
        ///This method creates a reader for the selected VM, scans it and records the scan status.
        ///** arg 1 [M] - p_SelFolderPath - path of VM
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool Scan(string p_SelFolderPath)
        {
            bool bScan = false;
            TORTEZA.DiskReader.IDiskReader objDiskReader=null;
            ReadeTabParams objRedrParam = null;
            string sReaderID = string.Empty;
            try
            {
                // A null reader skips the whole scan block, leaving bScan false and sReaderID
                // empty.
                objDiskReader = getInstance(p_SelFolderPath);

                if (objDiskReader != null)
                {
                    // The row is added with ScanComplete false before the scan starts, so the
                    // event handlers can find it, and IsScanningComplete reports false, while the
                    // scan is running.
                    objRedrParam = new ReadeTabParams(objDiskReader, objDiskReader.GetReaderGuid().ToString(), p_SelFolderPath, false);
                    AddRowToReaderTab(objRedrParam);
                    // Events are subscribed before ScanDisk, so drives, folders, files and
                    // progress raised during the scan reach the presenter.
                    registerReaderEvents(objDiskReader);
                    sReaderID = objDiskReader.GetReaderGuid().ToString();

                    // Only the disk path and recovery mode are set here; other ScanParams fields
                    // keep their defaults.
                    TORTEZA.VMwareCommon.ScanParams objScanParams = new TORTEZA.VMwareCommon.ScanParams();
                    objScanParams.m_DiskIndexOrPath = p_SelFolderPath;
                    try
                    {
                        // The setting is compared in lower case, so Normal or DELETED also match.
                        // Any other value, or a failure reading the setting, leaves m_RecoveryMode
                        // at its default.
                        string sRecoveryMode = PrinoVex.UIFramework.Settings.GetSettingValue("RecoveryMode").ToLower();
                        // Only the two values normal and deleted are mapped; there is no default
                        // case.
                        switch (sRecoveryMode)
                        {
                            case "normal":
                                objScanParams.m_RecoveryMode = TORTEZA.VMwareCommon.RecoveryMode.Normal;
                                break;
                            case "deleted":
                                objScanParams.m_RecoveryMode = TORTEZA.VMwareCommon.RecoveryMode.Deleted;
                                break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Its result decides below whether the reader's row is kept and marked
                    // complete, or removed.
                    bScan = objDiskReader.ScanDisk(objScanParams);
                }

                // When no reader was created, the empty ID matches only a row whose ReaderID is
                // empty.
                DataRow[] arrRows = getRowFrmReaderTab(sReaderID);
                if (bScan)
                {
                    if (arrRows != null && arrRows.Length > 0)
                    {
                        // Marking the row complete makes the folder handler ignore any later
                        // folder events from this reader.
                        arrRows[0]["ScanComplete"] = bScan;
                    }
                }
                else if (arrRows != null && arrRows.Length > 0)
                {
                    // Delete marks the row deleted rather than removing it, and from then on
                    // Select no longer returns it for this reader ID.
                    arrRows[0].Delete();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "Scan", ex);
            }
            return bScan;
        }

        //*************************************************************
        //****************** METHOD 5 *********************************
        //*************************************************************
        ///<summary>
        ///This method gets the reader instance for the selected VM.
        ///** arg 1 [M] - p_SelFolderPath - path of VM
        ///*** call this function when u click on Scan button.
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TORTEZA.DiskReader.IDiskReader getInstance(string p_SelFolderPath)
        {
           TORTEZA.DiskReader.IDiskReader objDiskReader = null;          
            try
            {
                // A fresh factory is created on each call, and each call returns a new reader for
                // the given path.
                TORTEZA.VMReader.VMReaderFactory objVMReaderFactory = new TORTEZA.VMReader.VMReaderFactory();

                TORTEZA.VMwareCommon.InstanceParams objParams = new TORTEZA.VMwareCommon.InstanceParams();
                objParams.m_DiskLocationOrInfo = p_SelFolderPath;
                objParams.m_Key = "YOUR-READER-KEY";
                // Returns null when the factory throws, because the exception is logged and
                // objDiskReader keeps its initial null.
                objDiskReader = objVMReaderFactory.CreateInstance(objParams);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "getInstance", ex);
            }
            return objDiskReader;
        }

        //*************************************************************
        //****************** METHOD 6 *********************************
        //*************************************************************
        ///<summary>
        ///This method gets the number of items of a folder i.e. drives,folders and files.
        ///** arg 1 [M] - p_folderId-folderID
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetFolderItems(TORTEZA.SysDiskItems.FolderID p_folderId)
        {
            uint iTotalItems = 0;
            try
            {
                // An unknown reader ID gives a null reader. The call below then throws
                // NullReferenceException, which is logged, and 0 is returned.
                TORTEZA.DiskReader.IDiskReader objDiskReader = GetReader(p_folderId.m_ReaderID);
                iTotalItems = objDiskReader.GetFolderItems(p_folderId);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "GetFolderItems", ex);
            }
            return iTotalItems;
        }

        //*************************************************************
        //****************** METHOD 7 *********************************
        //*************************************************************
        ///<summary>
        ///This method checks whethar scanning of file is completed or not
        ///It return bool value.
        ///** arg 1 [M] - p_readerID-readerID
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsScanningComplete(string p_readerID)
        {
            bool m_bScanComplete = false;
            try
            {
                // A reader with no row, or a lookup that fails, is reported as not complete.
                DataRow[] arrRows = getRowFrmReaderTab(p_readerID);
                if (arrRows != null)
                {
                    if (arrRows.Length > 0)
                    {
                        // The unboxing cast requires a bool in the column, which AddRowToReaderTab
                        // and Scan always store.
                        m_bScanComplete = (bool)arrRows[0]["ScanComplete"];
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "IsScanningComplete", ex);
            }
            return m_bScanComplete;
        }

        //*************************************************************
        //****************** METHOD 8 *********************************
        //*************************************************************
        ///<summary>
        ///This method stops the process of scanning.
        /// this function is called on click of Stop button.
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StopProcess()
        {
            TORTEZA.DiskReader.IDiskReader IDiskReader = null;
            bool m_StopSuccessfull = false;
            try
            {
                // Every row is visited and each reader is asked to stop, even when an earlier one
                // fails to stop.
                foreach (DataRow drRow in m_dtTblAllReaders.Rows)
                {
                    IDiskReader = (TORTEZA.DiskReader.IDiskReader)drRow["DiskReaderObject"];
                    // Each call overwrites the flag, so the method returns the result of the last
                    // row's reader, or false when the table is empty.
                    m_StopSuccessfull = IDiskReader.StopProcess();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "StopProcess", ex);
            }
            return m_StopSuccessfull;
        }

        //*************************************************************
        //****************** METHOD 9 *********************************
        //*************************************************************
        ///<summary>
        ///This method resets the scanning i.e. retry of Scanning.
        /// this function is called on click of Reset button.
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Reset()
        {
            try
            {
                TORTEZA.DiskReader.IDiskReader IDiskReader = null;
                // Resets every registered reader in table order. An exception from one reader is
                // logged and ends the loop, so later rows are not reset.
                foreach (DataRow drRow in m_dtTblAllReaders.Rows)
                {
                    IDiskReader = (TORTEZA.DiskReader.IDiskReader)drRow["DiskReaderObject"];
                    IDiskReader.Reset();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "Reset", ex);
            }
        }

        //*************************************************************
        //****************** METHOD 10 *********************************
        //*************************************************************       
        ///<summary>
        ///This method returns an array of VirtualDiskReader IDs containing the folders corresponding to p_arrFolderIds.
        /// 
        ///** arg 1 [M] p_arrFolderIds - Array list containing folder ID for which readerID's are required.
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Collections.ArrayList GetReaderIds(System.Collections.ArrayList p_arrFolderIds)
        {
            System.Collections.ArrayList p_readerIds = null;
            try
            {
                p_readerIds = new System.Collections.ArrayList();

                // A null or empty list returns an empty ArrayList, not null.
                if (p_arrFolderIds != null && p_arrFolderIds.Count > 0)
                {
                    foreach (TORTEZA.SysDiskItems.FolderID objFolId in p_arrFolderIds)
                    {
                        // ArrayList.Contains compares strings by value, so each reader ID appears
                        // once, in the order first seen. For example, folders from readers A, B, A
                        // give [A, B].
                        if (!p_readerIds.Contains(objFolId.m_ReaderID))
                        {
                            p_readerIds.Add(objFolId.m_ReaderID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "GetReaderIds", ex);
            }
            return p_readerIds;
        }

        //*************************************************************
        //****************** METHOD 11 *********************************
        //*************************************************************
        ///<summary>
        ///This method returns the folder given by p_objFolderID.
        /// 
        ///** arg 1 [M] p_objFolderID - folder ID
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TORTEZA.SysDiskItems.Folder GetFolder(TORTEZA.SysDiskItems.FolderID p_objFolderID)
        {
            TORTEZA.SysDiskItems.Folder objFolder = null;

            try
            {
                // Same path as GetFolderItems: the reader is looked up by the ID's reader part. If
                // no reader is found, the NullReferenceException is logged and null is returned.
                TORTEZA.DiskReader.IDiskReader objDiskReader = GetReader(p_objFolderID.m_ReaderID);
                objFolder = objDiskReader.GetFolder(p_objFolderID);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "GetFolder", ex);
            }
            return objFolder;
        }

        //*************************************************************
        //****************** METHOD 12 *********************************
        //*************************************************************
        ///<summary>
        ///This method returns the file given by p_objSysFileID.
        /// 
        ///** arg 1 [M] p_objSysFileID - file ID
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TORTEZA.SysDiskItems.SysFile GetFile(TORTEZA.SysDiskItems.SysFileID p_objSysFileID)
        {
            TORTEZA.SysDiskItems.SysFile objFile = null;

            try
            {
                // Files are resolved through the reader named in the file ID; null is returned
                // when the lookup or the read fails.
                TORTEZA.DiskReader.IDiskReader objDiskReader = GetReader(p_objSysFileID.m_ReaderID);
                objFile = objDiskReader.GetFile(p_objSysFileID);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "GetFile", ex);
            }
            return objFile;
        }

        //*************************************************************
        //****************** METHOD 13 *********************************
        //*************************************************************
        ///<summary>
        ///This method returns an instance of VirtualDiskReader given  reader ID.
        /// 
        ///** arg 1 [M] p_readerId - reader ID
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TORTEZA.DiskReader.IDiskReader GetReader(string p_readerId)
        {
            DataRow[] arrDataRow = null;
            TORTEZA.DiskReader.IDiskReader objIDiskReader = null;

            try
            {
                // The first matching row wins if several rows share one reader ID.
                arrDataRow = getRowFrmReaderTab(p_readerId);

                if (arrDataRow != null && arrDataRow.Length > 0)
                {
                    // The column holds the reader object stored by AddRowToReaderTab, so the cast
                    // gives back the original instance.
                    objIDiskReader = (TORTEZA.DiskReader.IDiskReader)arrDataRow[0]["DiskReaderObject"];
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "GetReader", ex);
            }
            return objIDiskReader;
        }


        //*************************************************************
        //****************** METHOD 14 *********************************
        //*************************************************************       
        ///<summary>
        ///This method returns VM name and VM machine number
        /// 
        ///** arg 1 [M] p_ReaderID - reader ID
        ///</summary>
        #region GetVMInfo(string p_ReaderID, string p_MachineName)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetVMInfo(string p_ReaderID, out string p_MachineName)
        {
            p_MachineName = string.Empty;
            int iMachineNo = -1;
            try
            {
                DataRow[] arrRows = getRowFrmReaderTab(p_ReaderID);
                // If the lookup returned null, this line throws NullReferenceException, which is
                // caught, and -1 is returned.
                if (arrRows.Length > 0)
                {
                    // The machine number is the row's 1-based position in the table; for example,
                    // the second row added gives IndexOf 1, then 2 after the increment.
                    iMachineNo  = m_dtTblAllReaders.Rows.IndexOf(arrRows[0]);
                    iMachineNo++;

                    string VMFolderPath = (string)arrRows[0]["VMFolderPath"];
                    // The machine name comes from the helper reading the guestOS key for the row's
                    // VM folder path.
                    p_MachineName = m_objHelper.getValueFrmVMX(VMFolderPath, "guestOS");
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ViewManager", "GetVMInfo", ex);
            }
            // -1 means no row matched or the lookup threw. In that case p_MachineName stays empty.
            return iMachineNo;
        }
        #endregion
        #endregion
        #endregion
    }
}
