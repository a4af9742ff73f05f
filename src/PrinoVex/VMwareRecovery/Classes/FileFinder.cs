/*
 * Recursively scans a list of root folders for files whose names end with a given extension. Each
 * match is recorded as a row (name, full path, size) in a shared DataTable, and a FileFound event
 * is raised for it. Search resets the stop flag, makes sure the columns exist and clears old rows,
 * then SearchLocalMachine walks each root through the recursive SearchDirectory. StopSearch sets a
 * flag that is checked between roots and between folders, so a running search can end early and
 * keep the rows it has already found. Failures are logged through one static logger or swallowed,
 * so a single unreadable folder does not end the scan.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;

namespace PrinoVex.VMwareRecovery.Classes
{
    /// <summary>
    /// FileFinder writes these same names as literal strings, so renaming a constant here alone
    /// does not change the table's columns.
    /// </summary>
    public class FileInfoColumns
    {
        public const string FILE_NAME = "File name";
        public const string FILE_PATH = "File path";
        public const string FILE_SIZE = "File size";
    }

    /// <summary>
    /// Event payload whose values are copied from the DataTable row just added for the found file.
    /// </summary>
    public class FileFoundEventArgs : EventArgs
    {
        private string m_strFileName;

        public string FileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strFileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strFileName = value; }
        }

        private string m_strFilePath;

        public string FilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strFilePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strFilePath = value; }
        }

        private long m_lFileSize;

        public long FileSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_lFileSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_lFileSize = value; }
        }
    }

    public class FileFinder
    {
        /// <summary>
        /// Shared by every FileFinder instance and created once by the static constructor.
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile;
        /// <summary>
        /// Reset to false at the start of each Search and read between roots and between folders,
        /// so a stop takes effect at the next folder boundary.
        /// </summary>
        private bool m_blStopFlag = false;

        public delegate void OnFileFound(object sender, FileFoundEventArgs e);
        public event OnFileFound FileFound;
        /// <summary>
        /// The same table instance is returned by every Search and cleared at the start of the next
        /// one, so a caller holding an earlier result sees it emptied.
        /// </summary>
        internal DataTable m_dtTableFiles;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FileFinder()
        {
            m_objLogFile = new Logger.ExceptionLogger("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileFinder()
        {
            m_dtTableFiles = new DataTable();
            log4net.Config.XmlConfigurator.Configure();          
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable Search(string p_strExtension, ArrayList p_LstDriveLst)
        {
            // On an empty extension or no roots, the table is returned untouched. That can mean
            // last search's rows, or a table with no columns if Search has not yet run.
            if (string.IsNullOrEmpty(p_strExtension) || (null == p_LstDriveLst) || p_LstDriveLst.Count == 0)
            {
                return m_dtTableFiles;
            }
            try
            {
                m_blStopFlag = false;
                // Columns are added only when missing, so repeated searches keep one schema and
                // only the rows are cleared.
                addColumns();
                if (null != m_dtTableFiles && m_dtTableFiles.Rows.Count > 0)
                {
                    m_dtTableFiles.Rows.Clear();
                }
                SearchLocalMachine(p_strExtension, p_LstDriveLst);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FileFinder", "Search", ex);
            }
            return m_dtTableFiles;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addColumns()
        {
            try
            {
                if (null == m_dtTableFiles)
                {
                    m_dtTableFiles = new DataTable();
                }
                if (false == m_dtTableFiles.Columns.Contains("File name"))
                {
                    m_dtTableFiles.Columns.Add("File name", typeof(string));
                }
                if (false == m_dtTableFiles.Columns.Contains("File path"))
                {
                    m_dtTableFiles.Columns.Add("File path", typeof(string));
                }
                if (false == m_dtTableFiles.Columns.Contains("File size"))
                {
                    m_dtTableFiles.Columns.Add("File size", typeof(long));
                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopSearch()
        {
            try
            {
                m_blStopFlag = true;
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Boolean SearchLocalMachine(string p_strExtension, ArrayList p_LstDriveLst)
        {
            bool blRetVal = false;
            DirectoryInfo dInfo = null;
            try
            {
                foreach (string strDrive in p_LstDriveLst)
                {
                    if (m_blStopFlag) break;
                    dInfo = new DirectoryInfo(strDrive);
                    try
                    {
                        // An extension ".vmx" becomes the pattern "*.vmx", and SearchDirectory
                        // strips the star again before matching. The inner try lets a missing or
                        // unreadable root be skipped so the next root still runs.
                        SearchDirectory(new DirectoryInfo[] { dInfo }, "*" + p_strExtension);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FileFinder", "SearchLocalMachine", ex);
                blRetVal = false;
            }
            return blRetVal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SearchDirectory(DirectoryInfo[] p_arrDirInfo, string p_strExtension)
        {
            FileInfo[] arrFiles = null;
            DirectoryInfo[] subDirs = null;
            try
            {
                foreach (DirectoryInfo dirInfo in p_arrDirInfo)
                {
                    if (m_blStopFlag) break;
                    // Skipping reparse points keeps the walk from following junctions or links,
                    // which could revisit folders or recurse without end.
                    if ((dirInfo.Attributes & FileAttributes.ReparsePoint) != 0) continue;
                    try
                    {
                        // Matching is a case-insensitive suffix test: pattern "*.vmx" checks for
                        // ".vmx", so "Disk.VMX" matches. If GetFiles throws, arrFiles stays null
                        // and only this folder's files are skipped; its subfolders are still
                        // searched.
                        arrFiles = Array.FindAll(dirInfo.GetFiles(), f => f.Name.EndsWith(p_strExtension.TrimStart('*'), StringComparison.OrdinalIgnoreCase));
                    }
                    catch (Exception)
                    {
                    }
                    if (null != arrFiles && arrFiles.Length > 0)
                    {
                        foreach (FileInfo currFile in arrFiles)
                        {
                            addRow(currFile);
                            // The row raised is the last one in the table, which is the row addRow
                            // just appended.
                            RaiseFileFoundEvent(m_dtTableFiles.Rows[m_dtTableFiles.Rows.Count - 1]);
                        }
                    }
                    try
                    {
                        subDirs = dirInfo.GetDirectories();
                    }
                    catch (Exception)
                    {
                    }
                    if (null != subDirs && subDirs.Length > 0)
                    {
                        // Depth-first recursion, so a folder's own files are listed before those
                        // of its subfolders. Stack depth grows with folder nesting.
                        SearchDirectory(subDirs, p_strExtension);
                    }
                    // Cleared so that if GetFiles or GetDirectories fails on the next sibling, the
                    // arrays from this folder are not reused.
                    subDirs = null;
                    arrFiles = null;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FileFinder", "SearchDirectory", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addRow(FileInfo currFile)
        {
            try
            {
                // The column names here must match those created in addColumns, or setting the
                // field throws and the error is logged instead of adding a row.
                DataRow currRow = m_dtTableFiles.NewRow();
                currRow["File name"] = currFile.Name;
                currRow["File path"] = currFile.FullName;
                currRow["File size"] = currFile.Length;
                m_dtTableFiles.Rows.Add(currRow);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FileFinder", "AddRow", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetDrive(string p_strDrive)
        {
            string[] lRetVal = null;
            try
            {
                // For "C:\" this yields {"C", "\"}. A null input throws inside the try and the
                // method returns null.
                lRetVal = p_strDrive.Split(':');
            }
            catch (Exception)
            {
            }
            return lRetVal;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseFileFoundEvent(DataRow p_dtRow)
        {
            try
            {
                // With no subscribers, no event args are built. An exception thrown by a handler
                // is logged here and does not stop the search.
                if (null != FileFound)
                {
                    FileFoundEventArgs myArgs = new FileFoundEventArgs();
                    myArgs.FileName = (string)p_dtRow["File name"];
                    myArgs.FilePath = (string)p_dtRow["File path"];
                    myArgs.FileSize = (long)p_dtRow["File size"];
                    FileFound(this, myArgs);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("FileFinder", "RaiseFileFoundEvent", ex);
            }
        }
    }

    class FindParams
    {
        internal bool m_bSearchVM;
        internal string m_VMFolderPath;
        internal string m_strDrive;
        internal bool m_blAllDrive;
    }
}
