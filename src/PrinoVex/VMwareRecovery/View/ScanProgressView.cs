/*
 * Borderless progress dialog for scanning one VM folder: it shows the VM's display name and guest
 * OS read through Helper, a shortened folder path with the full path as a tooltip, and a
 * percentage the caller pushes in through SetPercentage. The form closes only after ScanComplete
 * has set its completion flag; any other close attempt is cancelled and sent to the Stop
 * confirmation. Confirming Stop sets ScanStopped, raises eStopScanBtnClicked with the folder path,
 * then closes through ScanComplete. Each method logs its exceptions to one shared static logger
 * and does not rethrow them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools;
using PrinoVex.VMwareRecovery.Classes;

namespace PrinoVex.VMwareRecovery.View
{
    /// <summary>
    /// View to indicate scanning process
    /// </summary>
    public partial class ScanProgressView : Form
    {
        #region *          Variable Declaration           *

        /// <summary>
        /// Handlers receive the VM folder path; the event is raised only after the user confirms
        /// stopping.
        /// </summary>
        internal delegate void StopScanBtnClicked(string p_FilePath);
        internal event StopScanBtnClicked eStopScanBtnClicked;
        /// <summary>
        /// Static, so one logger is shared by every instance of this view.
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");
        internal bool ScanStopped
        {
            get { return m_ScanStopped; }
            set { m_ScanStopped = value; }
        }

        /// <summary>
        /// Assigning the path re-runs Init, so the name, guest OS and folder labels are refreshed
        /// for the new folder.
        /// </summary>
        internal string VMFolderPath
        {
            get { return m_VMFolderPath; }
            set
            {
                m_VMFolderPath = value;
                Init();
            }
        }
        internal string LabelHeaderText
        {
            set
            {
                this.sysLabel_Header.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
                this.sysLabel_Header.Text = value;
            }
        }
        internal string LabelProgressPercent
        {
            set { this.sysLabel_Percent.Text = value; }
        }
        internal string BtnStopText
        {
            set { this.sysButton_Stop.Text = value; }
        }
        /// <summary>
        /// These setters write to labels whose names differ from the property names:
        /// LabelFileCreatedOn sets the VM Folder caption, LabelFileSize the Guest OS caption,
        /// LabelFileCreated the folder value and LabelSize the guest OS value.
        /// </summary>
        internal string LabelFileCreatedOn
        {
            set { this.sysLbl_VMFolder.Text = value; }
        }
        internal string LabelFileSize
        {
            set { this.sysLabel_GuestOS.Text = value; }
        }
        internal string LabelFileCreated
        {
            set { this.sysLbl_VMFolderValue.Text = value; }
        }
        internal string LabelSize
        {
            set { this.sysLbl_GustOSValue.Text = value; }
        }
        private string m_VMFolderPath;
        private bool m_ScanStopped;        
        Helper m_objHelper;
        /// <summary>
        /// Gate checked by FormClosing; it is never reset once set.
        /// </summary>
        bool m_bScanComplete;
        #endregion
       
        #region *            Constructors           *
        /// <summary>
        /// Constructor
        /// </summary>
        public ScanProgressView()
        {
            InitializeComponent();
            m_objHelper = new Helper();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p_VMFldPath">VM Folder Path</param>
        public ScanProgressView(string p_VMFldPath)
        {
            InitializeComponent();
            VMFolderPath = p_VMFldPath;
            
            m_objHelper = new Helper();
            Init();
        }

        /// <summary>
        /// Also clears ScanStopped. If any step throws, the label updates after it are skipped and
        /// the exception is only logged.
        /// </summary>
        private void Init()
        {
            try
            {
                ScanStopped = false;
                sysLbl_VMNameValue.Text = m_objHelper.getValueFrmVMX(m_VMFolderPath, "displayName").ToUpper();
                sysLbl_GustOSValue.Text = m_objHelper.getValueFrmVMX(m_VMFolderPath, "guestOS").ToUpper();
                toolTipFolder.SetToolTip(this.sysLbl_VMFolderValue, VMFolderPath);
                sysLbl_VMFolderValue.Text = m_objHelper.getShortPath(VMFolderPath);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ScanProgressView", "Init", ex);
            }
        }

        #endregion

        /// <summary>
        /// Stops scanning process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sysButton_Stop_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No changes nothing and leaves the form open.
                DialogResult res = GalneVan.Tools.SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Are you sure, you want to stop scanning ?", Choice.YESNO, IconType.QUESTION);
                if (DialogResult.Yes == res)
                {
                    this.ScanStopped = true;
                    if (eStopScanBtnClicked != null)
                    {
                        eStopScanBtnClicked(VMFolderPath);
                    }
                    // Closes through ScanComplete so that FormClosing finds the flag set and lets
                    // the close go ahead.
                    ScanComplete();
                }
            }
            catch (Exception Ex)
            {
                m_objLogFile.LogError("ScanProgressView", "sysButton_Stop_Click", Ex);
            }

        }

        internal void SetPercentage(short p_iPercentatge)
        {
            try
            {
                // For example, 42 shows as "42 %", with a space that the designer default "0%"
                // lacks.
                sysLabel_Percent.Text = p_iPercentatge.ToString() + " %";
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ScanProgressView", "SetPercentage", ex);
            }
        }

        internal void ScanComplete()
        {
            try
            {
                // Must be set before Close, or FormClosing would cancel the close and ask for
                // confirmation again.
                m_bScanComplete = true;
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ScanProgressView", "ScanComplete", ex);
            }
        }

        private void ScanProgressView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!m_bScanComplete)
                {
                    // The close is cancelled first; if the user then confirms, ScanComplete starts
                    // a new Close that passes this check.
                    e.Cancel = true;
                    sysButton_Stop_Click(sender, new EventArgs());
                }
            }
            catch (Exception Ex)
            {
                m_objLogFile.LogError("ScanProgressView", "ScanProgressView_FormClosing", Ex);
            }
        }
    }
}
