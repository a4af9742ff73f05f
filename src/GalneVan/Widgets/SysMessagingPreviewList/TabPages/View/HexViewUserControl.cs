/*
 * Preview tab that shows a file's raw bytes in a hex viewer docked over the whole control. The
 * base constructor obtains a HexViewPresenter through createPresenter. LoadViewDetails receives a
 * file path, puts up the no-preview background, and reveals and fills the viewer only when the
 * file exists. ResetControl hides the viewer so the background shows again.
 */
using System;
using System.Windows.Forms;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;
using SysHexEditor;
using System.IO;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    internal partial class HexView : ViewUserControl
    {
        #region Variable(s)

        private string CLASS_NAME = "HexView";
        #endregion Variable(s)

        #region Constructor(s)

        /// <summary>
        /// The base constructor, including its call to createPresenter, has already run before this
        /// body starts. InitializeComponent here then builds the hex viewer on top of the base
        /// layout.
        /// </summary>
        public HexView()
        {
            try
            {
                CLASS_NAME = GetType().Name;

                InitializeComponent();

                Dock = DockStyle.Fill;
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", p_ex);
            }
        }
        #endregion Constructor(s)

        #region Method(s)

        /// <summary>
        /// Method To Create Presenter
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                // Assigning through the property makes the base class subscribe its handlers to
                // this presenter's events.
                ObjViewPresenter = new HexViewPresenter();
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", p_ex);
            }
        }

        /// <summary>
        /// This method used to LoadView
        /// </summary>
        /// <param name="p_filePath">FilePath As Object</param>
        /// <returns>returns true/false</returns>
        internal override bool LoadViewDetails(object p_filePath)
        {
            bool resultFlag = false;
            string l_FilePath = string.Empty;
            try
            {
                // The background is set first so that, when the file is missing, the control still
                // shows the no-preview or start image. A loaded viewer fills the control and
                // covers it.
                SetNoPreviewImage();

                // Convert.ToString turns a null argument into an empty string, which File.Exists
                // reports as missing, so null input returns false.
                l_FilePath = Convert.ToString(p_filePath);

                if (File.Exists(l_FilePath))
                {
                    m_sysHexViewer.Visible = true;
                    m_sysHexViewer.OpenFile(l_FilePath);
                    // Reached only after OpenFile returned without throwing; any exception is
                    // logged and false is returned.
                    resultFlag = true;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_filePath = null;
                l_FilePath = null;
            }
            return (resultFlag);
        }

        /// <summary>
        /// This method used to ResetControl
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // Hiding the viewer uncovers the background image. base.ResetControl then clears
                // IsViewAlreadyLoaded.
                m_sysHexViewer.Visible = false;
                base.ResetControl();
            }
            catch (Exception p_Ex)
            {
                //Ex Log
                MainUserControl.LogError(CLASS_NAME, "ResetControl", p_Ex);
            }
        }
        #endregion Method(s)
    }
}
