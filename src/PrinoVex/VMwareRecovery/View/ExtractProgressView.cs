using System;
using System.Windows.Forms;
using Logger;
using System.Reflection;
using PrinoVex.VMwareRecovery.Classes;
using GalneVan.Tools;

namespace PrinoVex.VMwareRecovery.View
{
    internal partial class ExtractProgressView : Form
    {
        #region Public Member Variables

        /// <summary>
        /// One shared logger for all instances; errors in the handlers are logged rather than
        /// rethrown to the UI.
        /// </summary>
        internal static ExceptionLogger m_objLogFile = new ExceptionLogger("");
        /// <summary>
        /// Set only when the user confirms stopping, so callers can tell a user stop from normal
        /// completion.
        /// </summary>
        internal bool m_ExportStopped;

        #endregion

        #region Private Member Variables

        /// <summary>
        /// Instance of Helper class
        /// </summary>
        private Helper m_objHelper;

        /// <summary>
        /// Flag whether extraction completed successfully
        /// </summary>
        private bool m_bExtractionComplete;
        #endregion

        #region Events

        internal delegate void ExportStopBtnClicked();
        internal event ExportStopBtnClicked eExportStopBtnClicked;
        #endregion

        #region Public Member Methods

        /// <summary>
        /// Constructor of ExtractProgressView.
        /// </summary>
        internal ExtractProgressView()
        {
            InitializeComponent();
            m_objHelper = new Helper();
        }

        /// <summary>
        /// This method will perform operations on Stop button
        /// clicked
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void sysButton_Stop_Click(object sender, EventArgs e)
        {
            try
            {
                // Any answer other than Yes leaves extraction running and the form open.
                DialogResult dialogresult = SysUtil.ShowAlert("", "PrinoVex VMware Recovery", "Are you sure, you want to stop extraction ?", Choice.YESNO, IconType.QUESTION);

                if (DialogResult.Yes == dialogresult)
                {
                    m_ExportStopped = true;
                    // Subscribers are optional; the stop flag is still set and the form still
                    // closes when nobody listens.
                    if (null != eExportStopBtnClicked)
                        eExportStopBtnClicked();
                    // The completion flag must be set before Close, or FormClosing would cancel
                    // the close and ask for confirmation a second time.
                    ExtractionComplete();
                    Close();
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("ExportProgressView", MethodBase.GetCurrentMethod().Name, objException);
            }
        }

        /// <summary>
        /// Perform operations after stop is clicked
        /// </summary>
        internal void ExtractionComplete()
        {
            m_bExtractionComplete = true;
        }

        /// <summary>
        /// Set the view Parameters
        /// </summary>
        /// <param name="extractViewParams">View parameters</param>
        internal void SetViewParams(ExtractViewParams extractViewParams)
        {
            try
            {
                // A null parameter object leaves every label unchanged.
                if (null != extractViewParams)
                {
                    if (extractViewParams.m_bIsFile)
                        sysLabel_Folder.Text = "File :";
                    else
                        sysLabel_Folder.Text = "Folder :";

                    // The tooltip carries the full item name while the label shows only the
                    // shortened path.
                    toolTipFolder.SetToolTip(sysLabel_FolderName, extractViewParams.m_ItemName);
                    sysLabel_FolderName.Text = m_objHelper.getShortPath(extractViewParams.m_ItemName);
                    sysLabel_ItemCount.Text = extractViewParams.m_ItemCount;
                }

            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("ExportProgressView", MethodBase.GetCurrentMethod().Name, objException);
            }
        }

        /// <summary>
        /// To set percentage label 
        /// </summary>
        /// <param name="p_iPercentatge"></param>
        internal void SetPercentage(short p_iPercentatge)
        {
            try
            {
                // The value is shown as given, with no clamping, so 42 displays as "42 %";
                // out-of-range input shows as is.
                sysLabel_Percent.Text = p_iPercentatge.ToString() + " %";
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("ExportProgressView", MethodBase.GetCurrentMethod().Name, objException);
            }
        }

        /// <summary>
        /// On form close, ask to stop the extraction if it is still running
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void ExtractProgressView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing is cancelled here and re-entered through the Stop handler, which calls
                // Close again only after the user confirms; that second pass sees the completion
                // flag set and lets the close through.
                if (!m_bExtractionComplete)
                {
                    e.Cancel = true;
                    sysButton_Stop_Click(sender, new EventArgs());
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// On mouse leave clear the controls
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void sysLabel_FolderName_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Clearing the tooltip on mouse leave means it no longer shows until SetViewParams
                // sets the full name again.
                toolTipFolder.SetToolTip(sysLabel_FolderName, string.Empty);
            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
