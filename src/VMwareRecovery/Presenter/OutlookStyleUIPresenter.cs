/*
 * Runs the recovery window's long jobs: finding VMware disk folders, scanning them, listing and
 * searching their contents, and extracting files to the local disk. Each job runs on a
 * BackgroundWorker or thread while a modal progress view blocks the UI thread. Worker threads
 * reach the UI through m_outStyleUI.Invoke with the private delegate types. SearchVMs waits on
 * m_QueueCreatedEvent until m_VMFolderPathQueue is filled, then DequeueScan scans one folder at a
 * time and each completion starts the next. While m_bExtractionInProgress is set, AddFileInfo
 * extracts incoming files instead of listing them; per-VM counts in m_dictCounts feed the
 * extraction report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;

#region namespaces

using PrinoVex;
using PrinoVex.VMwareRecovery;
using PrinoVex.VMwareRecovery.Classes;
using PrinoVex.VMwareRecovery.View;
using TORTEZA.VMwareCommon;

using Logger;
using System.IO;

#endregion

namespace VMwareRecovery.Presenter
{
    class OutlookStyleUIPresenter
    {
        #region "Property Members"

        /// <summary>
        /// One logger shared by every presenter instance; every catch block in this class writes to
        /// it, naming the class and the method.
        /// </summary>
        internal static ExceptionLogger m_objLogFile = new ExceptionLogger("");

        /// <summary>
        /// Recreated by DequeueScan for every queued folder, so it always refers to the scan
        /// currently running; updatePercentage and the stop handler act on whichever worker it
        /// holds at that moment.
        /// </summary>
        BackgroundWorker m_BGWrkScanThread;
        BackgroundWorker m_BGWrkGetFldItemsThread;
        BackgroundWorker m_BGWrkSrchItemsThread;
        BackgroundWorker m_BGWrkExtractItemsThread;

        ScanProgressView    m_objScanProgView;
        ExtractProgressView m_objExtractProgView;
        SearchProgressView  m_objSearchProgView;
        SearchVMProgView    m_objVMProgView;

        OutlookStyleUI      m_outStyleUI;
        ExtractionReport    m_extractReport;
        ScanReport          m_scanReport;
        ExtractItemParams   m_extractItemParams;

        /// <summary>
        /// Folders waiting to be scanned, dequeued one at a time. The reference is replaced
        /// outright by objVMList_eScanClicked and createQueue, so any code that holds the old queue
        /// does not see later items.
        /// </summary>
        Queue m_VMFolderPathQueue;
        /// <summary>
        /// Rows of found virtual machines with the columns " " (a bool check box), "VM Name",
        /// "Guest OS" and "VM Folder"; the same table object is kept across searches and cleared by
        /// initVMListTab.
        /// </summary>
        DataTable m_dtTbleVMList;
        /// <summary>
        /// True from the start of an extraction until it stops or completes; AddFileInfo reads it
        /// to decide whether an incoming file is extracted to disk or added to the grid.
        /// </summary>
        bool m_bExtractionInProgress;
        /// <summary>
        /// Set by the search worker and cleared on stop or completion; while true, AddFileInfo
        /// counts each incoming file as a search hit.
        /// </summary>
        bool m_bSearchInProgress;

        /// <summary>
        /// Created fresh in each SearchVMs call. It is set by the OK handler for a single folder,
        /// by SearchVMFolders at the end of a drive search, or by the search stop handler, and
        /// SearchVMs blocks on it before building the scan list.
        /// </summary>
        ManualResetEvent m_QueueCreatedEvent;

        /// <summary>
        /// Success and failure counts keyed by VM number, cleared at the start of each extraction
        /// run.
        /// </summary>
        Dictionary<int, ExtractCount> m_dictCounts;
        /// <summary>
        /// Full path of the CDTPL folder under the roaming application data folder, filled by
        /// createCDTPLFolder; CreateExtractDir puts folders whose paths are too long here instead.
        /// </summary>
        String m_tortezaPlFld;
        int m_iSearchItemCnt;

        Thread m_vmSearchThread;
        FindParams m_objFindParams;

        /// <summary>
        /// Distinct VM folders found so far in the current drive search; its count is shown in the
        /// search progress view, and createQueue turns it into the scan queue when the search is
        /// stopped.
        /// </summary>
        ArrayList m_arrTmpVMFolderPaths;
        
        #endregion

        /// <summary>
        /// Delegate signatures used with Control.Invoke so that calls raised on worker threads run
        /// the matching view method on the UI thread.
        /// </summary>
        delegate void ADDMACHINENODES(string readerId, string p_VMFolderPath);
        delegate void ADDFOLDERNODE(TORTEZA.SysDiskItems.Folder p_objFolder);
        delegate void ADDFILEINFO(TORTEZA.SysDiskItems.SysFile p_objFile);
        delegate void UPDATEPERCENTAGE(short iPercentage);
        delegate void SETEXTRACTVIEWPARAMS(ExtractViewParams p_objViewParams);
        delegate void SETSEARCHVIEWPARAMS(SearchViewParams p_objViewParams);
        delegate void SETSEARCHVMVIEWPARAMS(SearchVMViewParams p_objViewParams);
        delegate void SEARCHCOMPLETE(int p_iVMCount,bool p_bSrchAborted);



        #region "Constructor"
 
        /// <summary>
        /// Leaves m_outStyleUI unset and creates the extraction report at once; only the other
        /// constructor assigns the window. Both register this instance as
        /// ViewManager.m_outStyleUIpresenter.
        /// </summary>
        internal OutlookStyleUIPresenter()
        {
            m_VMFolderPathQueue = new Queue();
            m_dictCounts = new Dictionary<int, ExtractCount>();
            m_tortezaPlFld = string.Empty;
            m_arrTmpVMFolderPaths = new ArrayList();
            ViewManager.m_outStyleUIpresenter = this;
            m_extractReport = new ExtractionReport();
        }

        /// <summary>
        /// Binds the presenter to the main window; the extraction report is created later, when an
        /// extraction starts.
        /// </summary>
        internal OutlookStyleUIPresenter(OutlookStyleUI p_outStyleUI)
        {
            m_VMFolderPathQueue = new Queue();
            m_dictCounts = new Dictionary<int, ExtractCount>();
            m_tortezaPlFld = string.Empty;
            m_arrTmpVMFolderPaths = new ArrayList();
            ViewManager.m_outStyleUIpresenter = this;
            m_outStyleUI = p_outStyleUI;
        }

        #endregion "Constructor"

        #region "Internal Functions"

        /// <summary>
        /// To add the machine node
        /// </summary>
        internal void AddMachineNodes(string p_ReaderId, string p_VMFolderPath)
        {
            // The node is added only when the call comes from a non-UI thread; a call made on the
            // UI thread passes the InvokeRequired test as false and adds nothing.
            try
            {
                if (m_outStyleUI.InvokeRequired)
                {
                    m_outStyleUI.Invoke(new ADDMACHINENODES(m_outStyleUI.AddMachineNodes), new object[] { p_ReaderId, p_VMFolderPath });
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "AddMachineNodes", ex);
            }
        }      

        /// <summary>
        /// Shows the find dialog and, when OK is pressed, waits until the scan queue is built, lets
        /// the user pick machines when drives were searched, then scans the queue behind a modal
        /// progress view.
        /// </summary>
        internal void SearchVMs()
        {
            try
            {
                m_VMFolderPathQueue.Clear();
                FindUserControl usrCntrl = new FindUserControl();
                // Must exist before the dialog is shown, because the OK handler may set it while
                // the dialog is still open.
                m_QueueCreatedEvent = new ManualResetEvent(false);
                usrCntrl.OkBtnClickEvt += new FindUserControl.OnOkBtnClick(findUsrCntrl_OkBtnClickEvt);
                if (System.Windows.Forms.DialogResult.OK == usrCntrl.ShowDialog())
                {
                    if (m_objFindParams.m_bSearchVM)
                    {
                        // A search that ended while the find dialog was open has already closed
                        // its view, so it is shown only while the search runs.
                        if (!m_objVMProgView.IsDisposed)
                        {
                            m_objVMProgView.ShowDialog();
                        }
                    }
                    // Blocks the UI thread until the queue is ready. For a single folder the event
                    // is already set; for a drive search it is set when the search thread ends or
                    // the stop button is pressed.
                    m_QueueCreatedEvent.WaitOne();
                    // Cleared only after the wait, because the stop handler builds the queue from
                    // this list before the event is released.
                    m_arrTmpVMFolderPaths.Clear();
                    VMList objVMList = null;
                    if (m_objFindParams.m_bSearchVM)
                    {
                        if (m_dtTbleVMList == null || m_dtTbleVMList.Rows.Count == 0)
                        {
                            GalneVan.Tools.SysUtil.ShowAlert(string.Empty, "PrinoVex VMware Recovery", "Virtual Machine not found.", GalneVan.Tools.Choice.OK, GalneVan.Tools.IconType.INFORMATION);
                            return;
                        }
                        // The list dialog raises eScanClicked with the folders the user chose,
                        // which replaces m_VMFolderPathQueue before the scan starts.
                        objVMList = new VMList(m_dtTbleVMList);
                        objVMList.eScanClicked += new PrinoVex.VMwareRecovery.VMList.ScanClickedEventHandler(objVMList_eScanClicked);
                        objVMList.ShowDialog();
                        if (objVMList.CancelClicked)
                        {
                            m_VMFolderPathQueue.Clear();
                            return;
                        }
                    }
                    else
                    {
                        // Only the first queued path is checked for a file with the VMDK
                        // extension; if none is found the user is told and no scan starts.
                        object[] objArry = m_VMFolderPathQueue.ToArray();
                        if (objArry.Length > 0)
                        {
                            string sVMFolderPath = objArry[0].ToString();
                            Helper helper = new Helper();
                            if (!helper.Exists(sVMFolderPath, MessageClass.VMDK_EXT))
                            {
                                GalneVan.Tools.SysUtil.ShowAlert(string.Empty, "PrinoVex VMware Recovery", "Virtual Machine not found.", GalneVan.Tools.Choice.OK, GalneVan.Tools.IconType.INFORMATION);
                                return;
                            }
                        }
                    }
                    // Created before DequeueScan, which writes the current folder path into it,
                    // and shown modally after the first worker has started.
                    m_objScanProgView = new ScanProgressView();
                    m_objScanProgView.eStopScanBtnClicked += new ScanProgressView.StopScanBtnClicked(m_objScanProgressView_eStopScanBtnClicked);
                    // Rows from an earlier scan are removed so the report lists only this run's
                    // folders.
                    if (m_scanReport != null)
                    {
                        m_scanReport.ClearRows();
                    }
                    if (m_VMFolderPathQueue.Count > 0)
                    {
                        DequeueScan();
                    }
                    m_objScanProgView.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "SearchVMs", ex);
            }
        }

        /// <summary>
        /// Emptying the queue first stops the completion handler from starting another folder once
        /// the current worker ends.
        /// </summary>
        void m_objScanProgressView_eStopScanBtnClicked(string p_VMFolderPath)
        {
            try
            {
                m_VMFolderPathQueue.Clear();
                // CancelAsync only sets CancellationPending; ViewManager.StopProcess is what is
                // asked to stop the scan itself, and the worker tags its report row as aborted
                // once Scan returns.
                m_BGWrkScanThread.CancelAsync();
                ViewManager.StopProcess();
                m_objScanProgView.ScanComplete();
                m_outStyleUI.ScanningCompleted();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_objScanProgressView_eStopScanBtnClicked", ex);
            }
        }

        /// <summary>
        /// Takes one folder off the queue and starts a new worker for it;
        /// m_BGWrkScanThread_RunWorkerCompleted calls back here while folders remain, so folders
        /// are scanned strictly one after another.
        /// </summary>
        private void DequeueScan()
        {
            try
            {
                if (m_VMFolderPathQueue != null && m_VMFolderPathQueue.Count > 0)
                {
                    string sVMFolderPath = (string)m_VMFolderPathQueue.Dequeue();
                    m_objScanProgView.VMFolderPath = sVMFolderPath;
                    // The report survives between scans unless its form was closed and disposed,
                    // in which case a new one is made.
                    if (m_scanReport == null || m_scanReport.IsDisposed)
                    {
                        m_scanReport = new ScanReport();
                    }
                    m_BGWrkScanThread = new BackgroundWorker();
                    m_BGWrkScanThread.WorkerSupportsCancellation = true;
                    m_BGWrkScanThread.WorkerReportsProgress = true;
                    m_BGWrkScanThread.DoWork += new DoWorkEventHandler(m_BGWrkScanThread_DoWork);
                    m_BGWrkScanThread.ProgressChanged += new ProgressChangedEventHandler(m_BGWrkScanThread_ProgressChanged);
                    m_BGWrkScanThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_BGWrkScanThread_RunWorkerCompleted);
                    // The worker is created on the UI thread, so its ProgressChanged and
                    // RunWorkerCompleted events are raised back on the UI thread.
                    m_BGWrkScanThread.RunWorkerAsync(sVMFolderPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "DequeueScan", ex);
            }
        }

        /// <summary>
        /// Stores the dialog's choices for SearchVMs. A drive search starts on its own thread; a
        /// single folder is queued at once and the wait in SearchVMs is released immediately.
        /// </summary>
        void findUsrCntrl_OkBtnClickEvt(FindParams p_obj)
        {
            try
            {
                m_objFindParams = p_obj;
                if (p_obj.m_bSearchVM)
                {
                    FileFinder objFileFinder = new FileFinder();
                    objFileFinder.FileFound += new FileFinder.OnFileFound(objFileFinder_FileFound);
                    m_vmSearchThread = new Thread(new ParameterizedThreadStart(SearchVMFolders));
                    SearchVMParams p_objSearchVMParams = new SearchVMParams(p_obj, objFileFinder);
                    // The progress view must exist before the thread starts, because file-found
                    // events update it through m_objVMProgView.
                    initSearchVMProgView();
                    m_vmSearchThread.Start(p_objSearchVMParams);
                }
                else
                {
                    m_VMFolderPathQueue.Enqueue(p_obj.m_VMFolderPath);
                    m_QueueCreatedEvent.Set();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "findUsrCntrl_OkBtnClickEvt", ex);
            }
        }

        private void initSearchVMProgView()
        {
            try
            {
                m_objVMProgView = new SearchVMProgView();
                m_objVMProgView.eSearchStopBtnClicked += new SearchVMProgView.SearchStopBtnClicked(m_objVMProgView_eSearchStopBtnClicked);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "initSearchVMProgView", ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread. The paths found so far become the scan queue, the view is closed
        /// as aborted, the search thread is aborted, and the event is set so SearchVMs continues
        /// with the partial result.
        /// </summary>
        void m_objVMProgView_eSearchStopBtnClicked()
        {
            try
            {
                // createQueue replaces the queue only when at least one folder was found;
                // otherwise the queue emptied at the start of SearchVMs stays as it is.
                createQueue();
                closeVMSearchProgView(m_arrTmpVMFolderPaths.Count, true);
                if (m_vmSearchThread != null)
                {
                    m_vmSearchThread.Abort();
                }
                m_QueueCreatedEvent.Set();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_objVMProgView_eSearchStopBtnClicked", ex);
            }
        }

        /// <summary>
        /// Called for each matching file found by FileFinder during the search. A folder gets at
        /// most one table row and one entry in m_arrTmpVMFolderPaths, however many disk files it
        /// holds.
        /// </summary>
        void objFileFinder_FileFound(object sender, FileFoundEventArgs e)
        {
            try
            {
                string sCurVMFolderPath = Path.GetDirectoryName(e.FilePath);
                DataRow dr = m_dtTbleVMList.NewRow();
                string sVMFolderPath = System.IO.Path.GetDirectoryName(e.FilePath);
                // Single quotes are doubled for DataTable.Select syntax, so a folder such as C:\My
                // VM's becomes the filter [VM Folder]= 'C:\My VM''s'.
                string strFilter = "[VM Folder]= '" + sVMFolderPath.Replace("'", "''") + "'";
                DataRow[] preResults = m_dtTbleVMList.Select(strFilter);
                if (preResults.Length == 0)
                {
                    Helper helper = new Helper();
                    // New rows start ticked in the check-box column; the name and guest OS are
                    // read from the VM's .vmx file through the displayName and guestOS keys.
                    dr[" "] = true;
                    dr["VM Name"] = helper.getValueFrmVMX(sVMFolderPath, "displayName");
                    dr["Guest OS"] = helper.getValueFrmVMX(sVMFolderPath, "guestOS");
                    dr["VM Folder"] = sVMFolderPath;
                    m_dtTbleVMList.Rows.Add(dr);
                }
                if(!m_arrTmpVMFolderPaths.Contains(sCurVMFolderPath))
                {
                    m_arrTmpVMFolderPaths.Add(sCurVMFolderPath);
                    // The running count of distinct folders, as a string, is shown next to the
                    // latest folder in the progress view.
                    SearchVMViewParams srchVMViewParams = new SearchVMViewParams(sCurVMFolderPath,m_arrTmpVMFolderPaths.Count.ToString());
                    SetSearchVMViewParams(srchVMViewParams);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "objFileFinder_FileFound", ex);
            }
        }

        /// <summary>
        /// Updates the view only when called off the UI thread, which is where FileFinder events
        /// arrive during a search.
        /// </summary>
        private void SetSearchVMViewParams(SearchVMViewParams srchVMViewParams)
        {
            try
            {
                if (m_outStyleUI.InvokeRequired)
                {
                    m_outStyleUI.Invoke(new SETSEARCHVMVIEWPARAMS(m_objVMProgView.SetViewParams), new object[] { srchVMViewParams });
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "SetSearchVMViewParams", ex);
            }
        }

        /// <summary>
        /// To get the current PC drive letters
        /// </summary>
        internal ArrayList getFixedDrives()
        {
            // Returns drive roots such as "C:\\" for fixed drives whose mount point Helper reports
            // as non-empty; if enumeration throws, the roots gathered so far are returned.
            ArrayList arr = new ArrayList();
            try
            {
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                String strdrv = "";
                Helper helper = new Helper();
                foreach (DriveInfo d in allDrives)
                {
                    strdrv = string.Empty;
                    if (d.DriveType == DriveType.Fixed && !string.IsNullOrEmpty(helper.GetMountPoint(d.Name)))
                    {
                        strdrv = d.Name;
                        arr.Add(strdrv);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "getFixedDrives", ex);
            }
            return arr;
        }

        /// <summary>
        /// Body of m_vmSearchThread. When the stop button aborts the thread, the abort is caught
        /// and logged here, the closing steps after Search are skipped, and the stop handler
        /// releases the event instead.
        /// </summary>
        private void SearchVMFolders(object threadData)
        {
            SearchVMParams p_objSearchVMParams = (SearchVMParams)threadData;
            try
            {
                FindParams objFindParams = p_objSearchVMParams.m_objFindParams;
                FileFinder objFileFinder = p_objSearchVMParams.m_objFileFinder;
                ArrayList drvLst = new ArrayList();
                // Searches every fixed drive or only the one drive chosen in the dialog.
                if (objFindParams.m_blAllDrive)
                {
                    drvLst = getFixedDrives();
                }
                else
                {
                    drvLst.Add(objFindParams.m_strDrive);
                }
                // The table is cleared before FileFinder starts, so rows added by
                // objFileFinder_FileFound belong only to this search.
                initVMListTab();
                objFileFinder.Search(MessageClass.VMDK_EXT, drvLst);
                // Reports the number of table rows, that is, distinct VM folders, as the found
                // count.
                closeVMSearchProgView(m_dtTbleVMList.Rows.Count, false);
                m_QueueCreatedEvent.Set();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "SearchVMFolders", ex);
            }
        }

        /// <summary>
        /// Keeps the same DataTable between searches and adds only missing columns, because adding
        /// a column whose name already exists makes DataTable throw; Clear removes rows but keeps
        /// the schema.
        /// </summary>
        private void initVMListTab()
        {
            try
            {
                if (m_dtTbleVMList == null)
                {
                    m_dtTbleVMList = new DataTable();
                }
                else
                {
                    m_dtTbleVMList.Clear();
                }
                if (!m_dtTbleVMList.Columns.Contains(" "))
                {
                    m_dtTbleVMList.Columns.Add(" ", typeof(bool));
                }
                if (!m_dtTbleVMList.Columns.Contains("VM Name"))
                {
                    m_dtTbleVMList.Columns.Add("VM Name", typeof(string));
                }
                if (!m_dtTbleVMList.Columns.Contains("Guest OS"))
                {
                    m_dtTbleVMList.Columns.Add("Guest OS", typeof(string));
                }
                if (!m_dtTbleVMList.Columns.Contains("VM Folder"))
                {
                    m_dtTbleVMList.Columns.Add("VM Folder", typeof(string));
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "initVMListTab", ex);
            }
        }

        /// <summary>
        /// Called from the search thread on normal completion and from the UI thread by the stop
        /// handler, so it marshals only when required and otherwise calls the view directly.
        /// </summary>
        private void closeVMSearchProgView(int p_iVMCount,bool p_bsrchAborted)
        {
            try
            {
                if (m_outStyleUI.InvokeRequired)
                {
                    m_outStyleUI.Invoke(new SEARCHCOMPLETE(m_objVMProgView.SearchComplete), new object[] { p_iVMCount,p_bsrchAborted});
                }
                else
                {
                    m_objVMProgView.SearchComplete(p_iVMCount, p_bsrchAborted);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "closeVMSearchProgView", ex);
            }
        }

        /// <summary>
        /// Takes the queue the list dialog built from the ticked rows and uses it as the scan
        /// queue.
        /// </summary>
        void objVMList_eScanClicked(Queue p_VMFolderPathQueue)
        {
            try
            {
                m_VMFolderPathQueue = p_VMFolderPathQueue;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "getVMDiskType", ex);
            }
        }

        /// <summary>
        /// Builds a new queue from the folders found so far, keeping discovery order and skipping
        /// any path already queued.
        /// </summary>
        private void createQueue()
        {
            try
            {
                if (m_arrTmpVMFolderPaths != null && m_arrTmpVMFolderPaths.Count > 0)
                {
                    m_VMFolderPathQueue = new Queue();
                    foreach (string sTmpVMFldPath in m_arrTmpVMFolderPaths)
                    {
                        if (!m_VMFolderPathQueue.Contains(sTmpVMFldPath))
                        {
                            m_VMFolderPathQueue.Enqueue(sTmpVMFldPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "createQueue", ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread. A stop is detected only after ViewManager.Scan returns, and
        /// the folder's report row then reads "Scanning aborted" rather than "Success" or "Failed".
        /// </summary>
        void m_BGWrkScanThread_DoWork(object sender, DoWorkEventArgs e)
        {
            string sVMFolderPath = (string)e.Argument;
            try
            {
                bool isSuccess = ViewManager.Scan(sVMFolderPath);
                string strError = string.Empty;
                if(m_BGWrkScanThread.CancellationPending)
                {
                    // Setting Cancel makes RunWorkerCompleted see e.Cancelled, which triggers
                    // ViewManager.Reset there.
                    e.Cancel = true;
                    strError = "Scanning aborted";
                }
                else if (isSuccess)
                {
                    strError = "Success";
                }
                else
                {
                    strError = "Failed";
                }
                m_scanReport.addRow(sVMFolderPath, strError);
                e.Result = isSuccess;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkScanThread_DoWork", ex);
            }
        }


        /// <summary>
        /// Runs on the UI thread; the percentage comes from updatePercentage through
        /// ReportProgress.
        /// </summary>
        void m_BGWrkScanThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                m_objScanProgView.SetPercentage((Int16)(e.ProgressPercentage));
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkScanThread_ProgressChanged", ex);
            }
        }
       
        /// <summary>
        /// Runs on the UI thread after each folder. The closing steps run once the queue is empty;
        /// after a stop the queue was already emptied, so they run then too and the completion
        /// alert is shown.
        /// </summary>
        void m_BGWrkScanThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                //Task Completed, will be once when multiple VM paths are scanned.
                if (m_VMFolderPathQueue.Count == 0)
                {
                    m_objScanProgView.ScanComplete();
                    m_outStyleUI.ScanningCompleted();
                    GalneVan.Tools.SysUtil.ShowAlert(string.Empty, "PrinoVex VMware Recovery", "Virtual Machine(s) scanning completed.", GalneVan.Tools.Choice.OK, GalneVan.Tools.IconType.INFORMATION);
                    // The report is shown only if its form still exists, is not already open and
                    // holds rows.
                    if (m_scanReport != null && !m_scanReport.IsDisposed && !m_scanReport.Visible && m_scanReport.hasData())
                    {
                        m_scanReport.ShowDialog();
                    }
                }
                if (e.Cancelled)
                {
                    ViewManager.Reset();
                }
                // While folders remain, the next worker is started here, which chains the scans
                // one after another.
                if (m_VMFolderPathQueue.Count > 0)
                {
                    DequeueScan();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkScanThread_RunWorkerCompleted", ex);
            }
        }

        /// <summary>
        /// Forwards progress from the scan to the current scan worker so that
        /// m_BGWrkScanThread_ProgressChanged updates the view on the UI thread.
        /// </summary>
        internal void updatePercentage(Int16 p_iPercentatge)
        {
            try
            {
                m_BGWrkScanThread.ReportProgress((Int32)p_iPercentatge);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "updatePercentage", ex);
            }
        }

        /// <summary>
        /// To add folder node
        /// </summary>
        internal void AddFolderNode(TORTEZA.SysDiskItems.Folder p_objFolder)
        {
            // Adds the folder only when called off the UI thread, the same pattern as
            // AddMachineNodes.
            try
            {
                if (m_outStyleUI.InvokeRequired)
                {
                    m_outStyleUI.Invoke(new ADDFOLDERNODE(m_outStyleUI.AddFolderNode), new object[] { p_objFolder });
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "AddFolderNode", ex);
            }
        }

        /// <summary>
        /// To add File info onto the grid view
        /// </summary>
        internal void AddFileInfo(TORTEZA.SysDiskItems.SysFile p_objFile)
        {
            // Handles a file only once scanning of its reader is complete. During an extraction
            // the file is written to disk instead of shown; otherwise it is added to the grid.
            // During a search it is also counted as a hit.
            try
            {
                bool isScanningCompleted = ViewManager.IsScanningComplete(p_objFile.m_objFileID.m_ReaderID);
                if (isScanningCompleted && m_bExtractionInProgress)
                {
                    // Free space is checked on the destination drive before each file; when it is
                    // too small the flag is set and the file is skipped, and the extraction loop
                    // checks that flag right after ViewManager.GetFolderItems returns.
                    string drvLetter = getDriveLetter(m_extractItemParams);
                    if (CheckLowDiskSpace(p_objFile, drvLetter))
                    {
                        m_extractItemParams.m_bLowDiskSpace = true;
                    }
                    else
                    {
                        updateExtractView(true, p_objFile.FileNameLong);
                        ExtractSysFileObject(p_objFile);
                    }
                }
                else if (isScanningCompleted && m_outStyleUI.InvokeRequired)
                {
                    m_outStyleUI.Invoke(new ADDFILEINFO(m_outStyleUI.AddFileInfo), new object[] { p_objFile });
                }
                // The hit count is reset by the search worker at its start, so a new search counts
                // from 1 again.
                if(isScanningCompleted && m_bSearchInProgress && m_objSearchProgView != null)
                {
                    m_iSearchItemCnt++;
                    SearchViewParams srchViewParams = new SearchViewParams(p_objFile.FileNameLong, m_iSearchItemCnt.ToString());
                    if (m_outStyleUI.InvokeRequired)
                    {
                        m_outStyleUI.Invoke(new SETSEARCHVIEWPARAMS(m_objSearchProgView.SetViewParams), new object[] { srchViewParams });
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "AddFileInfo", ex);
            }
        }

        /// <summary>
        /// To get the folder items
        /// </summary>
        internal void GetFolderItems(TORTEZA.SysDiskItems.FolderID p_folderId)
        {
            // Loads a folder's items on a new worker; only the completion matters, as it tells the
            // window the load has ended.
            try
            {
                m_BGWrkGetFldItemsThread = new BackgroundWorker();
                m_BGWrkGetFldItemsThread.WorkerSupportsCancellation = true;
                m_BGWrkGetFldItemsThread.WorkerReportsProgress = true;
                m_BGWrkGetFldItemsThread.DoWork += new DoWorkEventHandler(m_BGWrkGetFldItemsThread_DoWork);
                m_BGWrkGetFldItemsThread.ProgressChanged += new ProgressChangedEventHandler(m_BGWrkGetFldItemsThread_ProgressChanged);
                m_BGWrkGetFldItemsThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_BGWrkGetFldItemsThread_RunWorkerCompleted);
                m_BGWrkGetFldItemsThread.RunWorkerAsync(p_folderId);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "GetFolderItems", ex);
            }
        }

        void m_BGWrkGetFldItemsThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The item count is read but not passed on; the window is told the load has
                // finished whether or not it was cancelled.
                if (!e.Cancelled)
                {
                    uint iFolderItemCount = (uint)e.Result;
                }
                m_outStyleUI.GetFolderItemsCompleted();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkGetFldItemsThread_RunWorkerCompleted", ex);
            }
        }

        void m_BGWrkGetFldItemsThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// The uint count from ViewManager.GetFolderItems becomes the worker's Result; if it
        /// throws, the error is logged and Result stays unset.
        /// </summary>
        void m_BGWrkGetFldItemsThread_DoWork(object sender, DoWorkEventArgs e)
        {
            TORTEZA.SysDiskItems.FolderID folderId = (TORTEZA.SysDiskItems.FolderID)e.Argument;
            try
            {
                e.Result = ViewManager.GetFolderItems(folderId);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkGetFldItemsThread_DoWork", ex);
            }
        }

        /// <summary>
        /// Returns false both when scanning is not finished and when the check throws.
        /// </summary>
        internal bool IsScanningCompleted(string p_ReaderId)
        {
            bool isScanningCompleted = false;
            try
            {
                isScanningCompleted = ViewManager.IsScanningComplete(p_ReaderId);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "IsScanningCompleted", ex);
            }
            return isScanningCompleted;
        }

        /// <summary>
        /// Returns what ViewManager.StopProcess reports, or false if it throws.
        /// </summary>
        internal bool StopProcess()
        {
            bool isCacheCleared = false;
            try
            {
                isCacheCleared = ViewManager.StopProcess();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "StopProcess", ex);
            }
            return isCacheCleared;
        }

        internal void Reset()
        {
            try
            {
                ViewManager.Reset();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "Reset", ex);
            }
        }

        /// <summary>
        /// Starts a search on a new worker and blocks in the modal progress view until the
        /// completion handler closes it. The count found is shown by the completion handler; the
        /// value returned here stays at its initial 0.
        /// </summary>
        internal uint SearchItems(SearchParams srchParams)
        {
            uint iMailItemCount = 0;
            try
            {
                m_BGWrkSrchItemsThread = new BackgroundWorker();
                m_BGWrkSrchItemsThread.WorkerSupportsCancellation = true;
                m_BGWrkSrchItemsThread.WorkerReportsProgress = true;
                m_objSearchProgView = new SearchProgressView();
                m_objSearchProgView.eSearchStopBtnClicked += new SearchProgressView.SearchStopBtnClicked(m_objSearchProgView_eSearchStopBtnClicked);
                m_BGWrkSrchItemsThread.DoWork += new DoWorkEventHandler(m_BGWrkSrchItemsThread_DoWork);
                m_BGWrkSrchItemsThread.ProgressChanged += new ProgressChangedEventHandler(m_BGWrkSrchItemsThread_ProgressChanged);
                m_BGWrkSrchItemsThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_BGWrkSrchItemsThread_RunWorkerCompleted);
                m_BGWrkSrchItemsThread.RunWorkerAsync(srchParams);
                m_objSearchProgView.ShowDialog();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "SearchItems", ex);
            }
            return iMailItemCount;
        }

        /// <summary>
        /// Clearing m_bSearchInProgress at once stops AddFileInfo counting further hits, even
        /// before the worker notices the cancel between readers.
        /// </summary>
        void m_objSearchProgView_eSearchStopBtnClicked()
        {
            try
            {
                m_BGWrkSrchItemsThread.CancelAsync();
                ViewManager.StopProcess();
                m_bSearchInProgress = false;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_objSearchProgView_eSearchStopBtnClicked", ex);
            }
        }
        
        /// <summary>
        /// Closing the view ends the ShowDialog call in SearchItems. Result is read only when not
        /// cancelled, since a cancelled worker's Result must not be read; a cancelled search resets
        /// the ViewManager instead.
        /// </summary>
        void m_BGWrkSrchItemsThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                m_objSearchProgView.SearchComplete();
                m_objSearchProgView.Close();
                m_bSearchInProgress = false;
                UInt32 iMailItemCount = 0;
                if (!e.Cancelled)
                {
                    iMailItemCount = (uint)e.Result;
                    if (iMailItemCount > 0)
                    {
                        GalneVan.Tools.SysUtil.ShowAlert(string.Empty, "PrinoVex VMware Recovery", "Searching completed successfully.", GalneVan.Tools.Choice.OK, GalneVan.Tools.IconType.INFORMATION); 
                    }
                    else if (iMailItemCount == 0)
                    {
                        GalneVan.Tools.SysUtil.ShowAlert(string.Empty, "PrinoVex VMware Recovery", "No search results found.", GalneVan.Tools.Choice.OK, GalneVan.Tools.IconType.INFORMATION); 
                    }
                }
                else
                {
                    ViewManager.Reset();
                }
                m_outStyleUI.GetFolderItemsCompleted();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkSrchItemsThread_RunWorkerCompleted", ex);
            }
        }

        void m_BGWrkSrchItemsThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the worker thread. Searches each reader that owns one of the selected folders in
        /// turn and adds up their hit counts; cancellation is checked before each reader, not
        /// during one.
        /// </summary>
        void m_BGWrkSrchItemsThread_DoWork(object sender, DoWorkEventArgs e)
        {
            TORTEZA.VMwareCommon.SearchParams srchParams = (TORTEZA.VMwareCommon.SearchParams)e.Argument;
            // Set here, on the worker thread, so a search that fails to start never turns on hit
            // counting in AddFileInfo.
            m_bSearchInProgress = true;
            m_iSearchItemCnt = 0;
            UInt32 iMailItemCount = 0;
            TORTEZA.DiskReader.IDiskReader objReader = null;
            try
            {
                ArrayList m_arrReaderIds = ViewManager.GetReaderIds(srchParams.m_arrSelFolderIds);
                foreach (string p_strReadId in m_arrReaderIds)
                {
                    objReader = ViewManager.GetReader(p_strReadId);
                    if (m_BGWrkSrchItemsThread.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    iMailItemCount = iMailItemCount + objReader.SearchItems(srchParams);
                }
                e.Result = iMailItemCount;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkSrchItemsThread_DoWork", ex);
                // The partial total is still stored so the completion handler can read a number
                // after a failure.
                e.Result = iMailItemCount;
            }
        }

        /// <summary>
        /// Asks for a target folder, creates a new export folder there named with the current time
        /// down to the second, and extracts into it behind a modal progress view; nothing happens
        /// if the browser dialog is cancelled.
        /// </summary>
        internal void ExtractFiles(ArrayList arrSelFileIds, ArrayList arrSelFldIds)
        {
            ExtractItemParams extractItemParams = null;
            FolderBrowserDialog dlgBrowser = null;
            try
            {
                // The CDTPL folder must exist before extraction, because CreateExtractDir falls
                // back to it for paths that are too long.
                createCDTPLFolder();
                if (m_extractReport == null || m_extractReport.IsDisposed)
                {
                    m_extractReport = new ExtractionReport();
                }
                // Rows from an earlier run are removed so the report covers only this extraction.
                m_extractReport.ClearRows();
                dlgBrowser = new FolderBrowserDialog();
                if (DialogResult.OK == dlgBrowser.ShowDialog())
                {
                    string exportDir = Path.Combine(dlgBrowser.SelectedPath, "PrinoVex VMware Recovery" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"));
                    if (!Directory.Exists(exportDir))
                    {
                        Directory.CreateDirectory(exportDir);
                    }
                    // Extraction in this mode keeps folders under a per-VM subfolder of exportDir;
                    // the empty string is the unused partition and the last false starts the
                    // low-disk flag clear.
                    extractItemParams = new ExtractItemParams(arrSelFileIds, arrSelFldIds, false, string.Empty, exportDir, false);
                    initExtractProgView();
                    CreateAndStartExtractThread(extractItemParams);
                    m_objExtractProgView.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "ExtractFiles", ex);
            }
        }

        private void initExtractProgView()
        {
            try
            {
                m_objExtractProgView = new ExtractProgressView();
                m_objExtractProgView.eExportStopBtnClicked += new ExtractProgressView.ExportStopBtnClicked(m_objExtractProgView_eExportStopBtnClicked);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "initExtractProgView", ex);
            }
        }

        /// <summary>
        /// Clearing m_bExtractionInProgress first makes AddFileInfo stop writing incoming files,
        /// then the worker and the ViewManager are asked to stop.
        /// </summary>
        void m_objExtractProgView_eExportStopBtnClicked()
        {
            try
            {
                m_bExtractionInProgress = false;
                m_BGWrkExtractItemsThread.CancelAsync();
                ViewManager.StopProcess();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_objExtractProgView_eExportStopBtnClicked", ex);
                ViewManager.Reset();
            }
        }

        /// <summary>
        /// m_bExtractionInProgress is set only after RunWorkerAsync has been called without
        /// throwing.
        /// </summary>
        private void CreateAndStartExtractThread(ExtractItemParams extractItemParams)
        {
            try
            {
                m_BGWrkExtractItemsThread = new BackgroundWorker();
                m_BGWrkExtractItemsThread.WorkerReportsProgress = true;
                m_BGWrkExtractItemsThread.WorkerSupportsCancellation = true;
                m_BGWrkExtractItemsThread.DoWork += new DoWorkEventHandler(m_BGWrkExtractItemsThread_DoWork);
                m_BGWrkExtractItemsThread.ProgressChanged += new ProgressChangedEventHandler(m_BGWrkExtractItemsThread_ProgressChanged);
                m_BGWrkExtractItemsThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_BGWrkExtractItemsThread_RunWorkerCompleted);
                m_BGWrkExtractItemsThread.RunWorkerAsync(extractItemParams);
                m_bExtractionInProgress = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "CreateAndStartExtractThread", ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread when the worker ends, closing the view so ShowDialog in
        /// ExtractFiles or ExtractFilesAsOriginal returns. The success alert is skipped after a
        /// stop or when the disk ran out of space.
        /// </summary>
        void m_BGWrkExtractItemsThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                m_bExtractionInProgress = false;
                if (m_objExtractProgView != null)
                {
                    // The view is told the extraction completed only when no stop was requested;
                    // it is closed either way.
                    if (!m_BGWrkExtractItemsThread.CancellationPending)
                    {
                        m_objExtractProgView.ExtractionComplete();
                    }
                    m_objExtractProgView.Close();
                }
                if (!e.Cancelled && !m_extractItemParams.m_bLowDiskSpace)
                {
                    GalneVan.Tools.SysUtil.ShowAlert(string.Empty, "PrinoVex VMware Recovery", "Extraction completed successfully.", GalneVan.Tools.Choice.OK, GalneVan.Tools.IconType.INFORMATION);
                }
                if (m_extractItemParams.m_bLowDiskSpace)
                {
                    GalneVan.Tools.SysUtil.ShowAlert(string.Empty, "PrinoVex VMware Recovery", "Unable to extract further disk is running out of Space.", GalneVan.Tools.Choice.OK, GalneVan.Tools.IconType.INFORMATION);
                }
                if (m_extractReport != null && !m_extractReport.IsDisposed && !m_extractReport.Visible && m_extractReport.hasData())
                {
                    m_extractReport.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkExtractItemsThread_RunWorkerCompleted", ex);
            }
        }

        void m_BGWrkExtractItemsThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                m_objExtractProgView.SetPercentage((Int16)(e.ProgressPercentage));
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkExtractItemsThread_ProgressChanged", ex);
            }
        }

        /// <summary>
        /// Returns true when the drive lacks room for the file, despite the variable's name; for
        /// example 1 GB free and a 2 GB file gives true. Any failure, such as an empty drive string
        /// rejected by DriveInfo, gives false so extraction carries on.
        /// </summary>
        private bool CheckLowDiskSpace(TORTEZA.SysDiskItems.SysFile p_objSysFile, string p_DriveLetter)
        {
            bool isAvailableSpace = false;
            System.IO.DriveInfo objDrv = null;
            try
            {
                objDrv = new System.IO.DriveInfo(p_DriveLetter);
                if (objDrv.AvailableFreeSpace < p_objSysFile.Size)
                {
                    isAvailableSpace = true;
                }
            }
            catch (Exception)
            {
            }
            return isAvailableSpace;
        }

        /// <summary>
        /// The total shown is the number of files already counted as extracted or failed across all
        /// VMs, before the current item.
        /// </summary>
        private void updateExtractView(bool p_bIsFile,string p_ItemName)
        {
            try
            {
                ExtractViewParams extractViewParams = null;
                extractViewParams = new ExtractViewParams(p_bIsFile, p_ItemName, getTotalCnt().ToString());
                SetExtractViewParams(extractViewParams);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "updateExtractView", ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Selected files are extracted first, then selected folders,
        /// stopping early on cancel or low disk space. Progress is the loop index times 100 divided
        /// by the number of selected items, rounded down.
        /// </summary>
        void m_BGWrkExtractItemsThread_DoWork(object sender, DoWorkEventArgs e)
        {
            int iCurFldNo = 0, iCurFileNo = 0;
            // Stored in the field because AddFileInfo, CreateExtractDir and ExtractSysFileObject
            // read the current run's options from it.
            m_extractItemParams = (ExtractItemParams)e.Argument;
            int iCurProgress = 0;
            int iLastPageProg = 0;
            int iNumOfTotalFolders = 0;
            ExtractDirParams objExtractDirParams = null;
            string sDriveLetter = string.Empty;
            try
            {
                m_dictCounts.Clear();
                sDriveLetter = getDriveLetter(m_extractItemParams);
                if (m_extractItemParams.m_arrSelFileIds != null && m_extractItemParams.m_arrSelFileIds.Count > 0)
                {
                    // Despite its name, the total counts selected files as well as selected
                    // folders.
                    iNumOfTotalFolders = iNumOfTotalFolders + m_extractItemParams.m_arrSelFileIds.Count;
                }
                if (m_extractItemParams.m_arrSelFolderIds != null && m_extractItemParams.m_arrSelFolderIds.Count > 0)
                {
                    iNumOfTotalFolders = iNumOfTotalFolders + m_extractItemParams.m_arrSelFolderIds.Count;
                }
                //Extract File first if any.
                if (m_extractItemParams.m_arrSelFileIds != null && m_extractItemParams.m_arrSelFileIds.Count > 0)
                {
                    for (; iCurFileNo < m_extractItemParams.m_arrSelFileIds.Count; iCurFileNo++)
                    {
                        TORTEZA.SysDiskItems.SysFileID p_objSysFileID = (TORTEZA.SysDiskItems.SysFileID)m_extractItemParams.m_arrSelFileIds[iCurFileNo];
                        if (m_BGWrkExtractItemsThread.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                        TORTEZA.SysDiskItems.SysFile objSysFile = GetFile(p_objSysFileID);
                        if (objSysFile != null)
                        {
                            // The whole file loop stops at the first file that does not fit; the
                            // folder loop below is then skipped too.
                            if (CheckLowDiskSpace(objSysFile, sDriveLetter))
                            {
                                m_extractItemParams.m_bLowDiskSpace = true;
                                break;
                            }
                            updateExtractView(true, objSysFile.FileNameLong);
                            ExtractSysFileObject(objSysFile);
                        }
                        else
                        {
                            m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkExtractItemsThread_DoWork", "Extraction Failed for file id " + p_objSysFileID + " index =" + iCurFileNo);
                        }
                        // With 4 files only: index 0 gives 0 and reports nothing, index 1 reports
                        // 25, index 2 reports 50, and index 3 matches the total and reports 100. A
                        // percentage equal to the last one reported is not sent again.
                        iCurProgress = ((iCurFileNo * 100) / iNumOfTotalFolders);
                        if ((iCurFileNo + 1) == iNumOfTotalFolders)
                        {
                            m_BGWrkExtractItemsThread.ReportProgress(100);
                        }
                        else if (iCurProgress > 0)
                        {
                            if (iCurProgress != iLastPageProg)
                            {
                                m_BGWrkExtractItemsThread.ReportProgress(iCurProgress);
                                iLastPageProg = iCurProgress;
                            }
                        }
                    }
                }
                //Extract directory after extracting the files.
                if (!m_extractItemParams.m_bLowDiskSpace && m_extractItemParams.m_arrSelFolderIds != null && m_extractItemParams.m_arrSelFolderIds.Count > 0)
                {
                    for (; iCurFldNo < m_extractItemParams.m_arrSelFolderIds.Count; iCurFldNo++)
                    {
                        TORTEZA.SysDiskItems.FolderID curFolderId = (TORTEZA.SysDiskItems.FolderID)m_extractItemParams.m_arrSelFolderIds[iCurFldNo];
                        if (m_BGWrkExtractItemsThread.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                        TORTEZA.SysDiskItems.Folder objFolder = GetFolder(curFolderId);
                        if (objFolder != null)
                        {
                            updateExtractView(false, objFolder.FolderNameLong);
                            // Files of the folder are written by AddFileInfo while
                            // m_bExtractionInProgress is set, and it may set the low-disk flag
                            // checked just below.
                            uint itemsCount = ViewManager.GetFolderItems(curFolderId);

                            if (m_extractItemParams.m_bLowDiskSpace)
                            {
                                break;
                            }

                            // this is a empty folder we need to create one
                            if (itemsCount == 0)
                            {
                                string sExtractFldPath = objFolder.FullPath;
                                string sTortezaPlShrtPath = string.Empty;
                                bool bIsFldLong = false;
                                objExtractDirParams = new ExtractDirParams(curFolderId.m_ReaderID, sExtractFldPath, 0, sTortezaPlShrtPath, bIsFldLong);
                                CreateExtractDir(objExtractDirParams);
                            }
                        }
                        else
                        {
                            m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkExtractItemsThread_DoWork", "Extraction Failed for Folder id " + curFolderId + " index =" + iCurFldNo);
                        }
                        iCurProgress = ((iCurFldNo * 100) / iNumOfTotalFolders);
                        if ((iCurFldNo + 1) == iNumOfTotalFolders)
                        {
                            m_BGWrkExtractItemsThread.ReportProgress(100);
                        }
                        else if (iCurProgress > 0)
                        {
                            if (iCurProgress != iLastPageProg)
                            {
                                m_BGWrkExtractItemsThread.ReportProgress(iCurProgress);
                                iLastPageProg = iCurProgress;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "m_BGWrkExtractItemsThread_DoWork", ex);
            }
        }

        /// <summary>
        /// Returns the root of the destination: the selected partition in as-original mode, else
        /// the first three characters of the export folder, such as "D:\\" from "D:\\Exports". A
        /// path shorter than three characters gives an empty string.
        /// </summary>
        private string getDriveLetter(ExtractItemParams p_extractItemParams)
        {
            string sDriveLetter = string.Empty;
            try
            {
                if (p_extractItemParams.m_bExtractAsOriginal)
                {
                    sDriveLetter = p_extractItemParams.m_SelPartition;
                }
                else
                {
                    sDriveLetter = p_extractItemParams.m_ExtractFldPath.Substring(0, 3);
                }
            }
            catch (Exception) { }
            return sDriveLetter;
        }

        /// <summary>
        /// Fills m_tortezaPlFld with the CDTPL folder under the roaming application data folder and
        /// creates it if needed; the folder name is returned even when that fails.
        /// </summary>
        private string createCDTPLFolder()
        {
            string sCDTPLFldName = "CDTPL";
            string sAppDataPath = string.Empty;
            try
            {
                sAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                m_tortezaPlFld = Path.Combine(sAppDataPath, sCDTPLFldName);
                if (!Directory.Exists(m_tortezaPlFld))
                {
                    Directory.CreateDirectory(m_tortezaPlFld);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "createCDTPLFolder", ex);
            }
            return sCDTPLFldName;
        }

        /// <summary>
        /// Marshals the update from the extraction worker to the progress view; a call on the UI
        /// thread does nothing.
        /// </summary>
        private void SetExtractViewParams(ExtractViewParams extractViewParams)
        {
            try
            {
                if (m_outStyleUI.InvokeRequired)
                {
                    m_outStyleUI.Invoke(new SETEXTRACTVIEWPARAMS(m_objExtractProgView.SetViewParams), new object[] { extractViewParams });
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "SetExtractViewParams", ex);
            }
        }

        /// <summary>
        /// A null result is logged with the folder id and passed back; the extraction loop then
        /// logs a failure for that index and moves on.
        /// </summary>
        private TORTEZA.SysDiskItems.Folder GetFolder(TORTEZA.SysDiskItems.FolderID curFolderId)
        {
            TORTEZA.SysDiskItems.Folder objFolder = null;
            try
            {
                objFolder = ViewManager.GetFolder(curFolderId);
                if (objFolder == null)
                {
                    m_objLogFile.LogError("OutlookStyleUIPresenter", "GetFolder", "GetFolder failed +" + curFolderId.IDToString());
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "GetFolder", ex);
            }
            return objFolder;
        }

        /// <summary>
        /// Builds the destination folder, picks a file name that fits and does not clash, writes
        /// the file with SaveFile and records the outcome in the per-VM counts and the report.
        /// </summary>
        private bool ExtractSysFileObject(TORTEZA.SysDiskItems.SysFile objSysFile)
        {
            ExtractDirParams tmpExtrctDrPm = null;
            bool isFileExtracted = false;
            string sCreatedDirStr = string.Empty;
            string sSavingPath=string.Empty;
            try
            {
                //Here Removing the : is required because in case of VM we dont get drive letter.
                tmpExtrctDrPm = new ExtractDirParams(objSysFile.m_objFileID.m_ReaderID, objSysFile.Location, 0, string.Empty, false);
                // CreateExtractDir also fills tmpExtrctDrPm.m_iVMNo, which the counts and report
                // rows below are keyed by.
                sCreatedDirStr = CreateExtractDir(tmpExtrctDrPm);
                sSavingPath = Path.Combine(sCreatedDirStr, objSysFile.FileNameLong);
                // A full path of 235 characters or more is replaced by a short name in the same
                // folder, built by createShortName.
                if (sSavingPath.Length >= 235)
                {
                    string sShrtName = createShortName(objSysFile.FileNameLong, objSysFile.Extension);
                    sSavingPath = Path.Combine(sCreatedDirStr, sShrtName);
                }
                // In as-original mode an existing file is overwritten, because SaveFile deletes it
                // first; otherwise a numbered name is chosen.
                if (!m_extractItemParams.m_bExtractAsOriginal)
                {
                    //check for file with the same name if extract as original is not clicked.
                    int iFilecnt = 1;
                    string tmpSavngPath = sSavingPath;
                    // If notes.txt exists, notes(1).txt is tried, then notes(2).txt, and so on
                    // until a free name is found; with no extension the number is appended to the
                    // whole name, as in notes(1).
                    while (File.Exists(tmpSavngPath))
                    {
                        string strFileCount = "(" + iFilecnt.ToString() + ")";
                        if (!string.IsNullOrEmpty(objSysFile.Extension))
                        {
                            tmpSavngPath = sSavingPath.Substring(0, sSavingPath.LastIndexOf(".")) + strFileCount + objSysFile.Extension;
                        }
                        else
                        {
                            tmpSavngPath = sSavingPath + "(" + iFilecnt.ToString() + ")";
                        }
                        if (!File.Exists(tmpSavngPath))
                        {
                            sSavingPath = tmpSavngPath;
                            break;
                        }
                        iFilecnt = iFilecnt + 1;
                    }
                }
                isFileExtracted = SaveFile(objSysFile, sSavingPath);
                if (isFileExtracted)
                {
                    // The report row gets the saved path as the success path, or the same path in
                    // the failed-path column when SaveFile returns false, with the VM's running
                    // counts.
                    increamentCnt(tmpExtrctDrPm.m_iVMNo, false);
                    m_extractReport.addRow(tmpExtrctDrPm.m_iVMNo, getCnt(tmpExtrctDrPm.m_iVMNo, false), getCnt(tmpExtrctDrPm.m_iVMNo, true), string.Empty, sSavingPath);
                }
                else
                {
                    increamentCnt(tmpExtrctDrPm.m_iVMNo, true);
                    m_extractReport.addRow(tmpExtrctDrPm.m_iVMNo, getCnt(tmpExtrctDrPm.m_iVMNo, false), getCnt(tmpExtrctDrPm.m_iVMNo, true), sSavingPath, string.Empty);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "ExtractSysFileObject", ex);
            }
            return isFileExtracted;
        }

        /// <summary>
        /// The first result for a VM number adds an entry with 1 in the matching counter; later
        /// results add 1 to that entry's success or failure counter.
        /// </summary>
        private void increamentCnt(int p_iVMNo,bool p_bIsFailCnt)
        {
            try
            {
                ExtractCount objExtractCount;
                if (m_dictCounts.TryGetValue(p_iVMNo, out objExtractCount))
                {
                    if (p_bIsFailCnt)
                    {
                        objExtractCount.m_lFailCnt = objExtractCount.m_lFailCnt+1;
                    }
                    else
                    {
                        objExtractCount.m_lSuccessCnt = objExtractCount.m_lSuccessCnt+1;
                    }
                }
                else
                {
                    objExtractCount = new ExtractCount();
                    if (p_bIsFailCnt)
                    {
                        objExtractCount.m_lFailCnt = 1;
                    }
                    else
                    {
                        objExtractCount.m_lSuccessCnt = 1;
                    }
                    m_dictCounts.Add(p_iVMNo, objExtractCount);
                }
            }
            catch (Exception ex)
            {
                
                m_objLogFile.LogError("OutlookStyleUIPresenter", "increamentCnt", ex);
            }
        }

        /// <summary>
        /// Sums successes and failures over all VMs, giving the number of files handled so far in
        /// this run.
        /// </summary>
        private long getTotalCnt()
        {
            long lTotalCount = 0;
            try
            {
                foreach (KeyValuePair<int, ExtractCount> entry in m_dictCounts)
                {
                    lTotalCount = lTotalCount + entry.Value.m_lFailCnt;
                    lTotalCount = lTotalCount + entry.Value.m_lSuccessCnt;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "getTotalCnt", ex);
            }
            return lTotalCount;
        }

        /// <summary>
        /// Returns 0 for a VM number with no results yet.
        /// </summary>
        private long getCnt(int p_iVMNo, bool p_bIsFailedCnt)
        {
            long lCount = 0;
            try
            {
                ExtractCount objExtractCount;
                if (m_dictCounts.TryGetValue(p_iVMNo, out objExtractCount))
                {
                    if (p_bIsFailedCnt)
                    {
                        lCount = objExtractCount.m_lFailCnt;
                    }
                    else
                    {
                        lCount = objExtractCount.m_lSuccessCnt;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "getCnt", ex);
            }
            return lCount;
        }

        /// <summary>
        /// Keeps at most the first five characters of the name and of the extension around a fixed
        /// marker: "VacationPhotos.jpeg" with ".jpeg" becomes "Vacat...(LongName).jpeg", and a
        /// folder "Documents" with no extension becomes "Docum...(LongName)".
        /// </summary>
        private string createShortName(string p_originalName, string p_Extension)
        {
            string sShrtName = string.Empty;
            try
            {
                if (p_Extension.Length > 5)
                {
                    p_Extension = p_Extension.Substring(0, 5);
                }
                sShrtName = p_originalName.Substring(0, Math.Min(5, p_originalName.Length)) + "...(LongName)" + p_Extension;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "createShortName", ex);
            }
            return sShrtName;
        }

        /// <summary>
        /// Maps a location inside a VM to a local folder, creates it and returns its path; it also
        /// fills the params' VM number and, for long paths, the short path and long flag.
        /// </summary>
        private string CreateExtractDir(ExtractDirParams p_extractDirParams)
        {
            string sPCDirectoryPath = string.Empty;
            string sVMNoName = string.Empty;
            try
            {
                sVMNoName = GetVMNameFrmReaderId(p_extractDirParams.m_ReaderID, ref p_extractDirParams.m_iVMNo);
                // Colons are removed so a drive-style location can sit under another folder:
                // "C:\\Users\\Docs" becomes "C\\Users\\Docs".
                p_extractDirParams.m_FullPath = p_extractDirParams.m_FullPath.Replace(":", "");
                if (m_extractItemParams.m_bExtractAsOriginal)
                {
                    // As-original drops everything up to the first backslash and appends the rest
                    // to the chosen partition, so with partition "E:\\" the example becomes
                    // "E:\\Users\\Docs".
                    p_extractDirParams.m_FullPath = p_extractDirParams.m_FullPath.Substring(p_extractDirParams.m_FullPath.IndexOf("\\") + 1);
                    sPCDirectoryPath = m_extractItemParams.m_SelPartition + p_extractDirParams.m_FullPath;
                }
                else
                {
                    // Otherwise the result is the export folder, then the VM label from
                    // GetVMNameFrmReaderId, then the location, such as export\\VM 2( guest
                    // )\\C\\Users\\Docs.
                    sPCDirectoryPath = m_extractItemParams.m_ExtractFldPath + "\\" + sVMNoName + "\\" + p_extractDirParams.m_FullPath;
                }
                // A path of 235 characters or more is replaced by a shortened last segment placed
                // directly under the CDTPL folder, and the params record that short path, the full
                // path under the export folder and the long flag.
                if (sPCDirectoryPath.Length >= 235)
                {
                    string[] objDirArry = sPCDirectoryPath.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    string sFldName = string.Empty;
                    if (objDirArry.Length > 0)
                    {
                        sFldName = objDirArry[objDirArry.Length - 1];
                        sFldName = createShortName(sFldName, string.Empty);
                        sPCDirectoryPath = p_extractDirParams.m_tortezaPlShortPath = Path.Combine(m_tortezaPlFld, sFldName);
                        p_extractDirParams.m_FullPath = m_extractItemParams.m_ExtractFldPath + "\\" + p_extractDirParams.m_FullPath;
                        p_extractDirParams.m_bIsFolderLong = true;
                    }
                }
                if (!Directory.Exists(sPCDirectoryPath))
                {
                    Directory.CreateDirectory(sPCDirectoryPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "CreateExtractDir", ex);
            }
            return sPCDirectoryPath;
        }

        /// <summary>
        /// Writes the VM number back through iVMNo; CreateExtractDir passes the params' m_iVMNo, so
        /// the counts and report rows in ExtractSysFileObject use this number.
        /// </summary>
        private string GetVMNameFrmReaderId(string p_ReaderId,ref int iVMNo)
        {
            string sGuestOS = string.Empty;
            string sVMName = string.Empty;
            try
            {
                iVMNo = ViewManager.GetVMInfo(p_ReaderId, out sGuestOS);
                // Builds a folder name such as "VM 2( winxppro )" from the VM number and the guest
                // OS named in the VM's .vmx file. If the lookup throws, the name stays empty.
                sVMName = "VM " + iVMNo.ToString() + "( " + sGuestOS + " )";
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "GetVMNameFrmReaderId", ex);
            }
            return sVMName;
        }

        /// <summary>
        /// Same as ExtractFiles but without a folder prompt: items go back under the chosen
        /// partition at their original paths, and files that already exist there are overwritten.
        /// </summary>
        internal void ExtractFilesAsOriginal(string p_strSelPartition,ArrayList arrSelFileIds, ArrayList arrSelFldIds)
        {
            ExtractItemParams extractItemParams = null;
            try
            {
                createCDTPLFolder();
                if (m_extractReport == null || m_extractReport.IsDisposed)
                {
                    m_extractReport = new ExtractionReport();
                }
                m_extractReport.ClearRows();
                extractItemParams = new ExtractItemParams(arrSelFileIds, arrSelFldIds, true, p_strSelPartition, string.Empty, false);
                initExtractProgView();
                CreateAndStartExtractThread(extractItemParams);
                m_objExtractProgView.ShowDialog();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "ExtractFilesAsOriginal", ex);
            }
        }

        /// <summary>
        /// Writes one file into the preview folder after deleting the files already there, and
        /// returns the path; files larger than 51699500 bytes are not written and an empty path is
        /// returned.
        /// </summary>
        internal string ExtractFileForPreview(string PreViewFolderPath,string p_FileName,TORTEZA.SysDiskItems.SysFileID p_objSysFileID)
        {
            String FilePath = string.Empty;
            try
            {
                TORTEZA.SysDiskItems.SysFile objSysFile = GetFile(p_objSysFileID);
                cleanFolder(PreViewFolderPath);
                long len = 51699500;
                if (objSysFile.Size <= len)
                {
                    // The length check joins the folder and name without a separator; at 235
                    // characters or more a short name from createShortName is used.
                    if ((PreViewFolderPath + p_FileName).Length >= 235)
                    {
                        p_FileName = createShortName(objSysFile.FileNameLong, objSysFile.Extension);
                    }
                    FilePath = Path.Combine(PreViewFolderPath, p_FileName);
                    SaveFile(objSysFile, FilePath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "ExtractFileForPreview", ex);
            }
            return FilePath;
        }

        /// <summary>
        /// A null id gives null without calling ViewManager; a failing lookup is logged and also
        /// gives null.
        /// </summary>
        private TORTEZA.SysDiskItems.SysFile GetFile(TORTEZA.SysDiskItems.SysFileID p_objSysFileID)
        {
            TORTEZA.SysDiskItems.SysFile objSysFile = null;
            try
            {
                if (p_objSysFileID != null)
                {
                    objSysFile = ViewManager.GetFile(p_objSysFileID);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "GetFile", ex);
            }
            return objSysFile;
        }

        /// <summary>
        /// Deletes only the files at the top level of the folder, not subfolders; the first file
        /// that cannot be deleted stops the loop and the error is logged.
        /// </summary>
        private void cleanFolder(string p_FolderPath)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(p_FolderPath);
                FileInfo[] files = dirInfo.GetFiles();
                foreach (FileInfo file in files)
                {
                    File.Delete(file.FullName);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUIPresenter", "cleanFolder", ex);
            }
        }

        /// <summary>
        /// Copies the file's contents in blocks of at most 4096 bytes into a new file at the path,
        /// returning true only when every byte was read and written.
        /// </summary>
        private bool SaveFile(TORTEZA.SysDiskItems.SysFile p_objSysFile, string p_SavingPath)
        {
            long iTotalBytesRead = 0;
            bool isSuccess = false;
            FileStream fileStream = null;
            Int32 iMaxBlockSize = 4 * 1024;
            int blockSize = iMaxBlockSize;
            try
            {
                // Any old file is deleted first, so Append mode starts an empty file; if the
                // deletion throws, nothing is written and false is returned.
                if (deleteFile(p_SavingPath))
                {
                    fileStream = new FileStream(p_SavingPath, FileMode.Append, FileAccess.Write);

                    // A 10,000-byte file is read as 4096, 4096 and 1808 bytes; a file smaller than
                    // one block is read in one call of its own size, and a zero-byte file is
                    // created empty and counts as success.
                    while (iTotalBytesRead < p_objSysFile.Size)
                    {
                        if (p_objSysFile.Size < blockSize)
                        {
                            blockSize = (int)p_objSysFile.Size;
                        }
                        else
                        {
                            long iRemainingSize = p_objSysFile.Size - iTotalBytesRead;
                            if (iRemainingSize >= iMaxBlockSize)
                            {
                                blockSize = iMaxBlockSize;
                            }
                            else
                            {
                                blockSize = (int)iRemainingSize;
                            }
                        }
                        byte[] arrBlob = p_objSysFile.Read(iTotalBytesRead, blockSize);
                        fileStream.Write(arrBlob, 0, arrBlob.Length);
                        // The offset advances by the bytes actually returned, so a short read is
                        // continued from where it stopped.
                        iTotalBytesRead = iTotalBytesRead + arrBlob.Length;
                        arrBlob = null;
                    }
                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                m_objLogFile.LogError("OutlookStyleUIPresenter", "SaveFile", ex);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream = null;
                }
                // The dates are set only after the stream is closed, so closing cannot overwrite
                // the copied last-write time.
                if (isSuccess)
                {
                    SetExtractedFileDates(p_objSysFile, p_SavingPath);
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Copies the created, last-access and modified times of the recovered file onto the
        /// written file; a failure is logged and leaves the save counted as successful.
        /// </summary>
        private void SetExtractedFileDates(TORTEZA.SysDiskItems.SysFile p_objSysFile, string p_FilePath)
        {
            try
            {
                System.IO.FileInfo objFileInfo = new System.IO.FileInfo(p_FilePath);
                objFileInfo.CreationTime = p_objSysFile.Created;
                objFileInfo.LastAccessTime = p_objSysFile.LastAccess;
                objFileInfo.LastWriteTime = p_objSysFile.Modified;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("SetExtractedFileDates", "OutlookStyleUIPresenter", ex);
            }
        }

        /// <summary>
        /// Returns true when the path is empty, the file does not exist or it was deleted, and
        /// false only when the deletion throws, for example on a locked file.
        /// </summary>
        private bool deleteFile(string p_FilePath)
        {
            bool isDeleted = true;
            try
            {
                if (!string.IsNullOrEmpty(p_FilePath) && File.Exists(p_FilePath))
                {
                    File.Delete(p_FilePath);
                }
            }
            catch (Exception)
            {
                isDeleted = false;
            }
            return isDeleted;
        }
        #endregion "Internal Functions"
    }
}
