/*
 * Main window that shows scanned virtual machines as root nodes of two checkbox trees, Explore and
 * Search, fills both trees with folder paths, and shows the files of a selected folder, or of a
 * search, in a grid control docked next to the trees. Scanning, loading folder items, searching
 * and extracting are handed to a presenter created in the constructor. The internal methods that
 * add machines, folders and file rows, and that report finished work, are how results reach the
 * form. The name of the selected navigation panel decides, in most handlers, which tree and which
 * grid control are read. Node tags carry identity: a machine root holds a reader ID and a folder
 * node holds a folder ID turned into a string.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools;
using GalneVan.Tools.SysTreeView;
using TORTEZA.VMwareCommon;
using TORTEZA.SysDiskItems;
using System.Collections;
using PrinoVex.VMwareRecovery.Classes;
using PrinoVex.VMwareRecovery.View;
using System.Reflection;
using System.Diagnostics;
using Logger;
using System.Collections.Generic;

namespace PrinoVex.VMwareRecovery
{
    public class OutlookStyleUI : Form
    {
        #region ---- Instance variables ----
        /// <summary>
        /// One static logger shared by every instance of the form; most methods catch exceptions
        /// and write them here with the class and method name instead of showing them.
        /// </summary>
        internal static ExceptionLogger m_objLogFile = new ExceptionLogger("");
        /// <summary>
        /// Presenter that does the scanning, searching and extraction work; it is built with this
        /// form and is reset before each new load, search or extraction.
        /// </summary>
        private global::VMwareRecovery.Presenter.OutlookStyleUIPresenter m_outStylePres;
        private DataTable m_dataTable = null;
        Helper m_objHelper = null;
        /// <summary>
        /// Grid control for the Explore panel, created on first use by initExploreUsrCntrl and kept
        /// afterwards, so its rows survive switching panels.
        /// </summary>
        private ExploreUsrCntrl m_objExploreUsrCntrl = null;
        /// <summary>
        /// Grid control for the Search panel, created on first use either when the Search panel is
        /// shown or when the search tree gets its first machine root.
        /// </summary>
        private SearchUsrCntrl m_objSrchUsrCntrl = null;
        /// <summary>
        /// Set when a folder's items start loading in sysTreeViewExplore_AfterSelect and cleared in
        /// GetFolderItemsCompleted; a search checks it to decide whether a running load must be
        /// stopped first.
        /// </summary>
        private bool m_bIsGetFldItemsInProgress = false;
        /// <summary>
        /// Partition chosen in the extract-as-original dialog, written by
        /// extractOptions_eSetSelPartition while the dialog is open and read after it closes with
        /// OK.
        /// </summary>
        private string m_strSelPartition = string.Empty;
        #endregion ----End of Instance Variables ----
        /// <summary>
        /// Value of the "ShowDeletedIcon" setting, read once in the constructor; AddPathComponents
        /// shows the deleted icon only when it equals "true", ignoring case.
        /// </summary>
        string m_ShowDeleted;
        #region ---- Constructors ----
        /// <summary>
        /// Builds the form, pins its size to the primary screen's working area and creates the
        /// helper, the file table and the presenter before any event can need them.
        /// </summary>
        public OutlookStyleUI()
        {
            InitializeComponent();
            // Setting minimum and maximum to the same working-area size keeps the window from
            // being resized; together with the maximized state it always fills the screen minus
            // the taskbar.
            this.MinimumSize = Screen.PrimaryScreen.WorkingArea.Size;
            this.MaximumSize = Screen.PrimaryScreen.WorkingArea.Size;
            WindowState = FormWindowState.Maximized; 
            m_dataTable = new DataTable();
            m_objHelper = new Helper();
            m_objHelper.initFilesTable(ref m_dataTable);
            // The presenter gets this form, so it must be created after InitializeComponent has
            // built the controls it may reach.
            m_outStylePres = new global::VMwareRecovery.Presenter.OutlookStyleUIPresenter(this);
            m_ShowDeleted = PrinoVex.UIFramework.Settings.GetSettingValue("ShowDeletedIcon");
        }
        #endregion ---- End of Constructors ----

        #region ---- Events ----
        /// <summary>
        /// Sets the title from the version setting and licence state, then shows the Explore panel
        /// by calling the navigation click handler directly, since choosing the panel in code does
        /// not run that handler.
        /// </summary>
        private void OutlookStyleUI_Load(object sender, EventArgs e)
        {
            try
            {
                string strFormTitle = "PrinoVex VMware Recovery " + PrinoVex.UIFramework.Settings.GetSettingValue("VersionShort");
                // In the full version the buy menu item and button are disabled; in the demo they
                // stay enabled and the extract handlers refuse to run.
                if (SysUtil.IsFullVersion())
                {
                    strFormTitle += " (Full Version)";
                    BuyToolStripMenuItem.Enabled = false;
                    toolStrpBtn_Buy.Enabled = false;
                }
                else
                {
                    strFormTitle += " (Demo Version)";
                }
                this.Text = strFormTitle;
                exNavigationBar.SelectedPanel = exNavigationPanelExplore;
                exNavigationBar_Click(sender, e);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "OutlookStyleUI_Load", ex);
            }
        }

        /// <summary>
        /// Adds one machine root, with the same reader ID tag, to both trees so the two trees keep
        /// their roots in the same order, which AddFolderNode relies on.
        /// </summary>
        internal void AddMachineNodes(string p_ReaderId, string p_VMFolderPath)
        {
            try
            {
                // The last backslash-separated part is passed on, but addNodeToTreeView works out
                // the node text again from the VMX file or the folder path itself.
                string[] VMFolderName = p_VMFolderPath.Split("\\".ToCharArray());
                string strMachineName = VMFolderName[VMFolderName.Length - 1];

                addNodeToTreeView(p_ReaderId, p_VMFolderPath, strMachineName, sysTreeViewExplore);
                addNodeToTreeView(p_ReaderId, p_VMFolderPath, strMachineName, sysTreeViewSearch);
                // When the search tree has just got its first root, the search control is created
                // if needed and its controls are enabled, so searching becomes possible once a
                // machine is known.
                if (sysTreeViewSearch.Nodes != null && sysTreeViewSearch.Nodes.Count == 1)
                {
                    initSearchUserControl();
                    m_objSrchUsrCntrl.EnableSearchControls();
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "AddMachineNodes", ex);
            }
        }

        /// <summary>
        /// Builds a machine root and adds it to the given tree unless a root with the same reader
        /// ID tag is already there, so a repeated scan does not duplicate machines.
        /// </summary>
        private void addNodeToTreeView(string p_ReaderId, string p_VMFolderPath, string FolderName, TreeView p_treeView)
        {
            try
            {
                // The node text is the displayName value read from the machine's VMX file; only
                // when that is null or empty is the folder name used.
                string strMachineName = m_objHelper.getValueFrmVMX(p_VMFolderPath, "displayName");
            

                if (string.IsNullOrEmpty(strMachineName))
                {
                    // Empty entries are dropped so a trailing backslash still yields the folder
                    // name, e.g. "D:\VMs\Web01\" splits to ["D:","VMs","Web01"] and gives "Web01".
                    string[] folderNames = p_VMFolderPath.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    strMachineName = folderNames[folderNames.Length - 1];
                    strMachineName = strMachineName.Replace("\\", "");
                }
                TreeNode parentNode = setMachineNodeProps(p_ReaderId, p_VMFolderPath, strMachineName);
                // A root whose reader ID is null is not added at all; the image list is set on the
                // tree before the first root so the machine icon at index 1 resolves.
                if (parentNode.Tag != null && NodeExists((string)parentNode.Tag,p_treeView ) == false)
                {
                    p_treeView.ImageList = imageListTreeView;
                    p_treeView.Nodes.Add(parentNode);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "addNodeToTreeView", ex);
            }
        }

        /// <summary>
        /// Linear scan over the top-level nodes only, returning true on the first whose tag
        /// compares equal (culture-sensitive CompareTo returning 0) to the given reader ID; child
        /// nodes are never looked at.
        /// </summary>
        private bool NodeExists(string tagValue, TreeView p_TreeView)
        {
            bool bDoesExist = false;
            try
            {
                for (int i = 0; i < p_TreeView.Nodes.Count; i++)
                {
                    TreeNode nodee = p_TreeView.Nodes[i];
                    
                    if (nodee.Tag != null && ((string)nodee.Tag).CompareTo(tagValue)==0)
                    {
                        bDoesExist = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "NodeExists", ex);
            }
            return bDoesExist;
        }
        /// <summary>
        /// Creates an unattached root node: the tag holds the reader ID used by NodeExists and
        /// getRootNodeIndex, image 1 is the computer icon, and the tooltip shows the full VM folder
        /// path.
        /// </summary>
        private TreeNode setMachineNodeProps(string p_ReaderId, string p_VMFolderPath, string FolderName)
        {
            TreeNode parentNode = null;

            try
            {
                parentNode = new TreeNode();
                parentNode.Tag = p_ReaderId;
                parentNode.Text = FolderName;
                parentNode.ImageIndex = 1;
                parentNode.SelectedImageIndex = 1;
                // Roots start checked, so by default a whole machine counts as selected for
                // extraction and search.
                parentNode.Checked = true;
                parentNode.ToolTipText = p_VMFolderPath;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "setMachineNodeProps", ex);
            }
            return parentNode;

        }

        /// <summary>
        /// Places one folder under its machine root in both trees, creating any missing parent
        /// folders along its path and tagging the last node with the folder ID string.
        /// </summary>
        internal void AddFolderNode(Folder p_objFolder)
        {
            try
            {
                // The root index is found in the Explore tree and reused for the Search tree; this
                // holds only because AddMachineNodes adds each machine to both trees together,
                // giving equal indexes.
                int iRootNodeIndex = getRootNodeIndex(p_objFolder.m_objFolderID,sysTreeViewExplore);
                string[] folderNames = p_objFolder.FullPath.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                string strFolderID = p_objFolder.m_objFolderID.IDToString();
                AddPathComponents(folderNames, sysTreeViewExplore, iRootNodeIndex, strFolderID,p_objFolder.m_bIsDeleted);
                AddPathComponents(folderNames, sysTreeViewSearch, iRootNodeIndex, strFolderID, p_objFolder.m_bIsDeleted);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "AddFolderNodes", ex);
            }
        }

        /// <summary>
        /// Walks the path parts from the given root, reusing child nodes found by name and creating
        /// the ones that are missing, and returns the deepest node. Example: parts ["a","b","c"]
        /// under a root that already has "a" reuse "a", create "b" and "c", and tag "c".
        /// </summary>
        private TreeNode AddPathComponents(string[] PathComponents, TreeView p_TreeView, int p_iRootNodeIndex, string p_NodeTag, bool p_bIsDeleted)
        {
            TreeNode parent = null;
            try
            {
                // When the tree already has roots the given index selects the machine;
                // getRootNodeIndex returns -1 when no root matches, and the indexer then throws,
                // so the catch logs it and nothing is added.
                if (p_TreeView.Nodes != null && p_TreeView.Nodes.Count > 0)
                {
                    parent = p_TreeView.Nodes[p_iRootNodeIndex];
                }
                else
                {
                    // With an empty tree a root named after the first path part is created
                    // instead, checked and showing the folder icon.
                    parent = new TreeNode(PathComponents[0]);
                    parent.Checked = true;
                    parent.ImageIndex = 0;
                    if (!p_TreeView.Nodes.Contains(parent))
                    {
                        p_TreeView.Nodes.Add(parent);
                    }
                }
                TreeNode child = null;
                for (int i = 0; i < PathComponents.Length; i++)
                {
                    string item = PathComponents[i];
                    if (string.Empty != item)
                    {
                        // ContainsKey looks children up by Name, which is why each new child's
                        // Name is set to its text below; without that, later calls would never
                        // find it and would add duplicates.
                        if (!parent.Nodes.ContainsKey(item))
                        {
                            child = new TreeNode(item);
                            // Icon indexes follow the image list order: 0 folder, 2 deleted, 3
                            // open folder. The deleted icon is used only when the setting is on
                            // and this folder is flagged deleted; otherwise a closed folder that
                            // shows the open icon when selected.
                            if (!string.IsNullOrEmpty(m_ShowDeleted) && m_ShowDeleted.ToLower() == "true")
                            {
                                if (p_bIsDeleted != false)
                                {
                                    child.ImageIndex = 2;
                                    child.SelectedImageIndex = 2;
                                }
                                else
                                {
                                    child.ImageIndex = 0;
                                    child.SelectedImageIndex = 3;
                                }
                            }
                            else
                            {
                                child.ImageIndex = 0;
                                child.SelectedImageIndex = 3;
                            }
                            child.Name = item;
                            child.Checked = true;
                            parent.Nodes.Add(child);
                            // New nodes start checked, like their roots, and the walk then
                            // continues beneath the node just created.
                            parent = child;
                        }
                        else
                        {
                            // If yes, "Select" the existing node
                            parent = parent.Nodes[item];
                        }
                        // Only the last path part gets the folder ID tag, so the intermediate
                        // nodes created here keep a null tag until their own folder is added; an
                        // existing last node has its tag overwritten.
                        if ((i + 1) == PathComponents.Length)
                        {
                            parent.Tag = p_NodeTag;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "AddPathComponents", ex);
            }
            return parent;
        }

        /// <summary>
        /// Returns the position of the first root whose tag equals the folder ID's reader ID, or -1
        /// when none matches or the lookup throws.
        /// </summary>
        private int getRootNodeIndex(FolderID p_folderID, TreeView p_TreeView)
        {
            int iIndex = -1;
            try
            {
                int i = 0;
                foreach (TreeNode node in p_TreeView.Nodes)
                {
                    if (node.Tag != null && ((string)node.Tag).CompareTo(p_folderID.m_ReaderID) == 0)
                    {
                        iIndex = i;
                        break;
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "getRootNodeIndex", ex);
            }
            return iIndex;
        }

        /// <summary>
        /// Asks the presenter to search for virtual machines; the menu item Scan calls this same
        /// handler.
        /// </summary>
        private void toolStripBtn_Scan_Click(object sender, EventArgs e)
        {
            try
            {
                m_outStylePres.SearchVMs();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "toolStripBtn_Scan_Click", ex);
            }
        }

        /// <summary>
        /// Decides whether enough is selected to extract. On the Explore panel either a file ID or
        /// a folder ID is enough; on the Search panel only file IDs count; for any other panel name
        /// it returns false. Exceptions are swallowed and give false.
        /// </summary>
        private bool ItemsSelected(ArrayList p_arrSelFileIds, ArrayList p_arrSelFolderIds)
        {
            bool bSelected = false;
            try
            {
                switch (exNavigationBar.SelectedPanel.Name)
                {
                    case "exNavigationPanelExplore":
                        if ((p_arrSelFileIds != null && p_arrSelFileIds.Count > 0) ||
                            (p_arrSelFolderIds != null && p_arrSelFolderIds.Count > 0))
                        {
                            bSelected = true;
                        }
                        break;
                    case "exNavigationPanelSearch":
                        if (p_arrSelFileIds != null && p_arrSelFileIds.Count > 0)
                        {
                            bSelected = true;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
            return bSelected;
        }

        /// <summary>
        /// Extract flow: refuse in the demo, collect selected file and folder IDs, drop folder IDs
        /// on the Search panel, warn and stop when nothing is selected, then reset the presenter
        /// and extract. The wording of the warning depends on the panel.
        /// </summary>
        private void toolStripBtn_Extract_Click(object sender, EventArgs e)
        {
            try
            {
                if (!SysUtil.IsFullVersion())
                {
                    SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "This is Demo Version.To extract please purchase Full Version.", Choice.OK, IconType.INFORMATION);
                    return;
                }
                ArrayList arrSelIds;
                ArrayList arrSelFolderIDs;
                GetSelectedItems(out arrSelIds, out arrSelFolderIDs);
                ChkNavPanelBeforeExtract(ref arrSelFolderIDs);
                if (!ItemsSelected(arrSelIds, arrSelFolderIDs))
                {
                    switch (exNavigationBar.SelectedPanel.Name)
                    {
                        case "exNavigationPanelExplore":
                            SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Please select atleast one item.", Choice.OK, IconType.INFORMATION);
                            break;
                        case "exNavigationPanelSearch":
                            SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Please select atleast one file.", Choice.OK, IconType.INFORMATION);
                            break;
                    }
                    return;
                }
                // Reset comes before every extraction so state left from an earlier load, search
                // or extraction does not carry over.
                m_outStylePres.Reset();
                m_outStylePres.ExtractFiles(arrSelIds, arrSelFolderIDs);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "toolStripBtn_Extract_Click", ex);
            }
        }

        /// <summary>
        /// On the Search panel the folder ID list is cleared and the caller's variable set to null,
        /// so only the files picked in the search grid are extracted; on Explore the list is left
        /// untouched. The return value says whether this happened.
        /// </summary>
        private bool ChkNavPanelBeforeExtract(ref ArrayList p_arrSelFolderIDs)
        {
            bool bFoldersRemoved = false;
            if (exNavigationBar.SelectedPanel.Name == "exNavigationPanelSearch")
            {
                if (p_arrSelFolderIDs != null)
                {
                    p_arrSelFolderIDs.Clear();
                    p_arrSelFolderIDs = null;
                    bFoldersRemoved = true;
                }
            }
            return bFoldersRemoved;
        }

        /// <summary>
        /// Returns both ID lists through out parameters, each null when not gathered. File IDs are
        /// read only when the selected tree node is unchecked; when it is checked, only the folder
        /// IDs come back.
        /// </summary>
        private void GetSelectedItems(out ArrayList arrSelIds, out ArrayList arrSelFolderIDs)
        {
            arrSelIds = null;
            arrSelFolderIDs = null;
            try
            {
                //  Explore tab or Search tab
                arrSelIds = null;
              
                    if (!isSelectedFolderChecked())
                    {
                        arrSelIds = GetSelectedFileIds();
                    }
              
                arrSelFolderIDs = GetSelectedFolderIds();
                  
                

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "GetSelectedItems", ex);
            }
        }

        /// <summary>
        /// True only on the Explore panel with a selected node that is checked; on the Search
        /// panel, with no selection, or on error it is false, so file IDs are always read there.
        /// </summary>
        private bool isSelectedFolderChecked()
        {
            bool bIsSelectedFldrChkd = false;
            try
            {
                switch (exNavigationBar.SelectedPanel.Name)
                {
                    case "exNavigationPanelExplore":
                        if (sysTreeViewExplore.SelectedNode != null)
                        {
                            bIsSelectedFldrChkd = sysTreeViewExplore.SelectedNode.Checked;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "isSelectedFolderChecked", ex);
            }
            return bIsSelectedFldrChkd;
        }

        /// <summary>
        /// Asks the helper for the folder IDs checked in the tree of the active panel; it stays
        /// null for any other panel name or on error.
        /// </summary>
        private ArrayList GetSelectedFolderIds()
        {
            ArrayList l_arrFoldIDs = null;
            try
            {
                switch (exNavigationBar.SelectedPanel.Name)
                {
                    case "exNavigationPanelExplore":
                        l_arrFoldIDs = m_objHelper.GetSelectedFolderIds(ref sysTreeViewExplore);
                        break;
                    case "exNavigationPanelSearch":
                        l_arrFoldIDs = m_objHelper.GetSelectedFolderIds(ref sysTreeViewSearch);
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "GetSelectedFolderIds", ex);
            }
            return l_arrFoldIDs;
        }

        /// <summary>
        /// Reads the IDs of the files picked in the grid of the active panel; the matching control
        /// must already exist, which the navigation click handler ensures for the shown panel.
        /// </summary>
        private ArrayList GetSelectedFileIds()
        {
            ArrayList l_arrFileIDs = null;
            try
            {
                switch (exNavigationBar.SelectedPanel.Name)
                {
                    case "exNavigationPanelExplore":
                        l_arrFileIDs = m_objExploreUsrCntrl.getSelectedIds();
                        break;
                    case "exNavigationPanelSearch":
                        l_arrFileIDs = m_objSrchUsrCntrl.getSelectedIds();
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "GetSelectedFileIds", ex);
            }
            return l_arrFileIDs;
        }

        /// <summary>
        /// Clears the Explore grid and, when the chosen node is a folder whose machine has finished
        /// scanning, starts loading that folder's items through the presenter. Then it redraws the
        /// grid and updates the file count in the status bar.
        /// </summary>
        private void sysTreeViewExplore_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                m_objExploreUsrCntrl.ClearGrid();
                FolderID l_objFldrID = new FolderID();
                if (e.Node.Tag != null)
                {
                    string strNodeName= (string)e.Node.Tag;
                    // Only tags containing ';' are parsed with StringToID into a folder ID, so a
                    // machine root, whose tag is a reader ID, never starts a folder load.
                    if (-1 != strNodeName.IndexOf(";"))
                    {
                       l_objFldrID = l_objFldrID.StringToID(strNodeName);

                       // Items are loaded only after scanning of that reader is complete; until
                       // then the grid is just cleared and redrawn empty.
                       if (m_outStylePres.IsScanningCompleted(l_objFldrID.m_ReaderID))
                       {
                           m_bIsGetFldItemsInProgress = true;
                           m_outStylePres.Reset();
                           m_outStylePres.GetFolderItems(l_objFldrID);
                       }
                    }
                    m_objExploreUsrCntrl.UpdateDataGrid();
                }
                // A folder node (level above 0) shows the grid's current count, e.g. 12 gives "12
                // File(s)"; selecting a machine root (level 0) clears the label.
                if (e.Node != null && e.Node.Level > 0)
                {
                    setCountText(m_objExploreUsrCntrl.getItemCnt());
                    
                }
                else if (e.Node != null && e.Node.Level == 0)
                {
                    labelItemCnt.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "sysTreeViewExplore_AfterSelect", ex);
            }

        }

        /// <summary>
        /// Marks the folder load as finished, which lets a later search run without stopping
        /// anything, and redraws the grid of whichever panel is now shown together with its file
        /// count.
        /// </summary>
        internal void GetFolderItemsCompleted()
        {
            try
            {
                m_bIsGetFldItemsInProgress = false;
                switch (exNavigationBar.SelectedPanel.Name)
                {
                    case "exNavigationPanelExplore":
                        m_objExploreUsrCntrl.UpdateDataGrid();
                        setCountText(m_objExploreUsrCntrl.getItemCnt());
                        break;
                    case "exNavigationPanelSearch":
                        m_objSrchUsrCntrl.UpdateDataGrid();
                        setCountText(m_objSrchUsrCntrl.getItemCnt());
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "GetFolderItemsCompleted", ex);
            }
        }

        /// <summary>
        /// Formats the status bar count, e.g. 0 gives "0 File(s)"; callers clear the label instead
        /// when no count should show.
        /// </summary>
        private void setCountText(uint p_uiItemCnt)
        {
            labelItemCnt.Text = p_uiItemCnt.ToString() + " File(s)";
        }

        private void sysTreeViewSearch_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Adds one file as a row to the data table behind the active panel's grid, then sets the
        /// grid's header checkbox once the table has rows.
        /// </summary>
        internal void AddFileInfo(SysFile p_objFile)
        {
            try
            {
                DataTable dtFileData = null;
                switch (exNavigationBar.SelectedPanel.Name)
                {
                    case "exNavigationPanelExplore":
                        dtFileData = m_objExploreUsrCntrl.getDataSource();
                        // On Explore the new row takes the checked state of the selected tree
                        // node, so files of a checked folder start checked; the header checkbox
                        // follows the same state.
                        m_objHelper.AddRow(ref dtFileData, p_objFile, sysTreeViewExplore.SelectedNode.Checked);
                        if (null != dtFileData && dtFileData.Rows.Count > 0)
                        {
                            if (sysTreeViewExplore.SelectedNode != null)
                            {
                                m_objExploreUsrCntrl.SetTopCheckBoxstatus(sysTreeViewExplore.SelectedNode.Checked);
                            }
                        }
                        break;
                    case "exNavigationPanelSearch":
                        dtFileData = m_objSrchUsrCntrl.getDataSource();
                        // Rows found by a search are always added checked, and the header checkbox
                        // is set to checked.
                        m_objHelper.AddRow(ref dtFileData, p_objFile, true);//it must be checked
                        if (null != dtFileData && dtFileData.Rows.Count > 0)
                        {
                            if (sysTreeViewSearch.SelectedNode != null)
                            {
                                m_objSrchUsrCntrl.SetTopCheckBoxstatus(true);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "addFileInfo", ex);
            }
        }

        /// <summary>
        /// Swaps the grid shown beside the trees: the other panel's control is removed from the
        /// split container's right pane, the current one is created if needed, added and docked to
        /// fill it. Also called from the Load handler to show the first panel.
        /// </summary>
        private void exNavigationBar_Click(object sender, EventArgs e)
        {
            try
            {
                uint iItemCnt=0;
                switch (exNavigationBar.SelectedPanel.Name)
                {
                    case "exNavigationPanelExplore":
                        if (null != m_objSrchUsrCntrl)
                        {
                            nonFlickerSplitContainer_Navigate.Panel2.Controls.Remove(m_objSrchUsrCntrl);
                        }
                        initExploreUsrCntrl();
                        if (sysTreeViewExplore.Nodes.Count > 0)
                        {
                            // On Explore the count is shown only when a folder node is selected;
                            // otherwise the label keeps its text.
                            if (sysTreeViewExplore.SelectedNode != null && sysTreeViewExplore.SelectedNode.Level > 0)
                            {
                                setCountText(m_objExploreUsrCntrl.getItemCnt());
                            }
                        }
                        nonFlickerSplitContainer_Navigate.Panel2.Controls.Add(m_objExploreUsrCntrl);
                        m_objExploreUsrCntrl.Dock = DockStyle.Fill;
                        break;
                    case "exNavigationPanelSearch":
                        if (null != m_objExploreUsrCntrl)
                        {
                            nonFlickerSplitContainer_Navigate.Panel2.Controls.Remove(m_objExploreUsrCntrl);
                        }
                        initSearchUserControl();
                        // On Search the label is cleared first and set again only when the search
                        // grid has at least one row, so a count of 0 shows nothing.
                        labelItemCnt.Text = string.Empty;
                        iItemCnt = m_objSrchUsrCntrl.getItemCnt();
                        if (iItemCnt > 0)
                        {
                            setCountText(iItemCnt);
                        }
                        nonFlickerSplitContainer_Navigate.Panel2.Controls.Add(m_objSrchUsrCntrl);
                        m_objSrchUsrCntrl.Dock = DockStyle.Fill;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "exNavigationBar_Click", ex);
            }
        }



        /// <summary>
        /// Creates the Explore grid once and subscribes to its two events: one that mirrors its
        /// header checkbox onto the selected tree node, and one that extracts a file for preview.
        /// </summary>
        private void initExploreUsrCntrl()
        {
            if (null == m_objExploreUsrCntrl)
            {
                m_objExploreUsrCntrl = new ExploreUsrCntrl();
                m_objExploreUsrCntrl.eSetNodeState += new ExploreUsrCntrl.SetTreeNodeState(m_objExploreUsrCntrl_eSetNodeState);
                m_objExploreUsrCntrl.eExtractFile += new ExploreUsrCntrl.extractFileHandler(m_objExploreUsrCntrl_eExtractFile);
            }
        }

        /// <summary>
        /// Creates the Search grid once and subscribes to its events for clearing a search,
        /// starting a search and extracting a file for preview; later calls do nothing.
        /// </summary>
        private void initSearchUserControl()
        {
            if (null == m_objSrchUsrCntrl)
            {
                m_objSrchUsrCntrl = new SearchUsrCntrl();
                m_objSrchUsrCntrl.eSearchCleared += new SearchUsrCntrl.SearchCleared(m_objSrchUsrCntrl_eSearchCleared);
                m_objSrchUsrCntrl.eSearchItem += new SearchUsrCntrl.SearchFile(m_objSrchUsrCntrl_eSearchItem);
                m_objSrchUsrCntrl.eExtractFile += new SearchUsrCntrl.extractFileHandler(m_objSrchUsrCntrl_eExtractFile);
            }
        }

        /// <summary>
        /// Clearing a search only empties the status bar count.
        /// </summary>
        private void m_objSrchUsrCntrl_eSearchCleared()
        {
            try
            {
                labelItemCnt.Text = string.Empty;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "m_objSrchUsrCntrl_eSearchCleared", ex);
            }
        }

        /// <summary>
        /// Preview request from the search grid; the out path starts empty so the grid gets an
        /// empty path when extraction fails.
        /// </summary>
        private void m_objSrchUsrCntrl_eExtractFile(TORTEZA.SysDiskItems.SysFileID p_objSysFileID, string p_FileName, out string p_ExtractedFilePath)
        {
            p_ExtractedFilePath = string.Empty;
            try
            {
                p_ExtractedFilePath = SaveFileForPreview(p_objSysFileID,p_FileName,p_ExtractedFilePath);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "m_objSrchUsrCntrl_eExtractFile", ex);
            }
        }
        /// <summary>
        /// Preview request from the Explore grid, handled the same way as from the search grid.
        /// </summary>
        private void m_objExploreUsrCntrl_eExtractFile(TORTEZA.SysDiskItems.SysFileID p_objSysFileID, string p_FileName, out string p_ExtractedFilePath)
        {
            p_ExtractedFilePath = string.Empty;
            try
            {
                p_ExtractedFilePath = SaveFileForPreview(p_objSysFileID, p_FileName, p_ExtractedFilePath);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "m_objExploreUsrCntrl_eExtractFile", ex);
            }
        }

        /// <summary>
        /// Ensures a "Previews" folder exists next to the running assembly, asks the presenter to
        /// extract the file there and returns its path. On any exception it returns the value
        /// passed in, which both callers pass as an empty string.
        /// </summary>
        private string SaveFileForPreview(TORTEZA.SysDiskItems.SysFileID p_objSysFileID, string p_FileName, string p_ExtractedFilePath)
        {
            try
            {
                // CodeBase is a URI, so it is turned into a local path through Uri.LocalPath
                // before the directory is taken.
                string BaseDirForExeFile = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath);
                string Previewsfolder = System.IO.Path.Combine(BaseDirForExeFile, "Previews");

                // Round-tripping through Uri and LocalPath gives the folder in local path form
                // before it is checked and created.
                Uri localPath = new Uri(Previewsfolder);
                Previewsfolder = localPath.LocalPath;

                if (!System.IO.Directory.Exists(Previewsfolder))
                {
                    System.IO.Directory.CreateDirectory(Previewsfolder);
                }
                p_ExtractedFilePath = m_outStylePres.ExtractFileForPreview(Previewsfolder, p_FileName, p_objSysFileID);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "SaveFileForPreview", ex);
            }
            return p_ExtractedFilePath;
        }
        

        /// <summary>
        /// Sets the selected Explore node's checkbox to match the grid's header checkbox. The
        /// AfterCheck handler is detached around the change so it does not push the state back into
        /// the grid and re-cascade it into the child nodes.
        /// </summary>
        private void m_objExploreUsrCntrl_eSetNodeState(bool p_bChecked)
        {
            try
            {
                if (sysTreeViewExplore.SelectedNode !=null)
                {
                    UnregisterAfterCheck(sysTreeViewExplore);
                    sysTreeViewExplore.SelectedNode.Checked = p_bChecked;
                    registerAfterCheck(sysTreeViewExplore);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "m_objExploreUsrCntrl_eSetNodeState", ex);
            }
        }

        /// <summary>
        /// Always detaches sysTreeViewExplore_AfterCheck, whichever tree is passed, so it pairs
        /// only with the Explore tree.
        /// </summary>
        private void UnregisterAfterCheck(SysTreeView p_objTreeView)
        {
            p_objTreeView.AfterCheck -= new TreeViewEventHandler(sysTreeViewExplore_AfterCheck);
        }

        /// <summary>
        /// Re-attaches the Explore AfterCheck handler; it must run after each UnregisterAfterCheck
        /// or checkbox changes would stop cascading.
        /// </summary>
        private void registerAfterCheck(SysTreeView p_objTreeView)
        {
            p_objTreeView.AfterCheck += new TreeViewEventHandler(sysTreeViewExplore_AfterCheck);
        }

        /// <summary>
        /// Runs a search from the search grid's parameters over the folders checked in the search
        /// tree, warning and stopping when none are checked.
        /// </summary>
        private void m_objSrchUsrCntrl_eSearchItem(SearchInfoParams p_infoParams)
        {
            try
            {
                m_objSrchUsrCntrl.ClearGrid();

                // Search goes ahead when no folder load is flagged as in progress or when
                // StopProcess returns true. Because of short-circuit evaluation, StopProcess is
                // called only while the flag is set.
                if (!m_bIsGetFldItemsInProgress || m_outStylePres.StopProcess())
                {
                    SearchParams l_objSrchParams = new SearchParams();
                    l_objSrchParams.m_SearchText = p_infoParams.m_SearchText;
                    l_objSrchParams.m_dateFilterType = p_infoParams.m_dateFilterType;
                    l_objSrchParams.m_dateTimeFrom = p_infoParams.m_dateTimeFrom;
                    l_objSrchParams.m_dateTimeTo = p_infoParams.m_dateTimeTo;
                    // Search scope comes from the search tree's checked folders, since this
                    // handler runs only from the search control, which is shown on the Search
                    // panel.
                    l_objSrchParams.m_arrSelFolderIds = GetSelectedFolderIds();
                    if (null == l_objSrchParams.m_arrSelFolderIds || 0 == l_objSrchParams.m_arrSelFolderIds.Count)
                    {
                        SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Please select atleast one item.", Choice.OK, IconType.INFORMATION);
                        return;
                    }
                    // Reset precedes the search, as it precedes loads and extractions, so old
                    // results are not mixed in.
                    m_outStylePres.Reset();
                    m_outStylePres.SearchItems(l_objSrchParams);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "m_objSrchUsrCntrl_eSearchItem", ex);
            }
        }

        /// <summary>
        /// Same selection checks as plain extraction, then opens the extract options dialog; only
        /// when it closes with OK are the files extracted to the partition it reported.
        /// </summary>
        private void toolStripBtn_ExtractAsOrig_Click(object sender, EventArgs e)
        {
            ExtractOptions objExtractOptions = null;
            try
            {
                if (!SysUtil.IsFullVersion())
                {
                    SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "This is Demo Version.To extract please purchase Full Version.", Choice.OK, IconType.INFORMATION);
                    return;
                }
                ArrayList arrSelIds;
                ArrayList arrSelFolderIDs;
                GetSelectedItems(out arrSelIds, out arrSelFolderIDs);
                ChkNavPanelBeforeExtract(ref arrSelFolderIDs);
                if (!ItemsSelected(arrSelIds, arrSelFolderIDs))
                {
                    switch (exNavigationBar.SelectedPanel.Name)
                    {
                        case "exNavigationPanelExplore":
                            SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Please select atleast one item.", Choice.OK, IconType.INFORMATION);
                            break;
                        case "exNavigationPanelSearch":
                            SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Please select atleast one file.", Choice.OK, IconType.INFORMATION);
                            break;
                    }
                    return;
                }

                objExtractOptions = new ExtractOptions();
                // A new dialog and handler are made on every click; the dialog reports the
                // partition through this event, and if it never raises it the value from an
                // earlier run is used.
                objExtractOptions.eSetSelPartition += new ExtractOptions.SetSelectedPartition(extractOptions_eSetSelPartition);
                if (DialogResult.OK == objExtractOptions.ShowDialog())
                {
                    m_outStylePres.Reset();
                    m_outStylePres.ExtractFilesAsOriginal(m_strSelPartition, arrSelIds, arrSelFolderIDs);
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "toolStripBtn_ExtractAsOrig_Click", ex);
            }
        }

        /// <summary>
        /// Stores the partition reported by the extract options dialog for the extraction that
        /// follows.
        /// </summary>
        private void extractOptions_eSetSelPartition(string p_strSelPartition)
        {
            try
            {
                m_strSelPartition = p_strSelPartition;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "extractOptions_eSetSelPartition", ex);
            }
        }
       
        /// <summary>
        /// Closing goes through OutlookStyleUI_FormClosing, so the user is still asked to confirm.
        /// </summary>
        private void toolStripBtn_Exit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "toolStripBtn_Exit_Click", ex);
            }
        }

        /// <summary>
        /// Menu Scan shares the toolbar button's handler, so both follow one path.
        /// </summary>
        private void scanFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                toolStripBtn_Scan_Click(sender, e);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "scanFileToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Menu Extract runs the toolbar Extract handler, with the same demo and selection checks.
        /// </summary>
        private void ExtractToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                toolStripBtn_Extract_Click(sender, e);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "ExtractToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Menu Extract As Original runs the toolbar handler for it, dialog included.
        /// </summary>
        private void extract_As_OrigtoolStripMnuItem_Click(object sender, EventArgs e)
        {
            try
            {
                toolStripBtn_ExtractAsOrig_Click(sender, e);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "toolStrpMnuItem_extractAsOrig_Click", ex);
            }
        }

        /// <summary>
        /// Menu Buy opens the same purchase page as the toolbar Buy button.
        /// </summary>
        private void BuyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                toolStrpBtn_Buy_Click(sender, e);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "BuyToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Like the toolbar Exit button, this closes the form and so raises the confirmation
        /// prompt.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "exitToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Shows the About box with the version and website read from settings and the current
        /// year.
        /// </summary>
        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SysUtil.ShowAboutUs(new AboutUsParams()
                {
                    CompanyName = string.Empty,
                    ProductName = "PrinoVex VMware Recovery",
                    ProductVersion = PrinoVex.UIFramework.Settings.GetSettingValue("Version"),
                    ProductWebSite = PrinoVex.UIFramework.Settings.GetSettingValue("ProductWebsite"),
                    Year = System.DateTime.Now.Year.ToString()
                });
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "aboutUsToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// Asks for confirmation before closing; any answer other than Yes cancels. If the prompt
        /// throws, the exception is swallowed and the form closes.
        /// </summary>
        private void OutlookStyleUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                DialogResult result = SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Are you sure, you want to close the application ?", Choice.YESNO, IconType.INFORMATION);
                if (DialogResult.Yes != result)
                {
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the grid and subtree in step with a node's checkbox: when the changed node is the
        /// selected one the grid's check state follows it, and all descendants get the same state.
        /// </summary>
        private void sysTreeViewExplore_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (sysTreeViewExplore.SelectedNode == e.Node)
                { 
                   m_objExploreUsrCntrl.SetCheckedStatus(e.Node.Checked);
                }
                if (e.Node.Nodes != null && e.Node.Nodes.Count > 0)
                {
                    SetChildNodesStatus(e.Node.Nodes, e.Node.Checked);
                }
                
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "sysTreeViewExplore_AfterCheck", ex);
            }
        }

        /// <summary>
        /// Sets the state recursively through every level below. Only nodes whose state differs are
        /// changed, and each change raises AfterCheck again for that node, which repeats the
        /// cascade for its own children.
        /// </summary>
        private void SetChildNodesStatus(TreeNodeCollection treeNodeCollection, bool p_bStatus)
        {
            try
            {
                for (int i = 0; i < treeNodeCollection.Count; ++i)
                {
                    TreeNode treeNode = treeNodeCollection[i];
                    if (treeNode.Checked != p_bStatus)
                    {
                        treeNode.Checked = p_bStatus;
                    }
                    if (treeNode.Nodes != null && treeNode.Nodes.Count > 0)
                    {
                        SetChildNodesStatus(treeNode.Nodes, p_bStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "SetChildNodesStatus", ex);
            }
        }

        /// <summary>
        /// Same checkbox sync for the Search tree: the search grid follows the selected node, and
        /// descendants get the node's state.
        /// </summary>
        private void sysTreeViewSearch_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (sysTreeViewSearch.SelectedNode == e.Node)
                {
                    m_objSrchUsrCntrl.SetCheckedStatus(e.Node.Checked);
                }
                if (e.Node.Nodes != null && e.Node.Nodes.Count > 0)
                {
                    SetChildNodesStatus(e.Node.Nodes, e.Node.Checked);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "sysTreeViewSearch_AfterCheck", ex);
            }   
        }

        /// <summary>
        /// Once scanning ends with at least one machine root, Scan is disabled and the extract menu
        /// items and buttons are enabled; with no machines found nothing changes.
        /// </summary>
        internal void ScanningCompleted()
        {
            try
            {
                if (sysTreeViewExplore.Nodes != null && sysTreeViewExplore.Nodes.Count > 0)
                {
                    scanFileToolStripMenuItem.Enabled = false;
                    toolStripBtn_Scan.Enabled = false;
                    toolStripBtn_Extract.Enabled = true;
                    toolStripBtn_ExtractAsOrig.Enabled = true;
                    ExtractToolStripMenuItem.Enabled = true;
                    Extract_as_orig_toolStripMnuItem.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "ScanningCompleted", ex);
            }
        }

        /// <summary>
        /// Opens the purchase address from the "BuyWebsite" setting in an external browser process.
        /// </summary>
        private void toolStrpBtn_Buy_Click(object sender, EventArgs e)
        {
            try
            {
                //Read Buy url from config
                string strSoftwareBuyUrl = PrinoVex.UIFramework.Settings.GetSettingValue("BuyWebsite");
                Process.Start("IExplore.exe", strSoftwareBuyUrl);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("OutlookStyleUI", "toolStrpBtn_Buy_Click", ex);
            }
        }

        /// <summary>
        /// Opens the help file named in settings, looked up next to the assembly; the path is
        /// quoted so spaces survive as one argument. Failures are ignored.
        /// </summary>
        private void helpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strBaseDir = null;
            try
            {
                strBaseDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string strHelpFile = PrinoVex.UIFramework.Settings.GetSettingValue("HelpFile");
                string strHelpFileFullPath = Path.Combine(strBaseDir, strHelpFile);

                // The help page opens in the same browser as Buy, since Mono does not hand a
                // document to the desktop's viewer.
                Process.Start("IExplore.exe", "\"" + strHelpFileFullPath + "\"");
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Handler for a menu item that is hidden in the designer; it does nothing.
        /// </summary>
        private void activateToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion ---- End of Events ----

        #region ---- Designer ----
        /// <summary>
        /// Container for designer components; the image list is created with it, so Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel tableLayoutPanel_Main;
        private GalneVan.Tools.SysPanel.SysPanel panel_Body;
        private GalneVan.Tools.NonFlickerSplitContainer nonFlickerSplitContainer_Navigate;
        private GalneVan.Tools.SysPanel.SysPanel sysPanel_Taskbar;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Status;
        private GalneVan.Tools.SysButton.SysLabel sysLabel_Percent;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Top;
        private GalneVan.Tools.SysPanel.SysPanel panel_Top;
        private GalneVan.Tools.SysMenuStrip.SysMenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scanFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExtractToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Extract_as_orig_toolStripMnuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkPrerequisiteToolStripMenuItem;
        private GalneVan.Tools.SysTableLayout.SysTableLayoutPanel sysTableLayoutPanel_Views;
        private GalneVan.Tools.PrinoVextrip.PrinoVextrip prinoVextrip;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Scan;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Extract;
        private System.Windows.Forms.ToolStripButton toolStrpBtn_Buy;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Activate;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Exit;
        /// <summary>
        /// Navigation bar whose panel names, "exNavigationPanelExplore" and
        /// "exNavigationPanelSearch", are matched as strings in the handlers above; renaming a
        /// panel breaks those branches.
        /// </summary>
        private SYSALIN.Controls.NavigationBar.ExNavigationBar exNavigationBar;
        private SYSALIN.Controls.NavigationBar.ExNavigationPanel exNavigationPanelSearch;
        private SYSALIN.Controls.NavigationBar.ExNavigationPanel exNavigationPanelExplore;
        /// <summary>
        /// Search tree; its nodes mirror the Explore tree and its checked folders set the search
        /// scope.
        /// </summary>
        private GalneVan.Tools.SysTreeView.SysTreeView sysTreeViewSearch;
        /// <summary>
        /// Explore tree; selecting a folder loads its files and checking a node cascades to its
        /// subtree.
        /// </summary>
        private GalneVan.Tools.SysTreeView.SysTreeView sysTreeViewExplore;
        private System.Windows.Forms.ToolStripButton toolStripBtn_ExtractAsOrig;
        private System.Windows.Forms.ToolStripMenuItem BuyToolStripMenuItem;
        /// <summary>
        /// Image keys are set in order folder, computer, deleted, open folder, so indexes 0 to 3
        /// used in AddPathComponents and setMachineNodeProps depend on that order.
        /// </summary>
        private System.Windows.Forms.ImageList imageListTreeView;
        /// <summary>
        /// Status bar label for the file count, set by setCountText and cleared when no count
        /// applies.
        /// </summary>
        private System.Windows.Forms.Label labelItemCnt;

        /// <summary>
        /// Releases designer components only when called from Dispose(), not from the finalizer,
        /// then lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: three rows split 12/83/5 percent for menu and toolbar, body and status
        /// bar; the extract items start disabled until ScanningCompleted; Load, FormClosing,
        /// navigation clicks and tree events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookStyleUI));
            SYSALIN.Controls.NavigationBar.Office2007NavigationBarRenderer office2007NavigationBarRenderer1 = new SYSALIN.Controls.NavigationBar.Office2007NavigationBarRenderer();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel_Main = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.panel_Body = new GalneVan.Tools.SysPanel.SysPanel();
            this.nonFlickerSplitContainer_Navigate = new GalneVan.Tools.NonFlickerSplitContainer();
            this.exNavigationBar = new SYSALIN.Controls.NavigationBar.ExNavigationBar();
            this.exNavigationPanelSearch = new SYSALIN.Controls.NavigationBar.ExNavigationPanel();
            this.sysTreeViewSearch = new GalneVan.Tools.SysTreeView.SysTreeView();
            this.exNavigationPanelExplore = new SYSALIN.Controls.NavigationBar.ExNavigationPanel();
            this.sysTreeViewExplore = new GalneVan.Tools.SysTreeView.SysTreeView();
            this.sysPanel_Taskbar = new GalneVan.Tools.SysPanel.SysPanel();
            this.labelItemCnt = new System.Windows.Forms.Label();
            this.sysLabel_Status = new GalneVan.Tools.SysButton.SysLabel();
            this.sysLabel_Percent = new GalneVan.Tools.SysButton.SysLabel();
            this.sysTableLayoutPanel_Top = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.panel_Top = new GalneVan.Tools.SysPanel.SysPanel();
            this.menuStrip = new GalneVan.Tools.SysMenuStrip.SysMenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExtractToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Extract_as_orig_toolStripMnuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BuyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkPrerequisiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sysTableLayoutPanel_Views = new GalneVan.Tools.SysTableLayout.SysTableLayoutPanel();
            this.prinoVextrip = new GalneVan.Tools.PrinoVextrip.PrinoVextrip();
            this.toolStripBtn_Scan = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Extract = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_ExtractAsOrig = new System.Windows.Forms.ToolStripButton();
            this.toolStrpBtn_Buy = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Activate = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Exit = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Body.SuspendLayout();
            this.nonFlickerSplitContainer_Navigate.Panel1.SuspendLayout();
            this.nonFlickerSplitContainer_Navigate.SuspendLayout();
            this.exNavigationBar.SuspendLayout();
            this.exNavigationPanelSearch.SuspendLayout();
            this.exNavigationPanelExplore.SuspendLayout();
            this.sysPanel_Taskbar.SuspendLayout();
            this.sysTableLayoutPanel_Top.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.sysTableLayoutPanel_Views.SuspendLayout();
            this.prinoVextrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeView.Images.SetKeyName(0, "folder16.ico");
            this.imageListTreeView.Images.SetKeyName(1, "MyComputer.ico");
            this.imageListTreeView.Images.SetKeyName(2, "deleted.ico");
            this.imageListTreeView.Images.SetKeyName(3, "OpenFolder.ico");
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Body, 0, 1);
            this.tableLayoutPanel_Main.Controls.Add(this.sysPanel_Taskbar, 0, 2);
            this.tableLayoutPanel_Main.Controls.Add(this.sysTableLayoutPanel_Top, 0, 0);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 3;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 83F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(804, 579);
            this.tableLayoutPanel_Main.TabIndex = 1;
            // 
            // panel_Body
            // 
            this.panel_Body.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.panel_Body.Controls.Add(this.nonFlickerSplitContainer_Navigate);
            this.panel_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Body.DoubleBuffer = false;
            this.panel_Body.IsCurledEdge = false;
            this.panel_Body.Location = new System.Drawing.Point(0, 69);
            this.panel_Body.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Body.Movable = false;
            this.panel_Body.Name = "panel_Body";
            this.panel_Body.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.panel_Body.Size = new System.Drawing.Size(804, 480);
            this.panel_Body.TabIndex = 1;
            // 
            // nonFlickerSplitContainer_Navigate
            // 
            this.nonFlickerSplitContainer_Navigate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nonFlickerSplitContainer_Navigate.Location = new System.Drawing.Point(0, 0);
            this.nonFlickerSplitContainer_Navigate.Name = "nonFlickerSplitContainer_Navigate";
            this.nonFlickerSplitContainer_Navigate.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.nonFlickerSplitContainer_Navigate.Panel1.Controls.Add(this.exNavigationBar);
            this.nonFlickerSplitContainer_Navigate.Panel2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nonFlickerSplitContainer_Navigate.Size = new System.Drawing.Size(804, 480);
            this.nonFlickerSplitContainer_Navigate.SplitterDistance = 175;
            this.nonFlickerSplitContainer_Navigate.SplitterWidth = 5;
            this.nonFlickerSplitContainer_Navigate.TabIndex = 0;
            // 
            // exNavigationBar
            // 
            this.exNavigationBar.Controls.Add(this.exNavigationPanelSearch);
            this.exNavigationBar.Controls.Add(this.exNavigationPanelExplore);
            this.exNavigationBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exNavigationBar.Expanded = true;
            this.exNavigationBar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exNavigationBar.Location = new System.Drawing.Point(0, 0);
            this.exNavigationBar.Name = "exNavigationBar";
            this.exNavigationBar.PanelsVisible = 2;
            office2007NavigationBarRenderer1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            office2007NavigationBarRenderer1.PanelBackColor = System.Drawing.Color.White;
            this.exNavigationBar.Renderer = office2007NavigationBarRenderer1;
            this.exNavigationBar.SelectedPanel = this.exNavigationPanelExplore;
            this.exNavigationBar.ShowExpandsionIndicator = false;
            this.exNavigationBar.Size = new System.Drawing.Size(175, 480);
            this.exNavigationBar.SplitterLocked = false;
            this.exNavigationBar.TabIndex = 0;
            this.exNavigationBar.Text = "exNavigationBar";
            this.exNavigationBar.Click += new System.EventHandler(this.exNavigationBar_Click);
            // 
            // exNavigationPanelSearch
            // 
            this.exNavigationPanelSearch.BackColor = System.Drawing.Color.White;
            this.exNavigationPanelSearch.Controls.Add(this.sysTreeViewSearch);
            this.exNavigationPanelSearch.FooterImage = global::PrinoVex.VMwareRecovery.Properties.Resources.search_162;
            this.exNavigationPanelSearch.InFooter = false;
            this.exNavigationPanelSearch.Location = new System.Drawing.Point(1, 25);
            this.exNavigationPanelSearch.Name = "exNavigationPanelSearch";
            this.exNavigationPanelSearch.PanelImage = global::PrinoVex.VMwareRecovery.Properties.Resources.search;
            this.exNavigationPanelSearch.Size = new System.Drawing.Size(173, 354);
            this.exNavigationPanelSearch.TabIndex = 0;
            this.exNavigationPanelSearch.Text = "Search";
            // 
            // sysTreeViewSearch
            // 
            this.sysTreeViewSearch.CheckBoxes = true;
            this.sysTreeViewSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTreeViewSearch.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTreeViewSearch.Location = new System.Drawing.Point(0, 0);
            this.sysTreeViewSearch.Margin = new System.Windows.Forms.Padding(0);
            this.sysTreeViewSearch.Name = "sysTreeViewSearch";
            this.sysTreeViewSearch.ShowNodeToolTips = true;
            this.sysTreeViewSearch.Size = new System.Drawing.Size(173, 354);
            this.sysTreeViewSearch.TabIndex = 0;
            this.sysTreeViewSearch.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.sysTreeViewSearch_AfterCheck);
            this.sysTreeViewSearch.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.sysTreeViewSearch_AfterSelect);
            // 
            // exNavigationPanelExplore
            // 
            this.exNavigationPanelExplore.BackColor = System.Drawing.Color.White;
            this.exNavigationPanelExplore.Controls.Add(this.sysTreeViewExplore);
            this.exNavigationPanelExplore.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exNavigationPanelExplore.FooterImage = global::PrinoVex.VMwareRecovery.Properties.Resources.explore_16;
            this.exNavigationPanelExplore.InFooter = false;
            this.exNavigationPanelExplore.Location = new System.Drawing.Point(1, 25);
            this.exNavigationPanelExplore.Name = "exNavigationPanelExplore";
            this.exNavigationPanelExplore.PanelImage = global::PrinoVex.VMwareRecovery.Properties.Resources.explore;
            this.exNavigationPanelExplore.Size = new System.Drawing.Size(173, 354);
            this.exNavigationPanelExplore.TabIndex = 1;
            this.exNavigationPanelExplore.Text = "Explore";
            // 
            // sysTreeViewExplore
            // 
            this.sysTreeViewExplore.CheckBoxes = true;
            this.sysTreeViewExplore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTreeViewExplore.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysTreeViewExplore.ImageIndex = 0;
            this.sysTreeViewExplore.ImageList = this.imageListTreeView;
            this.sysTreeViewExplore.Location = new System.Drawing.Point(0, 0);
            this.sysTreeViewExplore.Margin = new System.Windows.Forms.Padding(0);
            this.sysTreeViewExplore.Name = "sysTreeViewExplore";
            this.sysTreeViewExplore.SelectedImageIndex = 0;
            this.sysTreeViewExplore.ShowNodeToolTips = true;
            this.sysTreeViewExplore.Size = new System.Drawing.Size(173, 354);
            this.sysTreeViewExplore.TabIndex = 0;
            this.sysTreeViewExplore.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.sysTreeViewExplore_AfterCheck);
            this.sysTreeViewExplore.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.sysTreeViewExplore_AfterSelect);
            // 
            // sysPanel_Taskbar
            // 
            this.sysPanel_Taskbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.sysPanel_Taskbar.Controls.Add(this.labelItemCnt);
            this.sysPanel_Taskbar.Controls.Add(this.sysLabel_Status);
            this.sysPanel_Taskbar.Controls.Add(this.sysLabel_Percent);
            this.sysPanel_Taskbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysPanel_Taskbar.DoubleBuffer = false;
            this.sysPanel_Taskbar.IsCurledEdge = false;
            this.sysPanel_Taskbar.Location = new System.Drawing.Point(0, 549);
            this.sysPanel_Taskbar.Margin = new System.Windows.Forms.Padding(0);
            this.sysPanel_Taskbar.Movable = false;
            this.sysPanel_Taskbar.Name = "sysPanel_Taskbar";
            this.sysPanel_Taskbar.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.sysPanel_Taskbar.Size = new System.Drawing.Size(804, 30);
            this.sysPanel_Taskbar.TabIndex = 2;
            // 
            // labelItemCnt
            // 
            this.labelItemCnt.AutoSize = true;
            this.labelItemCnt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItemCnt.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelItemCnt.Location = new System.Drawing.Point(12, 8);
            this.labelItemCnt.Name = "labelItemCnt";
            this.labelItemCnt.Size = new System.Drawing.Size(0, 13);
            this.labelItemCnt.TabIndex = 3;
            // 
            // sysLabel_Status
            // 
            this.sysLabel_Status.AutoSize = true;
            this.sysLabel_Status.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.sysLabel_Status.Location = new System.Drawing.Point(7, 5);
            this.sysLabel_Status.Movable = false;
            this.sysLabel_Status.Name = "sysLabel_Status";
            this.sysLabel_Status.Size = new System.Drawing.Size(0, 14);
            this.sysLabel_Status.TabIndex = 2;
            // 
            // sysLabel_Percent
            // 
            this.sysLabel_Percent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sysLabel_Percent.AutoSize = true;
            this.sysLabel_Percent.Location = new System.Drawing.Point(761, 5);
            this.sysLabel_Percent.Movable = false;
            this.sysLabel_Percent.Name = "sysLabel_Percent";
            this.sysLabel_Percent.Size = new System.Drawing.Size(0, 14);
            this.sysLabel_Percent.TabIndex = 1;
            this.sysLabel_Percent.Visible = false;
            // 
            // sysTableLayoutPanel_Top
            // 
            this.sysTableLayoutPanel_Top.ColumnCount = 1;
            this.sysTableLayoutPanel_Top.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTableLayoutPanel_Top.Controls.Add(this.panel_Top, 0, 0);
            this.sysTableLayoutPanel_Top.Controls.Add(this.sysTableLayoutPanel_Views, 0, 1);
            this.sysTableLayoutPanel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTableLayoutPanel_Top.Location = new System.Drawing.Point(0, 0);
            this.sysTableLayoutPanel_Top.Margin = new System.Windows.Forms.Padding(0);
            this.sysTableLayoutPanel_Top.Name = "sysTableLayoutPanel_Top";
            this.sysTableLayoutPanel_Top.RowCount = 2;
            this.sysTableLayoutPanel_Top.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.sysTableLayoutPanel_Top.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.sysTableLayoutPanel_Top.Size = new System.Drawing.Size(804, 69);
            this.sysTableLayoutPanel_Top.TabIndex = 3;
            // 
            // panel_Top
            // 
            this.panel_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.panel_Top.Controls.Add(this.menuStrip);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Top.DoubleBuffer = false;
            this.panel_Top.IsCurledEdge = false;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Top.Movable = false;
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.PanelBorderColor = GalneVan.Tools.SysPanel.SysPanel.BorderColor.Default;
            this.panel_Top.Size = new System.Drawing.Size(804, 34);
            this.panel_Top.TabIndex = 0;
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip.Size = new System.Drawing.Size(804, 34);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scanFileToolStripMenuItem,
            this.ExtractToolStripMenuItem,
            this.Extract_as_orig_toolStripMnuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(36, 30);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // scanFileToolStripMenuItem
            // 
            this.scanFileToolStripMenuItem.Image = global::PrinoVex.VMwareRecovery.Properties.Resources.scan;
            this.scanFileToolStripMenuItem.Name = "scanFileToolStripMenuItem";
            this.scanFileToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.scanFileToolStripMenuItem.Text = "Scan";
            this.scanFileToolStripMenuItem.Click += new System.EventHandler(this.scanFileToolStripMenuItem_Click);
            // 
            // ExtractToolStripMenuItem
            // 
            this.ExtractToolStripMenuItem.Enabled = false;
            this.ExtractToolStripMenuItem.Image = global::PrinoVex.VMwareRecovery.Properties.Resources.extract_16;
            this.ExtractToolStripMenuItem.Name = "ExtractToolStripMenuItem";
            this.ExtractToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.ExtractToolStripMenuItem.Text = "Extract";
            this.ExtractToolStripMenuItem.Click += new System.EventHandler(this.ExtractToolStripMenuItem_Click);
            // 
            // Extract_as_orig_toolStripMnuItem
            // 
            this.Extract_as_orig_toolStripMnuItem.Enabled = false;
            this.Extract_as_orig_toolStripMnuItem.Image = global::PrinoVex.VMwareRecovery.Properties.Resources.extact_as_original_16;
            this.Extract_as_orig_toolStripMnuItem.Name = "Extract_as_orig_toolStripMnuItem";
            this.Extract_as_orig_toolStripMnuItem.Size = new System.Drawing.Size(173, 22);
            this.Extract_as_orig_toolStripMnuItem.Text = "Extract As Original";
            this.Extract_as_orig_toolStripMnuItem.Click += new System.EventHandler(this.extract_As_OrigtoolStripMnuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutUsToolStripMenuItem,
            this.helpContentsToolStripMenuItem,
            this.BuyToolStripMenuItem,
            this.activateToolStripMenuItem,
            this.checkPrerequisiteToolStripMenuItem});
            this.helpToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(43, 30);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.Image = global::PrinoVex.VMwareRecovery.Properties.Resources.About;
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.aboutUsToolStripMenuItem.Text = "About Us";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Image = global::PrinoVex.VMwareRecovery.Properties.Resources.Help;
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.helpContentsToolStripMenuItem.Text = "Help Contents";
            this.helpContentsToolStripMenuItem.Click += new System.EventHandler(this.helpContentsToolStripMenuItem_Click);
            // 
            // BuyToolStripMenuItem
            // 
            this.BuyToolStripMenuItem.Image = global::PrinoVex.VMwareRecovery.Properties.Resources.buy;
            this.BuyToolStripMenuItem.Name = "BuyToolStripMenuItem";
            this.BuyToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.BuyToolStripMenuItem.Text = "Buy";
            this.BuyToolStripMenuItem.Click += new System.EventHandler(this.BuyToolStripMenuItem_Click);
            // 
            // activateToolStripMenuItem
            // 
            this.activateToolStripMenuItem.Name = "activateToolStripMenuItem";
            this.activateToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.activateToolStripMenuItem.Text = "Activate";
            this.activateToolStripMenuItem.Visible = false;
            this.activateToolStripMenuItem.Click += new System.EventHandler(this.activateToolStripMenuItem_Click);
            // 
            // checkPrerequisiteToolStripMenuItem
            // 
            this.checkPrerequisiteToolStripMenuItem.Name = "checkPrerequisiteToolStripMenuItem";
            this.checkPrerequisiteToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.checkPrerequisiteToolStripMenuItem.Text = "Check Pre-requisite";
            this.checkPrerequisiteToolStripMenuItem.Visible = false;
            // 
            // sysTableLayoutPanel_Views
            // 
            this.sysTableLayoutPanel_Views.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.sysTableLayoutPanel_Views.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.sysTableLayoutPanel_Views.ColumnCount = 1;
            this.sysTableLayoutPanel_Views.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTableLayoutPanel_Views.Controls.Add(this.prinoVextrip, 0, 0);
            this.sysTableLayoutPanel_Views.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysTableLayoutPanel_Views.Location = new System.Drawing.Point(0, 34);
            this.sysTableLayoutPanel_Views.Margin = new System.Windows.Forms.Padding(0);
            this.sysTableLayoutPanel_Views.Name = "sysTableLayoutPanel_Views";
            this.sysTableLayoutPanel_Views.RowCount = 1;
            this.sysTableLayoutPanel_Views.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sysTableLayoutPanel_Views.Size = new System.Drawing.Size(804, 35);
            this.sysTableLayoutPanel_Views.TabIndex = 1;
            // 
            // prinoVextrip
            // 
            this.prinoVextrip.BackColor = System.Drawing.Color.Transparent;
            this.prinoVextrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prinoVextrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.prinoVextrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtn_Scan,
            this.toolStripBtn_Extract,
            this.toolStripBtn_ExtractAsOrig,
            this.toolStrpBtn_Buy,
            this.toolStripBtn_Activate,
            this.toolStripBtn_Exit});
            this.prinoVextrip.Location = new System.Drawing.Point(1, 1);
            this.prinoVextrip.Name = "prinoVextrip";
            this.prinoVextrip.Size = new System.Drawing.Size(802, 33);
            this.prinoVextrip.TabIndex = 2;
            // 
            // toolStripBtn_Scan
            // 
            this.toolStripBtn_Scan.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripBtn_Scan.Image = global::PrinoVex.VMwareRecovery.Properties.Resources.scan;
            this.toolStripBtn_Scan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Scan.Name = "toolStripBtn_Scan";
            this.toolStripBtn_Scan.Size = new System.Drawing.Size(53, 30);
            this.toolStripBtn_Scan.Text = "Scan";
            this.toolStripBtn_Scan.Click += new System.EventHandler(this.toolStripBtn_Scan_Click);
            // 
            // toolStripBtn_Extract
            // 
            this.toolStripBtn_Extract.Enabled = false;
            this.toolStripBtn_Extract.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripBtn_Extract.Image = global::PrinoVex.VMwareRecovery.Properties.Resources.extract_16;
            this.toolStripBtn_Extract.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Extract.Name = "toolStripBtn_Extract";
            this.toolStripBtn_Extract.Size = new System.Drawing.Size(66, 30);
            this.toolStripBtn_Extract.Text = "Extract";
            this.toolStripBtn_Extract.Click += new System.EventHandler(this.toolStripBtn_Extract_Click);
            // 
            // toolStripBtn_ExtractAsOrig
            // 
            this.toolStripBtn_ExtractAsOrig.Enabled = false;
            this.toolStripBtn_ExtractAsOrig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripBtn_ExtractAsOrig.Image = global::PrinoVex.VMwareRecovery.Properties.Resources.extact_as_original_16;
            this.toolStripBtn_ExtractAsOrig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_ExtractAsOrig.Name = "toolStripBtn_ExtractAsOrig";
            this.toolStripBtn_ExtractAsOrig.Size = new System.Drawing.Size(126, 30);
            this.toolStripBtn_ExtractAsOrig.Text = "Extract As Original";
            this.toolStripBtn_ExtractAsOrig.Click += new System.EventHandler(this.toolStripBtn_ExtractAsOrig_Click);
            // 
            // toolStrpBtn_Buy
            // 
            this.toolStrpBtn_Buy.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrpBtn_Buy.Image = global::PrinoVex.VMwareRecovery.Properties.Resources.buy;
            this.toolStrpBtn_Buy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrpBtn_Buy.Name = "toolStrpBtn_Buy";
            this.toolStrpBtn_Buy.Size = new System.Drawing.Size(47, 30);
            this.toolStrpBtn_Buy.Text = "Buy";
            this.toolStrpBtn_Buy.Click += new System.EventHandler(this.toolStrpBtn_Buy_Click);
            // 
            // toolStripBtn_Activate
            // 
            this.toolStripBtn_Activate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripBtn_Activate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Activate.Name = "toolStripBtn_Activate";
            this.toolStripBtn_Activate.Size = new System.Drawing.Size(56, 30);
            this.toolStripBtn_Activate.Text = "Activate";
            this.toolStripBtn_Activate.Visible = false;
            // 
            // toolStripBtn_Exit
            // 
            this.toolStripBtn_Exit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripBtn_Exit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Exit.Image")));
            this.toolStripBtn_Exit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Exit.Name = "toolStripBtn_Exit";
            this.toolStripBtn_Exit.Size = new System.Drawing.Size(47, 30);
            this.toolStripBtn_Exit.Text = "Exit";
            this.toolStripBtn_Exit.Click += new System.EventHandler(this.toolStripBtn_Exit_Click);
            // 
            // OutlookStyleUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(804, 579);
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(798, 546);
            this.Name = "OutlookStyleUI";
            this.Text = "PrinoVex VMware Recovery ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.OutlookStyleUI_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutlookStyleUI_FormClosing);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Body.ResumeLayout(false);
            this.nonFlickerSplitContainer_Navigate.Panel1.ResumeLayout(false);
            this.nonFlickerSplitContainer_Navigate.ResumeLayout(false);
            this.exNavigationBar.ResumeLayout(false);
            this.exNavigationPanelSearch.ResumeLayout(false);
            this.exNavigationPanelExplore.ResumeLayout(false);
            this.sysPanel_Taskbar.ResumeLayout(false);
            this.sysPanel_Taskbar.PerformLayout();
            this.sysTableLayoutPanel_Top.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.sysTableLayoutPanel_Views.ResumeLayout(false);
            this.sysTableLayoutPanel_Views.PerformLayout();
            this.prinoVextrip.ResumeLayout(false);
            this.prinoVextrip.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion ---- End of Designer ----
    }
}
