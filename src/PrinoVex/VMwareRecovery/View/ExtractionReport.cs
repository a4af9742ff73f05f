/*
 * Collects per-VM extraction results into a summary table plus per-VM tables of saved and failed
 * file paths, and shows them in a borderless form with three stacked grids, only one of which is
 * visible at a time. Callers fill the data through addRow, reset it with ClearRows and test it
 * with hasData. addRow changes only the DataTables; the summary grid is filled from the summary
 * table in the Load handler. Clicking a nonzero count swaps in the matching path list, Back
 * returns to the summary, and Save writes whichever grid is visible to a new CSV file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PrinoVex.VMwareRecovery.View
{
    internal partial class ExtractionReport : Form
    {
        /// <summary>
        /// Holds one summary row per VM number, with columns from addColumnsToDtbl. The summary
        /// grid is not bound to it; ExportReport_Load copies its rows into the grid cell by cell.
        /// </summary>
        DataTable m_dtTableReport;
        /// <summary>
        /// Maps a VM number to a two-column table of failed file paths. The table is created on the
        /// first failed path recorded for that VM and is bound to dataGridViewFailedPaths when its
        /// Fail Count link is clicked.
        /// </summary>
        Dictionary<int, DataTable> m_dictFailedPaths;
        /// <summary>
        /// Same as m_dictFailedPaths, but for saved file paths, which are shown in
        /// dataGridViewSavedPaths from the Success Count link.
        /// </summary>
        Dictionary<int, DataTable> m_dictSavedPaths;

        #region Constructor

        internal ExtractionReport()
        {
            m_dictFailedPaths = new Dictionary<int, DataTable>();
            m_dictSavedPaths = new Dictionary<int, DataTable>();

            // The grid controls exist only after InitializeComponent, so the column setup below
            // must come after it.
            InitializeComponent();
            m_dtTableReport = new DataTable();
            addColumnsToDtbl();

            // Grid column order is VM Number, Success Count, Fail Count. ExportReport_Load adds
            // cells in this order, and dataGridViewReport_CellClick relies on indexes 1 and 2 for
            // the two counts.
            addTextBoxColumn(dataGridViewReport, "VM Number", true, 30);
            AddLinkColumn(dataGridViewReport, "Success Count");
            AddLinkColumn(dataGridViewReport, "Fail Count");
        }
        #endregion //constructor

        #region methods
        /// <summary>
        /// To add a textbox column in the grid
        /// </summary>
        /// <param name="p_dataGrid">Target datagridview</param>
        /// <param name="ColumnName">Column name</param>
        internal void addTextBoxColumn(DataGridView p_dataGrid, String ColumnName, 
            bool visible, int p_iWidth)
        {
            try
            {
                // DataPropertyName matches the name, so the column would bind to a same-named
                // DataTable column if the grid had a data source.
                DataGridViewTextBoxColumn boundColumn = new DataGridViewTextBoxColumn();
                boundColumn.Name = ColumnName;
                boundColumn.Visible = visible;
                boundColumn.DataPropertyName = ColumnName;
                boundColumn.HeaderText = ColumnName;
                boundColumn.Name = ColumnName;
                boundColumn.Width = p_iWidth;
                // If a column with this name already exists, the new column is dropped. Any
                // exception is swallowed, which leaves the grid without the column.
                if (!p_dataGrid.Columns.Contains(ColumnName))
                {
                    p_dataGrid.Columns.Add(boundColumn);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Adding columns to ExtractionReport table to show results of extraction.
        /// </summary>
        private void addColumnsToDtbl()
        {
            try
            {
                // Each column is added only when it is missing, so a repeated call keeps one of
                // each. VM Number is int and both counts are long.
                if (!m_dtTableReport.Columns.Contains("VM Number"))
                {
                    m_dtTableReport.Columns.Add("VM Number", typeof(int));
                }
                if (!m_dtTableReport.Columns.Contains("Success Count"))
                {
                    m_dtTableReport.Columns.Add("Success Count", typeof(long));
                }
                if (!m_dtTableReport.Columns.Contains("Fail Count"))
                {
                    m_dtTableReport.Columns.Add("Fail Count", typeof(long));
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// To close the form.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Write data present in the data grid to target csv file.
        /// </summary>
        private void buttonSaveExport_Click(object sender, EventArgs e)
        {
            // The dialog is disposed on both branches as soon as its result is known.
            SaveFileDialog saveVMReport = new SaveFileDialog();
            saveVMReport.DefaultExt = ".csv";
            saveVMReport.Filter = "CSV Files(*.csv)|*.csv";
            string fileName = null;
            try
            {
                if (DialogResult.OK == saveVMReport.ShowDialog())
                {
                    //disposing saveVMReport after use
                    fileName = saveVMReport.FileName;
                    saveVMReport.Dispose();
                    saveVMReport = null;

                    StreamWriter reportFile = null;
                    int i = 0;

                    //if file already exist then adding a number as suffix to file name
                    string baseName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName),
                        System.IO.Path.GetFileNameWithoutExtension(fileName));
                    // An existing file is never overwritten. If the chosen name exists, a number
                    // is appended to the base name, starting at 0, until a free name is found. For
                    // example, if report.csv and report0.csv both exist, the report goes to
                    // report1.csv. Suffixed names always end in .csv.
                    while (File.Exists(fileName))
                    {
                        fileName = baseName + i++ + ".csv";
                    }
                    reportFile = new StreamWriter(fileName);

                    // The handlers in this class keep one grid visible at a time, so the first
                    // visible grid decides the content. The summary is written from
                    // m_dtTableReport; a path list is written from the table bound to the visible
                    // detail grid.
                    if (dataGridViewReport.Visible)
                    {
                        reportFile.WriteLine("VM Number,Success Count,Fail Count");
                        foreach (DataRow drow in m_dtTableReport.Rows)
                        {
                            string quotVMno = UpdateValueAsCSV(drow["VM Number"].ToString());
                            string quotSuccessCount = UpdateValueAsCSV(drow["Success Count"].ToString());
                            string quotFileCount = UpdateValueAsCSV(drow["Fail Count"].ToString());
                            reportFile.WriteLine(quotVMno + "," + quotSuccessCount
                                + "," + quotFileCount);
                        }
                    }
                    else if (dataGridViewFailedPaths.Visible)
                    {
                        // The detail grids are bound in LoadFailedPaths and LoadSavedPaths, so
                        // this is the table of the VM last clicked, and only that VM's paths are
                        // written.
                        DataTable dtFailedPaths = (DataTable)dataGridViewFailedPaths.DataSource;

                        reportFile.WriteLine("VM Number,Failed File Path");
                        foreach (DataRow drow in dtFailedPaths.Rows)
                        {
                            string quotVMno = UpdateValueAsCSV(drow["VM Number"].ToString());
                            string quotFilePath = UpdateValueAsCSV(drow["Failed File Path"].ToString());
                            reportFile.WriteLine(quotVMno + "," + quotFilePath);
                        }
                    }
                    else if (dataGridViewSavedPaths.Visible)
                    {
                        DataTable dtSavedPaths = (DataTable)dataGridViewSavedPaths.DataSource;

                        // The column names read here must match those created in
                        // initSavedPathDtab.
                        reportFile.WriteLine("VM Number,Saved File Path");
                        foreach (DataRow drow in dtSavedPaths.Rows)
                        {
                            string quotVMno = UpdateValueAsCSV(drow["VM Number"].ToString());
                            string quotFilePath = UpdateValueAsCSV(drow["Saved File Path"].ToString());
                            reportFile.WriteLine(quotVMno + "," + quotFilePath);
                        }
                    }

                    //closing the file stream
                    if (reportFile != null)
                    {
                        reportFile.Close();
                        reportFile = null;
                    }
                    // Shown only after the writer is closed. It reports the final name, which may
                    // carry the numeric suffix.
                    GalneVan.Tools.SysUtil.ShowAlert("", "PrinoVex VMware Recovery",
                            "Extract report saved at : " + fileName, GalneVan.Tools.Choice.OK,
                            GalneVan.Tools.IconType.INFORMATION);
                }
                else
                {
                    //disposing saveVMReport after use
                    saveVMReport.Dispose();
                    saveVMReport = null;
                }
            }
            catch (Exception ex)
            {
                // Failures in the dialog, in creating the file or in writing are only logged, and
                // the success alert is skipped.
                GalneVan.Tools.SysForm.SysForm.m_objLogFile.LogError
                    ("ExtractionReport", "buttonSaveExport_Click", ex);
            }
        }

        /// <summary>
        /// To fix csv format by doubling quotes and wrapping the value in quotes
        /// </summary>
        private string UpdateValueAsCSV(string key)
        {
            // Null or empty input returns an empty, unquoted field, so the row keeps its comma
            // separators with nothing between them.
            string strValue = string.Empty;
            const string csvQuotes = "\"";

            if (string.IsNullOrEmpty(key))
            {
                return strValue;
            }

            try
            {
                // Embedded quotes are doubled and the whole value is wrapped in quotes. For
                // example, 12 becomes "12", and the text a"b becomes "a""b".
                strValue = key.Replace(csvQuotes, csvQuotes + csvQuotes);
                strValue = csvQuotes + strValue + csvQuotes;
            }
            catch (Exception) { }
            return strValue;
        }

        /// <summary>
        /// Adding row in the report.
        /// </summary>
        /// <param name="p_iVMNo">VM number</param>
        /// <param name="p_iSuccessCnt">Success count</param>
        /// <param name="p_iFailedCnt">Fail count</param>
        /// <param name="p_FailedFilePath">Path of a file that failed</param>
        /// <param name="p_SavedFilePath">Path of a file that was saved</param>
        internal bool addRow(int p_iVMNo, long p_iSuccessCnt, long p_iFailedCnt, string p_FailedFilePath, string p_SavedFilePath)
        {
            bool isAdded = false;
            try
            {
                DataRow[] existingRows = null;
                // This is an upsert keyed on VM number. Counts are replaced, not summed: a call
                // for VM 3 with 5 and 1 leaves 5 and 1 whatever was stored before, so each call
                // must carry the full counts so far.
                if (!RowExists(p_iVMNo, out existingRows))
                {
                    DataRow row = m_dtTableReport.NewRow();
                    row["VM Number"] = p_iVMNo;
                    row["Success Count"] = p_iSuccessCnt;
                    row["Fail Count"] = p_iFailedCnt;
                    m_dtTableReport.Rows.Add(row);
                }
                else
                {
                    // Only the first match is updated. This method adds a row only when none
                    // exists, so there is at most one row per VM.
                    existingRows[0]["Success Count"] = p_iSuccessCnt;
                    existingRows[0]["Fail Count"] = p_iFailedCnt;
                }

                // Paths are recorded independently of the counts. Each non-empty path appends one
                // row, so the same path passed twice appears twice.
                if (!string.IsNullOrEmpty(p_FailedFilePath))
                {
                    DataTable dtFailedPaths = null;
                    if (m_dictFailedPaths.TryGetValue(p_iVMNo, out dtFailedPaths))
                    {
                        AddFailedPathRow(p_iVMNo, p_FailedFilePath, dtFailedPaths);
                    }
                    else
                    {
                        // The table is created lazily, filled, and then registered under the VM
                        // number so later paths for that VM append to it.
                        dtFailedPaths = initFailedPathDtab(dtFailedPaths);
                        AddFailedPathRow(p_iVMNo, p_FailedFilePath, dtFailedPaths);
                        m_dictFailedPaths.Add(p_iVMNo, dtFailedPaths);
                    }
                }
                // A call may carry a failed path, a saved path, both or neither; each one is
                // handled by its own branch.
                if (!string.IsNullOrEmpty(p_SavedFilePath))
                {
                    DataTable dtSavedPaths = null;
                    if (m_dictSavedPaths.TryGetValue(p_iVMNo, out dtSavedPaths))
                    {
                        AddSavedPathRow(p_iVMNo, p_SavedFilePath, dtSavedPaths);
                    }
                    else
                    {
                        dtSavedPaths = initSavedPathDtab(dtSavedPaths);
                        AddSavedPathRow(p_iVMNo, p_SavedFilePath, dtSavedPaths);
                        m_dictSavedPaths.Add(p_iVMNo, dtSavedPaths);
                    }
                }
            }
            catch (Exception) { }
            return isAdded;
        }


        /// <summary>
        /// The argument is ignored and replaced by a fresh table. Its column names are the ones the
        /// save handler reads and the ones the detail grid builds its columns from when bound.
        /// </summary>
        private DataTable initSavedPathDtab(DataTable p_dtSavedPaths)
        {
            try
            {
                p_dtSavedPaths = new DataTable();
                p_dtSavedPaths.Columns.Add("VM Number", typeof(int));
                p_dtSavedPaths.Columns.Add("Saved File Path", typeof(string));
            }
            catch (Exception) { }
            return p_dtSavedPaths;
        }

        /// <summary>
        /// Same as initSavedPathDtab, but the second column is named Failed File Path.
        /// </summary>
        private DataTable initFailedPathDtab(DataTable p_dtFailedPaths)
        {
            try
            {
                p_dtFailedPaths = new DataTable();
                p_dtFailedPaths.Columns.Add("VM Number", typeof(int));
                p_dtFailedPaths.Columns.Add("Failed File Path", typeof(string));
            }
            catch (Exception) { }
            return p_dtFailedPaths;
        }

        /// <summary>
        /// The table must have been made by initFailedPathDtab; a missing column makes the add fail
        /// silently.
        /// </summary>
        private void AddFailedPathRow(int p_iVMNo, string p_FailedFilePath, DataTable dtFailedPaths)
        {
            try
            {
                DataRow newRow = dtFailedPaths.NewRow();
                newRow["VM Number"] = p_iVMNo;
                newRow["Failed File Path"] = p_FailedFilePath;
                dtFailedPaths.Rows.Add(newRow);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Same as AddFailedPathRow, for a table made by initSavedPathDtab.
        /// </summary>
        private void AddSavedPathRow(int p_iVMNo, string p_SavedFilePath, DataTable dtSavedPaths)
        {
            try
            {
                DataRow newRow = dtSavedPaths.NewRow();
                newRow["VM Number"] = p_iVMNo;
                newRow["Saved File Path"] = p_SavedFilePath;
                dtSavedPaths.Rows.Add(newRow);
            }
            catch (Exception) { }
        }

        private bool RowExists(int p_iVMNo, out DataRow[] p_result)
        {
            bool isPresent = false;
            p_result = null;
            try
            {
                if (m_dtTableReport != null)
                {
                    // Builds a DataTable filter such as [VM Number] = '7'. The quoted literal is
                    // converted to the int column type for the comparison.
                    string strQuery = "[VM Number] = '" + p_iVMNo + "'";
                    p_result = m_dtTableReport.Select(strQuery);

                    // p_result keeps every match. It stays null when the table is null or Select
                    // throws, and in both cases false is returned.
                    if (p_result != null && p_result.Length > 0)
                    {
                        isPresent = true;
                    }
                }
            }
            catch (Exception) { }
            return isPresent;
        }

        /// <summary>
        /// Remove row from Extraction Report.
        /// </summary>
        internal void ClearRows()
        {
            // Resets the summary data, both path dictionaries and all three grids, so the next
            // round of addRow calls starts empty.
            try
            {
                if (m_dtTableReport != null && m_dtTableReport.Rows.Count > 0)
                {
                    m_dtTableReport.Rows.Clear();
                }
                ClearDataGrid(dataGridViewReport);
                if (m_dictFailedPaths != null && m_dictFailedPaths.Count > 0)
                {
                    m_dictFailedPaths.Clear();
                }
                if (m_dictSavedPaths != null && m_dictSavedPaths.Count > 0) 
                {
                    m_dictSavedPaths.Clear();
                }
                // The dictionaries are already cleared, but ClearDataGrid still reaches the last
                // opened path table through the grid's DataSource and empties its rows.
                ClearDataGrid(dataGridViewFailedPaths);
                ClearDataGrid(dataGridViewSavedPaths);
            }
            catch (Exception) { }
        }

        private void ClearDataGrid(DataGridView p_dataGrid)
        {
            DataTable dtRows = null;
            // A grid bound to a DataTable, such as a detail grid after a link click, is emptied
            // through that table, because Rows.Clear is not allowed on a data-bound grid. After
            // that its Rows.Count is 0, so the second branch is skipped.
            if (p_dataGrid.DataSource != null)
            {
                dtRows = (DataTable)p_dataGrid.DataSource;
                dtRows.Rows.Clear();
            }
            p_dataGrid.Refresh();
            // The summary grid has no DataSource; its rows were added by hand, so they are removed
            // directly.
            if (p_dataGrid != null && p_dataGrid.Rows.Count > 0)
            {
                p_dataGrid.Rows.Clear();
            }
        }

        /// <summary>
        /// Load event of ExportReport which load data in data grid.
        /// </summary>
        private void ExportReport_Load(object sender, EventArgs e)
        {
            try
            {
                // The view is reset to the summary grid first, so the form opens on the summary
                // even if it was closed on a path list.
                btnBack_Click(sender, e);
                // The grid is filled by hand rather than bound so each count cell can be a link or
                // plain text per row. A count that fails to parse ends the loop, so later VMs are
                // left out and the error is logged.
                foreach (DataRow drow in m_dtTableReport.Rows)
                {
                    DataGridViewRow rowData = new DataGridViewRow();
                    DataGridViewCell cellData = new DataGridViewTextBoxCell();
                    cellData.Value = drow["VM Number"];
                    rowData.Cells.Add(cellData);

                    long successCnt = long.Parse(drow["Success Count"].ToString());
                    AddCellCheckingCnt(drow["Success Count"], rowData, successCnt);

                    long errCnt = long.Parse(drow["Fail Count"].ToString());
                    AddCellCheckingCnt(drow["Fail Count"], rowData, errCnt);

                    dataGridViewReport.Rows.Add(rowData);
                }
            }
            catch (Exception ex) 
            {
                GalneVan.Tools.SysForm.SysForm.m_objLogFile.LogError
                    ("ExtractionReport", "ExportReport_Load", ex);
            }
        }

        /// <summary>
        /// Convert the count as hyperlink for clicking.
        /// </summary>
        private bool AddCellCheckingCnt(object p_objValue, DataGridViewRow p_RowData, long p_lItemCnt)
        {
            bool isDone = false;
            DataGridViewLinkCell linkCellData = null;
            DataGridViewCell cellData = null;
            try
            {
                // A zero count becomes a plain text cell, so nothing looks clickable. For example,
                // 4 saved and 0 failed shows a link 4 and a plain 0. A click on a plain cell still
                // reaches dataGridViewReport_CellClick, which changes the view only if that VM has
                // recorded paths.
                if (p_lItemCnt == 0)
                {
                    cellData = new DataGridViewTextBoxCell();
                    cellData.Value = p_objValue;
                    p_RowData.Cells.Add(cellData);
                    isDone = true;
                }
                else
                {
                    linkCellData = new DataGridViewLinkCell();
                    linkCellData.Value = p_objValue;
                    linkCellData.ActiveLinkColor = Color.Blue;

                    p_RowData.Cells.Add(linkCellData);
                    isDone = true;
                }
            }
            catch (Exception ex) 
            {
                GalneVan.Tools.SysForm.SysForm.m_objLogFile.LogError
                    ("ExtractionReport", "AddCellCheckingCnt", ex);
            }

            return isDone;
        }
        /// <summary>
        /// Adding Link type column in the target data grid.
        /// </summary>
        /// <param name="p_dataGrid">target datagrid</param>
        /// <param name="p_ColName">column name</param>
        private void AddLinkColumn(DataGridView p_dataGrid, string p_ColName)
        {
            try
            {
                DataGridViewLinkColumn dataLink = null;
                dataLink = new DataGridViewLinkColumn();
                dataLink.HeaderText = p_ColName;
                // Added before the link settings: Mono's setters fail on a column outside a grid.
                if (!p_dataGrid.Columns.Contains(p_ColName))
                {
                    p_dataGrid.Columns.Add(dataLink);
                }
                // These settings are applied after the column has been added to the grid.
                dataLink.UseColumnTextForLinkValue = true;
                dataLink.Text = p_ColName;
                dataLink.ActiveLinkColor = Color.White;
                dataLink.LinkBehavior = LinkBehavior.SystemDefault;
                dataLink.LinkColor = Color.Blue;
                dataLink.TrackVisitedState = true;
                dataLink.VisitedLinkColor = Color.YellowGreen;

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Update the content of data grid, if user click on Link of Success or Fail count.
        /// </summary>
        private void dataGridViewReport_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row -1 is the header row. Clicks on column 0 (VM Number) match no case and do
                // nothing.
                if (e.RowIndex != -1)
                {
                    string strVMNo = Convert.ToString(dataGridViewReport.Rows[e.RowIndex].Cells[0].Value);
                    int iKeyVMNo = 0;
                    DataTable dtFailedPaths = null;
                    DataTable dtSavedPaths = null;
                    // Indexes follow the constructor's column order: 1 is Success Count and opens
                    // saved paths, 2 is Fail Count and opens failed paths.
                    switch (e.ColumnIndex)
                    {
                        case 1://Saved Paths
                            dtSavedPaths = null;
                            if (int.TryParse(strVMNo, out iKeyVMNo))
                            {
                                // A VM with no recorded paths gets an empty table, which
                                // LoadSavedPaths ignores, so the summary stays shown. An
                                // unparsable VM number leaves the table null, with the same
                                // result.
                                if (!m_dictSavedPaths.TryGetValue(iKeyVMNo, out dtSavedPaths))
                                {
                                    dtSavedPaths = initSavedPathDtab(dtSavedPaths);
                                }
                            }
                            LoadSavedPaths(dtSavedPaths);
                            break;
                        
                        case 2://failed paths
                            dtFailedPaths = null;
                            if (int.TryParse(strVMNo, out iKeyVMNo))
                            {
                                // Same fallback as the saved case. A Fail Count above zero with no
                                // failed paths recorded leaves the summary in view.
                                if (!m_dictFailedPaths.TryGetValue(iKeyVMNo, out dtFailedPaths))
                                {
                                    dtFailedPaths = initFailedPathDtab(dtFailedPaths);
                                }
                            }
                            LoadFailedPaths(dtFailedPaths);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                GalneVan.Tools.SysForm.SysForm.m_objLogFile.LogError
                    ("ExtractionReport", "dataGridViewReport_CellClick", ex);
            }
        }

        private void LoadFailedPaths(DataTable dtFailedPaths)
        {
            try
            {
                // Only a non-empty table switches the view: the summary and saved grids are
                // hidden, Back is shown and the table is bound. From then on, Save writes this
                // VM's failed paths.
                if (dtFailedPaths != null && dtFailedPaths.Rows.Count > 0)
                {
                    dataGridViewSavedPaths.Visible = dataGridViewReport.Visible = false;
                    btnBack.Visible = dataGridViewFailedPaths.Visible = true;
                    dataGridViewFailedPaths.DataSource = dtFailedPaths;
                    dataGridViewFailedPaths.Refresh();
                }
            }
            catch (Exception ex)
            {
                GalneVan.Tools.SysForm.SysForm.m_objLogFile.LogError
                    ("ExtractionReport", "LoadFailedPaths", ex);
            }
        }

        private void LoadSavedPaths(DataTable dtSavedPaths)
        {
            try
            {
                // Mirror of LoadFailedPaths. It hides the summary and failed grids, so the
                // one-visible-grid rule still holds.
                if (dtSavedPaths != null && dtSavedPaths.Rows.Count > 0)
                {
                    dataGridViewFailedPaths.Visible = dataGridViewReport.Visible = false;
                    btnBack.Visible = dataGridViewSavedPaths.Visible = true;
                    dataGridViewSavedPaths.DataSource = dtSavedPaths;
                    dataGridViewSavedPaths.Refresh();
                }
            }
            catch (Exception ex)
            {
                GalneVan.Tools.SysForm.SysForm.m_objLogFile.LogError
                    ("ExtractionReport", "LoadSavedPaths", ex);
            }
        }

        /// <summary>
        /// Check whether there is any count exist or not.
        /// </summary>
        internal bool hasData()
        {
            bool isPresent = false;
            try
            {
                // True once addRow has stored at least one VM row. Count values are not checked,
                // so a VM with zero successes and zero failures still counts.
                if (m_dtTableReport != null && m_dtTableReport.Rows.Count > 0)
                {
                    isPresent = true;
                }
            }
            catch (Exception ex)
            {
                GalneVan.Tools.SysForm.SysForm.m_objLogFile.LogError
                    ("ExtractionReport", "hasData", ex);
            }
            return isPresent;
        }

        /// <summary>
        /// To Back to the root view from whitch click on any hyperlink
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Restores the summary view. The detail grids keep their DataSource while hidden,
                // and the next link click rebinds them.
                dataGridViewReport.Visible = true;
                btnBack.Visible = dataGridViewFailedPaths.Visible = false;
                dataGridViewSavedPaths.Visible = false;
            }
            catch (Exception) { }
        }
        #endregion
    }
}
