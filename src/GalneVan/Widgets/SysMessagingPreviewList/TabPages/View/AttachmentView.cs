/*
 * Shows a grid of attachments next to a preview of the attachment the user picks. LoadViewDetails
 * takes a ready-made attachment grid from the caller and places it in the left panel of a split
 * container. It hooks the grid's CellClick and previews the first row straight away. A click reads
 * the row's AttachmentID and asks the AttachmentViewPresenter for the item. CallLoadView then
 * moves onto the UI thread and hands the Attachment to the child NormalAttachmentView in the right
 * panel. While the child reports processing, the grid is disabled. Exceptions in the handlers are
 * caught and logged through MainUserControl.LogError rather than thrown.
 */
using System;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;
using GalneVan.Tools.SysDataGridView;
using System.Diagnostics;
using static GalneVan.Widgets.SysMessagingPreviewList.MessageClass;
using System.Drawing;
using System.ComponentModel;
using MailExaminer;
using MailExaminer.UserControls;
using Microsoft.Office.Interop.Excel;
using System.Security.Cryptography;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    public class AttachmentView : ViewUserControl
    {
        #region Field declaration block

        /// <summary>
        /// Source name for log entries. The constructor replaces it with the runtime type name, so
        /// a subclass logs under its own name.
        /// </summary>
        private string CLASS_NAME = "AttachmentView";
        /// <summary>
        /// Lets CallLoadView call itself again through Control.Invoke when it is reached from a
        /// thread other than the UI thread.
        /// </summary>
        internal delegate void OnLoadAttachPreview(object p_itemID);
        /// <summary>
        /// Supplied by the caller through LoadViewDetails and null before the first load.
        /// OnLanguageChanged checks for null, but the processing handlers below use it directly.
        /// </summary>
        private GalneVan.Tools.SysDataGridView.SysDataGridView m_objAttachGridView = null;
        /// <summary>
        /// Panel1 holds the attachment grid and Panel2 holds the preview control. The container
        /// stays hidden until a non-null grid is loaded.
        /// </summary>
        internal GalneVan.Tools.NonFlickerSplitContainer m_nonFlickerSplitContainer;
        private NormalAttachmentView NormalAttachmentViewObj;
        private System.ComponentModel.IContainer components;

        #endregion
        #region Getter Setter Field Declaration

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing from managed code. base.Dispose runs in
            // both cases and tears down the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_nonFlickerSplitContainer = new GalneVan.Tools.NonFlickerSplitContainer();
            this.NormalAttachmentViewObj = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.NormalAttachmentView();
            this.m_nonFlickerSplitContainer.Panel2.SuspendLayout();
            this.m_nonFlickerSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_nonFlickerSplitContainer
            // 
            this.m_nonFlickerSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_nonFlickerSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.m_nonFlickerSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.m_nonFlickerSplitContainer.Name = "m_nonFlickerSplitContainer";
            // 
            // m_nonFlickerSplitContainer.Panel2
            // 
            this.m_nonFlickerSplitContainer.Panel2.Controls.Add(this.NormalAttachmentViewObj);
            this.m_nonFlickerSplitContainer.Size = new System.Drawing.Size(866, 579);
            this.m_nonFlickerSplitContainer.SplitterDistance = 350;
            this.m_nonFlickerSplitContainer.TabIndex = 0;
            this.m_nonFlickerSplitContainer.Visible = false;
            // 
            // NormalAttachmentViewObj
            // 
            this.NormalAttachmentViewObj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.NormalAttachmentViewObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NormalAttachmentViewObj.IsViewAlreadyLoaded = false;
            this.NormalAttachmentViewObj.Location = new System.Drawing.Point(0, 0);
            this.NormalAttachmentViewObj.Margin = new System.Windows.Forms.Padding(0);
            this.NormalAttachmentViewObj.Name = "NormalAttachmentViewObj";
            this.NormalAttachmentViewObj.Size = new System.Drawing.Size(512, 579);
            this.NormalAttachmentViewObj.TabIndex = 0;
            this.NormalAttachmentViewObj.ViewContainer = null;
            this.NormalAttachmentViewObj.ViewParent = null;
            this.NormalAttachmentViewObj.OnHideProcessing += new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.ViewUserControl.HideProcessing(this.NormalAttachmentViewObj_OnHideProcessing);
            this.NormalAttachmentViewObj.OnFileCreated += new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.ViewUserControl.FileCreated(this.NormalAttachmentViewObj_OnFileCreated);
            this.NormalAttachmentViewObj.OnShowProcessing += new GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.ViewUserControl.ShowProcessing(this.NormalAttachmentViewObj_OnShowProcessing);
            // 
            // AttachmentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_nonFlickerSplitContainer);
            this.Name = "AttachmentView";
            this.Size = new System.Drawing.Size(866, 579);
            this.m_nonFlickerSplitContainer.Panel2.ResumeLayout(false);
            this.m_nonFlickerSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AttachmentView()
        {
            // The fields are set before the try block, so a failure inside InitializeComponent
            // still logs under a usable class name.
            components = null;
            CLASS_NAME = "AttachmentView";
            m_objAttachGridView = null;
            try
            {
                CLASS_NAME = GetType().Name;
                InitializeComponent();
                // Set after InitializeComponent, so docking overrides the fixed designer size and
                // the view fills its host.
                this.Dock = DockStyle.Fill;
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exe);
            }
        }

        /// <summary>
        /// To create the Presenter for the current View
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                // GetAttachmentObjForPrev casts ObjViewPresenter to AttachmentViewPresenter, so
                // this must stay that type.
                ObjViewPresenter = new GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.AttachmentViewPresenter();
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", exe);
            }
        }

        /// <summary>
        /// To reset the control for loading new attachment items
        /// </summary>
        internal override void ResetControl()
        {
            string strMethodName = "";

            try
            {
                // The base reset runs first. Hiding the split container afterwards keeps the old
                // grid and preview out of sight until the next LoadViewDetails shows it again.
                base.ResetControl();
                m_nonFlickerSplitContainer.Visible = false;
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exe);
            }
        }

        /// <summary>
        /// Abstract function to set the view's content from the instance passed. if is called from the navigator 
        /// or from the folder tree
        /// </summary>
        /// <param name="p_viewDetails">The content which contain's the View's content</param>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool booLoadView = false;
            int i;
            try
            {
                // The no-preview image is applied before either branch, so it is the background
                // whether or not a grid arrives.
                SetNoPreviewImage();
                if (p_viewDetails == null)
                {
                    // A null argument clears the view by hiding the container. The previous grid
                    // reference stays in m_objAttachGridView.
                    m_nonFlickerSplitContainer.Visible = false;
                }
                else
                {
                    // Any object other than a SysDataGridView throws InvalidCastException here.
                    // The exception is logged and the container keeps its previous state.
                    m_objAttachGridView = (GalneVan.Tools.SysDataGridView.SysDataGridView)p_viewDetails;
                    m_objAttachGridView.Dock = DockStyle.Fill;
                    m_objAttachGridView.BorderStyle = BorderStyle.None;
                    // The icon column is pinned to 15 px and the name column takes all remaining
                    // width. The loop below then fixes every column's width against user resizing.
                    m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON].Width = 15;
                    m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                    for (i = 0; i < m_objAttachGridView.Columns.Count; i++)
                    {
                        m_objAttachGridView.Columns[i].Resizable = DataGridViewTriState.False;
                    }

                    // Clicks on the grid lead to GetAttachmentObjForPrev, which drives the
                    // preview.
                    m_objAttachGridView.CellClick += new DataGridViewCellEventHandler(m_objAttachGridView_CellClick);

                    // Clears whatever Panel1 held before, so only the new grid is hosted.
                    m_nonFlickerSplitContainer.Panel1.Controls.Clear();
                    m_nonFlickerSplitContainer.Panel1.Controls.Add(m_objAttachGridView);
                    m_nonFlickerSplitContainer.Visible = true;
                    // Pumps pending messages so the newly shown split container can lay out and
                    // paint before the preview is loaded on the same thread.
                    System.Windows.Forms.Application.DoEvents();
                    // Previews row 0 as if it had been clicked. If the grid has no rows, Rows[0]
                    // throws inside GetAttachmentObjForPrev and the exception is logged there.
                    GetAttachmentObjForPrev(null, new DataGridViewCellEventArgs(0, 0));
                }
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", exe);
            }
            finally
            {
            }
            return booLoadView;
        }

        /// <summary>
        /// update the braguage on change in language
        /// </summary>
        internal override void OnLanguageChanged()
        {
            string strMethodName = string.Empty;
            try
            {
                // Header text can only be applied once a grid has been loaded.
                if (null == m_objAttachGridView)
                {
                    return;         // m_objAttachGridView can be null if no items are loaded in the view
                }

                // Each lookup by column name throws if that column is absent. In that case the
                // headers after it are left in the old language and the error is logged.
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.SOURCE_FILE_NAME;
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_NAME;
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.MAIL_SUBJECT;
                m_objAttachGridView.Columns[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE].HeaderText = ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_SIZE;
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", exe);
            }
            finally
            {
                strMethodName = null;
            }
        }

        /// <summary>
        /// Raises the OnRequestItem event after setting the event parameters
        /// </summary>
        /// <param name="p_itemID">ItemIDPass Object of TORTEZA.ItemID</param>
        /// <returns>ItemAt the specified index</returns>
        private object AttachmentView_OnRequestItem(object p_itemID)
        {
            string strMethodName = "AttachmentView_OnRequestItem";
            object objItem = null;
            try
            {
                // Forwards the request to the m_OnRequestItem delegate. If the call throws, the
                // error is logged and null is returned.
                objItem = m_OnRequestItem(p_itemID);
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exe);
            }
            return objItem;
        }

        /// <summary>
        /// Process the CellClick event in the attachment grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_objAttachGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string strMethodName = "m_objAttachGridView_CellClick";
            try
            {
                // Clicks on a column header arrive with RowIndex -1 and are ignored by
                // GetAttachmentObjForPrev.
                GetAttachmentObjForPrev(sender, e);
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exe);
            }
        }

        internal void GetAttachmentObjForPrev(object sender, DataGridViewCellEventArgs p_e)
        {
            AttachmentID objItemID = null;
            GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.AttachmentViewPresenter objPresenter = null;
            object objItem = null;
            try
            {
                // A RowIndex of -1 means the header row was clicked, so there is no attachment to
                // show.
                if (-1 == p_e.RowIndex)
                {
                    // if no items are present in view return
                    return;
                }

                DataGridViewRow objRow = m_objAttachGridView.Rows[p_e.RowIndex];
                // The row carries its AttachmentID object in a hidden cell. A null value leaves
                // objItem null, and CallLoadView then does nothing, so the previous preview stays
                // on screen.
                objItemID = (AttachmentID)objRow.Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT].Value;
                objPresenter = (GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter.AttachmentViewPresenter)ObjViewPresenter;
                if (null != objItemID)
                {
                    // The presenter resolves the ID into the attachment item that is passed to the
                    // child view.
                    objItem = objPresenter.GetItems(objItemID);
                }

                CallLoadView(objItem);
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, "m_objBgWorkerFilePreviewThread_DoWork", exe);
            }
            finally
            {
                objItemID = null;
            }
        }

        internal void CallLoadView(object p_objItem)
        {
            string strMethodName = "CallLoadView";
            TORTEZA.SysMessagingItems.Attachment objAttachment = null;
            try
            {
                // When called from a worker thread, Invoke blocks until the UI thread has run this
                // same method with the same item.
                if (this.InvokeRequired)
                {
                    this.Invoke(new OnLoadAttachPreview(CallLoadView), new object[] { p_objItem });
                }
                else
                {
                    if (null != p_objItem)
                    {
                        // The item must be an Attachment. Any other type throws here and is
                        // logged, and the preview is not changed.
                        objAttachment = (TORTEZA.SysMessagingItems.Attachment)p_objItem;
                        NormalAttachmentViewObj.LoadView(objAttachment);
                    }
                }
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exe);
            }
        }
        #region Base Class Overrdien Method

        private void NormalAttachmentViewObj_OnHideProcessing()
        {
            string strMethodName = "NormalAttachmentViewObj_OnHideProcessing";
            try
            {
                // Once the child view finishes, the base class's hide handler runs and the grid
                // accepts clicks again.
                m_HideProcessing();
                m_objAttachGridView.Enabled = true;
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exe);
            }
        }

        private void NormalAttachmentViewObj_OnShowProcessing()
        {
            string strMethodName = "NormalAttachmentViewObj_OnShowProcessing";
            try
            {
                m_ShowProcessing();
                // Disabling the grid while the child view loads stops a second click from starting
                // another preview in the middle of one.
                m_objAttachGridView.Enabled = false;
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exe);
            }
        }

        private void NormalAttachmentViewObj_OnFileCreated(string p_filePath)
        {
            string strMethodName = "NormalAttachmentViewObj_OnFileCreated";
            try
            {
                // Passes the path of the file written by the child view on to the base class's
                // file-created handling.
                ObjViewPresenter_OnFileCreated(p_filePath);
            }
            catch (Exception exe)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, exe);
            }
        }
        #endregion
    }
}
