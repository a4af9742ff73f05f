/*
 * Helper supports a disk-recovery UI: it builds a file DataTable and a grid whose columns share
 * its names, fills rows from SysFile objects and reads checked rows back as SysFileID lists. It
 * previews a selected file in a WebBrowser by raising eExtractFile to get an extracted path on
 * disk, which must therefore be subscribed first. It also lists fixed drives after filtering them
 * through QueryDosDevice, reads quoted values from a .vmx file and collects checked tree folder
 * IDs. Every method with a body except the static constructor catches its own exceptions, logging
 * them or not, and returns its default result.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TORTEZA.SysDiskItems;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Tools.SysTreeView;
using System.Runtime.CompilerServices;

namespace PrinoVex.VMwareRecovery.Classes
{
    class Helper
    {
        /// <summary>
        /// A subscriber receives the file's ID and display name and must set the out parameter to
        /// the path of the extracted copy, which ShowSavedFile then opens.
        /// </summary>
        internal delegate void extractFileHandler(SysFileID p_objSysFileID, string p_FileName, out string p_ExtractedFilePath);
        /// <summary>
        /// PreviewSelRows shows a preview only when at least one handler is attached; with none,
        /// the browser is left as it was.
        /// </summary>
        internal event extractFileHandler eExtractFile;
        /// <summary>
        /// Static, so every Helper instance logs through the one logger created in the static
        /// constructor.
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile;
        private FileStream m_fileStrmDoc;

        /// <summary>
        /// Win32 call that writes the device target of a drive name such as "C:" into lpTargetPath;
        /// GetMountPoint reads only that buffer, not the return value.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern uint QueryDosDevice(string lpDeviceName, StringBuilder lpTargetPath, int ucchMax);

        /// <summary>
        /// Runs once before Helper is first used, so m_objLogFile is ready before any method tries
        /// to log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Helper()
        {
            m_objLogFile = new Logger.ExceptionLogger("");
        }

        /// <summary>
        /// Shortens long paths for display to the first 33 characters plus "...", so the result is
        /// at most 36 characters; a null path throws inside the try and is returned as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string getShortPath(string p_Path)
        {
            string lShortPath = p_Path;
            try
            {
                // Example: a 40-character path keeps characters 0 to 32 and gains "...", while a
                // path of exactly 33 characters comes back unchanged.
                if (p_Path.Length > 33)
                {
                    lShortPath = p_Path.Substring(0, 33) + "...";
                }
            }
            catch (Exception)
            {
            }
            return lShortPath;
        }

        /// <summary>
        /// Updates check box
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateCheckBoxUsingRowCnt(DataTable p_dtTblSrc, ref System.Windows.Forms.CheckBox p_chkBox)
        {
            try
            {
                // With rows present the box is enabled, and it is checked only when every row is
                // checked; if some row is unchecked, Checked is not cleared here, so the box keeps
                // its current state.
                if (p_dtTblSrc != null && p_dtTblSrc.Rows.Count > 0)
                {
                    if (p_chkBox != null)
                    {
                        p_chkBox.Enabled = true;
                    }
                    if (IfAllChecked(p_dtTblSrc))
                    {
                        p_chkBox.Checked = true;
                    }
                }

                // An empty table disables and clears the box, while a null table leaves it
                // untouched.
                if (p_dtTblSrc != null && p_dtTblSrc.Rows.Count == 0 && p_chkBox != null)
                {
                    p_chkBox.Enabled = false;
                    p_chkBox.Checked = false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "UpdateCheckBoxUsingRowCnt", ex);
            }
        }

        /// <summary>
        /// Reads the " " column of each row as a bool and stops at the first false; an empty table
        /// yields true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IfAllChecked(DataTable p_dtTableSrc)
        {
            bool lblAllChecked = true;
            try
            {
                for (int i = 0; i < p_dtTableSrc.Rows.Count; i++)
                {
                    // A DBNull or non-bool cell makes this cast throw; the exception is logged and
                    // the flag still holds true unless an earlier row was unchecked.
                    if (false == (bool)p_dtTableSrc.Rows[i][" "])
                    {
                        lblAllChecked = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "IfAllChecked", ex);
            }
            return lblAllChecked;
        }
        
        /// <summary>
        /// Places the caller's check box over the header cell of column 0 (row index -1 is the
        /// header row) as an 18×18 control offset 8 pixels right and 2 down, adding it to the
        /// grid's child controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void addCheckBox(ref CheckBox ckBox, ref SysDataGridView p_DataGridView)
        {
            try
            {
                Rectangle r1 = p_DataGridView.GetCellDisplayRectangle(0, -1, true);
                ckBox.Size = new Size(18, 18);
                ckBox.BackColor = Color.Transparent;
                ckBox.Location = r1.Location;
                ckBox.Location = new Point(r1.Location.X + 8, r1.Location.Y + 2);
                p_DataGridView.Controls.Add(ckBox);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "addCheckBox", ex);
            }
        }

        /// <summary>
        /// Replaces each character from Path.GetInvalidPathChars with '_', so the length stays the
        /// same; a null input throws inside the try and is returned as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string removeInvalidPathChars(string p_inputStr)
        {
            try
            {
                char[] lchrInvalidChars = Path.GetInvalidPathChars();
                foreach (char lInvalidChar in lchrInvalidChars)
                {
                    p_inputStr = p_inputStr.Replace(lInvalidChar, '_');
                }
            }
            catch (Exception)
            {
            }
            return p_inputStr;
        }

        /// <summary>
        /// The names here must match the columns created by initFilesTable, because each grid
        /// column binds to the table column of the same name through DataPropertyName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddColsToDataGrid(ref SysDataGridView p_dataGrid)
        {
            try
            {
                addCheckBoxColumn(p_dataGrid, " ", true);
                addTextBoxColumn(p_dataGrid, "Name", true);
                addTextBoxColumn(p_dataGrid, "Created Date", true);
                addTextBoxColumn(p_dataGrid, "Modified Date", true);
                addTextBoxColumn(p_dataGrid, "Last Access", true);
                addTextBoxColumn(p_dataGrid, "Location", true);
                addTextBoxColumn(p_dataGrid, "Size (Bytes)", true);
                // File_ID holds the serialized file ID used by getSelectedIds and PreviewSelRows,
                // so it is present but not shown.
                addTextBoxColumn(p_dataGrid, "File_ID", false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates a bound check-box column; the header text is four spaces, leaving the header
        /// blank, and AutoSizeMode ColumnHeader sizes the column from that header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void addCheckBoxColumn(SysDataGridView p_dataGrid, string ColumnName, bool p_bVisible)
        {
            try
            {
                DataGridViewCheckBoxColumn cellDataColumnCheckBox = new DataGridViewCheckBoxColumn();
                cellDataColumnCheckBox.Name = ColumnName;
                cellDataColumnCheckBox.Visible = p_bVisible;
                cellDataColumnCheckBox.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                cellDataColumnCheckBox.DataPropertyName = ColumnName;
                cellDataColumnCheckBox.HeaderText = "    ";
                cellDataColumnCheckBox.Name = ColumnName;
                p_dataGrid.Columns.Add(cellDataColumnCheckBox);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates a bound text column whose name, data property and header text are all
        /// ColumnName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void addTextBoxColumn(SysDataGridView p_dataGrid, string ColumnName, bool visible)
        {
            try
            {
                DataGridViewTextBoxColumn cellDataColumnBox = new DataGridViewTextBoxColumn();
                cellDataColumnBox.Name = ColumnName;
                cellDataColumnBox.Visible = visible;
                cellDataColumnBox.DataPropertyName = ColumnName;
                cellDataColumnBox.HeaderText = ColumnName;
                
                cellDataColumnBox.Name = ColumnName;
                p_dataGrid.Columns.Add(cellDataColumnBox);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Replaces the caller's reference with a new empty table, so every Contains check passes
        /// and all eight columns are always added; the column types (bool, DateTime, long, string)
        /// are what AddRow's values must fit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void initFilesTable(ref DataTable p_dataTable)
        {
            try
            {
                p_dataTable = new DataTable();
                if (false == p_dataTable.Columns.Contains(" "))
                {
                    p_dataTable.Columns.Add(" ", typeof(bool));
                }
                if (false == p_dataTable.Columns.Contains("Name"))
                {
                    p_dataTable.Columns.Add("Name", typeof(string));
                }
                if (false == p_dataTable.Columns.Contains("Created Date"))
                {
                    p_dataTable.Columns.Add("Created Date", typeof(DateTime));
                }
                if (false == p_dataTable.Columns.Contains("Modified Date"))
                {
                    p_dataTable.Columns.Add("Modified Date", typeof(DateTime));
                }
                if (false == p_dataTable.Columns.Contains("Last Access"))
                {
                    p_dataTable.Columns.Add("Last Access", typeof(DateTime));
                }
                if (false == p_dataTable.Columns.Contains("Location"))
                {
                    p_dataTable.Columns.Add("Location", typeof(string));
                }
                if (false == p_dataTable.Columns.Contains("Size (Bytes)"))
                {
                    p_dataTable.Columns.Add("Size (Bytes)", typeof(long));
                }
                if (false == p_dataTable.Columns.Contains("File_ID"))
                {
                    p_dataTable.Columns.Add("File_ID", typeof(String));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// After binding, sets the check column to 25 pixels and hides File_ID whatever the
        /// column's earlier visibility, then repaints the grid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DataBindingComplete(ref SysDataGridView p_dataGrid)
        {
            try
            {
                foreach (DataGridViewColumn col in p_dataGrid.Columns)
                {
                    if (" " == col.Name)
                    {
                        col.Width = 25;
                    }
                    if ("File_ID" == col.Name)
                    {
                        col.Visible = false;
                    }
                }
                p_dataGrid.Refresh();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "DataBindingComplete", ex);
            }
        }

        /// <summary>
        /// Fills one row from a SysFile, with the check state taken from the caller's selection
        /// flag; because Rows.Add comes last, any failing assignment logs the error and no partial
        /// row is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddRow(ref DataTable filesTable, SysFile p_objFile, bool p_bSelNodeStatus)
        {
            try
            {
                DataRow row = filesTable.NewRow();
                row[" "] = p_bSelNodeStatus;
                row["Name"] = p_objFile.FileNameLong;
                row["Created Date"] = p_objFile.Created;
                row["Modified Date"] = p_objFile.Modified;
                row["Last Access"] = p_objFile.LastAccess;
                row["Location"] = p_objFile.Location;
                row["Size (Bytes)"] = p_objFile.Size;
                // The ID is stored as a string so that getSelectedIds and PreviewSelRows can
                // rebuild it with StringToID.
                row["File_ID"] = p_objFile.m_objFileID.IDToString();
                filesTable.Rows.Add(row);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "AddRow", ex);
            }
        }

        /// <summary>
        /// Walks every grid row and rebuilds a SysFileID from File_ID for each row whose " " cell
        /// is true, keeping grid order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ArrayList getSelectedIds(ref SysDataGridView dataGridView)
        {
            ArrayList lAlFileIds = new ArrayList();
            try
            {
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    string strFileID = (string)row.Cells["File_ID"].Value;
                    // A null or non-bool cell makes this cast throw, which ends the whole loop;
                    // the IDs gathered before that row are still returned.
                    bool CheckState = (bool)row.Cells[" "].Value;
                    if (CheckState)
                    {
                        SysFileID objFileID = new SysFileID();
                        objFileID = objFileID.StringToID(strFileID);
                        lAlFileIds.Add(objFileID);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "getSelectedIds", ex);
            }
            return lAlFileIds;
        }

        /// <summary>
        /// Returns everything from the last dot onward, lowercased: "Photo.JPG" gives ".jpg",
        /// "a.tar.gz" gives ".gz", "name." gives ".", and a name with no dot or a null name gives
        /// "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetExtension(string p_FileName)
        {
            string lExtension = string.Empty;
            try
            {
                string lstrSeperator = ".";
                if (null != p_FileName && p_FileName.Contains(lstrSeperator))
                {
                    int lindexSeparator = p_FileName.LastIndexOf(lstrSeperator);
                    lExtension = p_FileName.Substring(lindexSeparator);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "GetExtension", ex);
            }
            return lExtension.ToLower();
        }

        /// <summary>
        /// Compares the lowercased extension from GetExtension with a fixed list;
        /// ArrayList.Contains compares exactly, which works because GetExtension already
        /// lowercases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsPreviewSupported(string FileName)
        {
            bool lIsPrevSupported = false;
            ArrayList lArrayFormatList = null;
            try
            {
                string lExtension = GetExtension(FileName);
                if (!string.IsNullOrEmpty(lExtension))
                {
                    lArrayFormatList = new ArrayList() { ".txt", ".jpg", ".htm", ".ico", ".html", ".log", ".ini", ".xml", ".gif", ".bmp", ".png", ".jpeg" };
                    if (lArrayFormatList.Contains(lExtension))
                    {
                        lIsPrevSupported = true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "IsPreviewSupported", ex);
            }
            return lIsPrevSupported;
        }

        /// <summary>
        /// Image extensions, compared case-insensitively, are shown through an img tag that points
        /// at the file path; any other file is read as text and set as the document, so HTML
        /// renders and plain text is shown as HTML content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShowSavedFile(string ExtractedFilePath, WebBrowser p_webBrowse)
        {
            try
            {
                if (ExtractedFilePath.EndsWith(".jpg", StringComparison.CurrentCultureIgnoreCase) || ExtractedFilePath.EndsWith(".gif", StringComparison.CurrentCultureIgnoreCase) || ExtractedFilePath.EndsWith(".bmp", StringComparison.CurrentCultureIgnoreCase) || ExtractedFilePath.EndsWith(".ico", StringComparison.CurrentCultureIgnoreCase) || ExtractedFilePath.EndsWith(".png", StringComparison.CurrentCultureIgnoreCase) || ExtractedFilePath.EndsWith(".jpeg", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The path is inserted into the markup as it is, so the browser resolves it as
                    // a local file reference.
                    p_webBrowse.DocumentText = "<html><body><img src= \"" + ExtractedFilePath + "\">" + "</body></html>";
                }
                else
                {
                    p_webBrowse.DocumentText = System.IO.File.ReadAllText(ExtractedFilePath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "ShowSavedFile", ex);
            }
        }

        /// <summary>
        /// A null row changes nothing; an unsupported name clears the browser; a supported name
        /// rebuilds the file ID from File_ID and asks the eExtractFile handler for an extracted
        /// path before showing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void PreviewSelRows(DataGridViewRow Row, WebBrowser p_webBrowser)
        {
            try
            {
                if (null != Row)
                {
                    string strFileID = (string)Row.Cells["File_ID"].Value;
                    string strFileName = (string)Row.Cells["Name"].Value;
                    if (IsPreviewSupported(strFileName))
                    {
                        SysFileID objFileID = new SysFileID();
                        objFileID = objFileID.StringToID(strFileID);
                        string lstrExtractedFilePath = string.Empty;
                        if (null != eExtractFile)
                        {
                            // The handler must assign lstrExtractedFilePath; ShowSavedFile opens
                            // whatever path comes back, and a failure there is logged inside
                            // ShowSavedFile.
                            eExtractFile.Invoke(objFileID, strFileName, out lstrExtractedFilePath);
                            ShowSavedFile(lstrExtractedFilePath, p_webBrowser);
                        }
                    }
                    else
                    {
                        p_webBrowser.DocumentText = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "PreviwSelRows", ex);
            }
        }

        /// <summary>
        /// Keeps only drives of type Fixed for which GetMountPoint returns a non-empty value, and
        /// strips backslashes so "C:\" is stored as "C:".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ArrayList getFixedDrives()
        {
            ArrayList lArrFixedDrives = new ArrayList();
            try
            {
                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                string lstrDrive = string.Empty;
                foreach (DriveInfo itrDrive in drives)
                {
                    lstrDrive = string.Empty;
                    // GetMountPoint returns null after an exception and "" for a drive whose
                    // target is a path; IsNullOrEmpty excludes both.
                    if (itrDrive.DriveType == DriveType.Fixed && !string.IsNullOrEmpty(GetMountPoint(itrDrive.Name)))
                    {
                        lstrDrive = itrDrive.Name;
                        lstrDrive = lstrDrive.Replace("\\", string.Empty);
                        lArrFixedDrives.Add(lstrDrive);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "getFixedDrives", ex);
            }
            return lArrFixedDrives;
        }

        /// <summary>
        /// Returns the input unchanged for an ordinary volume and "" when the drive's device target
        /// contains "\??\", as with a drive created by subst; after an exception it returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetMountPoint(string p_MountPath)
        {
            String lMountPath = null;
            try
            {
                StringBuilder lTargetPath = new StringBuilder(250);
                // The root "C:\" becomes "C:", the form QueryDosDevice expects; a path with no
                // root gives "", the query is skipped, the buffer stays empty and the input is
                // returned.
                string lDrivePath = Path.GetPathRoot(p_MountPath).Replace("\\", "");
                if (false == string.IsNullOrEmpty(lDrivePath))
                {
                    // The buffer holds up to 250 characters.
                    QueryDosDevice(lDrivePath, lTargetPath, 250);
                }
                if (lTargetPath.ToString().Contains("\\??\\"))
                {
                    lMountPath = string.Empty;
                }
                else
                {
                    lMountPath = p_MountPath;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "GetMountPoint", ex.Message);
            }
            return lMountPath;
        }

        /// <summary>
        /// Re-checks each stored drive name and appends "\" so the combo box shows roots again,
        /// e.g. "C:" becomes "C:\"; when the combo box is null, no item is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void addFixedDrivesToComboBox(ref ComboBox ComboBoxPartition, ArrayList p_arrFixedDrives)
        {
            try
            {
                foreach (string strFixedDrive in p_arrFixedDrives)
                {
                    if (false == string.IsNullOrEmpty(GetMountPoint(strFixedDrive)) && null != ComboBoxPartition)
                    {
                        ComboBoxPartition.Items.Add(strFixedDrive + "\\");
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "addFixedDrivesToComboBox", ex);
            }
        }

        /// <summary>
        /// Returns the text between the first two double quotes: `key = "Windows 10"` gives Windows
        /// 10, `""` gives "", and text with fewer than two quotes gives "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string getDoubleQuottedString(string p_strToParse)
        {
            string lDestinationstr = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(p_strToParse))
                {
                    string SeperatorText = "\"";
                    int firstQuoteIndex = -1;
                    int secondQuoteIndex = -1;
                    int lenthToDisplay = 0;
                    firstQuoteIndex = p_strToParse.IndexOf(SeperatorText);
                    if (-1 != firstQuoteIndex)
                    {
                        // Moving past the opening quote makes the second search start after it and
                        // keeps the quote out of the result.
                        firstQuoteIndex++; //get rid of first quote 
                        secondQuoteIndex = p_strToParse.IndexOf(SeperatorText, firstQuoteIndex);
                        if (-1 != secondQuoteIndex)
                        {
                            lenthToDisplay = secondQuoteIndex - firstQuoteIndex;
                            lDestinationstr = p_strToParse.Substring(firstQuoteIndex, lenthToDisplay);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "getDoubleQuottedString", ex);
            }
            return lDestinationstr;
        }

        /// <summary>
        /// Gets the value for corresponding key from VMX file based on key
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string getValueFrmVMX(string p_VMFolderPath, string p_Key)
        {
            String lValueToReturn = string.Empty;
            try
            {
                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(p_VMFolderPath);
                FileInfo[] FilesVMX = Array.FindAll(dirInfo.GetFiles(), f => f.Name.EndsWith(".vmx", StringComparison.OrdinalIgnoreCase));
                if (null != FilesVMX && FilesVMX.Length > 0)
                {
                    FileInfo fileVMXInfo = FilesVMX[0];
                    string[] lines = System.IO.File.ReadAllLines(fileVMXInfo.FullName);
                    foreach (string line in lines)
                    {
                        // This is a plain prefix match, so a key that starts another key's name
                        // also matches that line; the first such line in file order wins.
                        if (line.StartsWith(p_Key))
                        {
                            lValueToReturn = getDoubleQuottedString(line);
                            break;
                        }
                    }
                }
                else
                {
                    m_objLogFile.LogError("Helper", "getValueFrmVMX", ".vmx file not found =>" + p_VMFolderPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "getValueFrmVMX", ex);
            }
            return lValueToReturn;
        }

        /// <summary>
        /// Descends through the tree, taking at each shallower level the first node's children,
        /// until it finds the node at p_iNodeLevel whose position in its collection equals
        /// p_iNodeIndex, and returns that node's children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TreeNodeCollection GetNodeCollectionAt(int p_iNodeLevel, int p_iNodeIndex, ref SysTreeView p_sysTreeView)
        {
            TreeNodeCollection currColl = p_sysTreeView.Nodes;
            try
            {
                for (int nodeIndex = 0; nodeIndex < currColl.Count; nodeIndex++)
                {
                    TreeNode nodeObj = currColl[nodeIndex];
                    if (nodeObj.Level == p_iNodeLevel && nodeIndex == p_iNodeIndex)
                    {
                        currColl = nodeObj.Nodes;
                        break;
                    }
                    else if (nodeObj.Level < p_iNodeLevel)
                    {
                        // Setting the index to -1 restarts the scan at 0 in the child collection
                        // after the loop's increment. Example: level 1, index 2 descends from the
                        // first root into its children and returns the children of the third
                        // child.
                        currColl = nodeObj.Nodes;
                        nodeIndex = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "GetNodeCollectionAt", ex);
            }
            // If no node matches, the result is the last collection scanned, or the roots when the
            // tree is empty.
            return currColl;
        }

        /// <summary>
        /// Returns the FolderIDs of every checked node below the root level, in depth-first
        /// pre-order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ArrayList GetSelectedFolderIds(ref SysTreeView p_sysTreeView)
        {
            ArrayList lArrSelFolderIds = new ArrayList();
            try
            {
                findSelectedNodesRecursively(p_sysTreeView.Nodes, ref lArrSelFolderIds);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "GetSelectedFolderIds", ex);
            }
            return lArrSelFolderIds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void findSelectedNodesRecursively(TreeNodeCollection SubNodeColl, ref ArrayList arrSelFolderIds)
        {
            try
            {
                foreach (TreeNode nodeObj in SubNodeColl)
                {
                    // Root nodes (level 0) are skipped even when checked, and each node's Tag must
                    // be the string form of a FolderID.
                    if (null != nodeObj.Tag && nodeObj.Checked && nodeObj.Level >= 1)
                    {
                        string strFolderId = (string)nodeObj.Tag;
                        FolderID objFolderID = new FolderID();
                        objFolderID = objFolderID.StringToID(strFolderId);
                        arrSelFolderIds.Add(objFolderID);
                    }
                    // Children are visited whether or not the parent is checked; an exception in a
                    // child collection is caught in that call, so the parent's loop goes on with
                    // the next sibling.
                    if (null != nodeObj.Nodes && nodeObj.Nodes.Count > 0)
                    {
                        findSelectedNodesRecursively(nodeObj.Nodes, ref arrSelFolderIds);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "findSelectedNodesRecursively", ex);
            }
        }

        /// <summary>
        /// Returns true when the folder's top-level files include one whose name ends with
        /// p_FileExtension, compared case-insensitively; a missing or unreadable folder logs the
        /// error and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Exists(string p_FolderPath, string p_FileExtension)
        {
            bool bExists = false;
            DirectoryInfo dirInfo = null;
            FileInfo[] Files = null;
            try
            {
                dirInfo = new System.IO.DirectoryInfo(p_FolderPath);
                Files = Array.FindAll(dirInfo.GetFiles(), f => f.Name.EndsWith(p_FileExtension, StringComparison.OrdinalIgnoreCase));
                if (null != Files && Files.Length > 0)
                {
                    bExists = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("Helper", "Exists", ex);
            }
            return bExists;
        }
    }
}
