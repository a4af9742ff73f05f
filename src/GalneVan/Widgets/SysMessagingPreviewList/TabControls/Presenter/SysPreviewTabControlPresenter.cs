using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabControls.Presenter
{
    /// <summary>
    /// Preview Tab Control Presenter.
    /// </summary>
    class SysPreviewTabControlPresenter
    {
        /// <summary>
        /// CLass Name
        /// </summary>
        private string CLASS_NAME = "SysPreviewTabControlPresenter";
        /// <summary>
        /// Object to be view.
        /// </summary>
        private object m_objectToView = null;
        /// <summary>
        /// Type to be view.
        /// </summary>
        public Type m_objectToViewType = null;
        /// <summary>
        /// List of previously created files.
        /// </summary>
        private ArrayList m_previouslyCreatedFiles = null;

        /// <summary>
        /// Constructor of SysPreviewTabControlPresenter.
        /// </summary>
        public SysPreviewTabControlPresenter()
        {
            // Replaced by the runtime type name just below, so subclasses log under their own
            // names.
            this.CLASS_NAME = "SysPreviewTabControlPresenter";
            try
            {
                this.CLASS_NAME = this.GetType().Name;
                MessageClass.AddSupportedExtension();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }
        /// <summary>
        /// Represents Object of which view should be initialized and populated.
        /// </summary>
        protected object ObjectToView
        {
            get
            {
                return m_objectToView;
            }
            set
            {
                m_objectToView = value;
                if (null != m_objectToView)
                {
                    m_objectToViewType = m_objectToView.GetType();
                }
            }
        }
        /// <summary>
        /// Set Object to view.
        /// </summary>
        /// <param name="p_objObjectToView"></param>
        public bool SetObjectToView(object p_objObjectToView)
        {
            string methodName = "SetObjectToView";
            bool retVal = false;
            try
            {
                // CompareObjects returns true only when both objects are null, so every non-null
                // selection counts as a change, including reselecting the same item.
                if (false == CompareObjects(this.ObjectToView, p_objObjectToView))
                {
                    // Hands the current list to a pool thread and then drops this presenter's
                    // reference, so files recorded after this point start a new list.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DeletePreviouslyCreatedFile), m_previouslyCreatedFiles);
                    // Setting null first does not clear m_objectToViewType; the setter changes the
                    // type only for non-null values.
                    this.ObjectToView = null;
                    this.ObjectToView = p_objObjectToView;
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, methodName, ex);
            }
            finally
            {
                // The recorded list is dropped only once it has been handed off for deletion.
                if (retVal)
                {
                    m_previouslyCreatedFiles = null;
                }
                p_objObjectToView = null;
            }
            return retVal;
        }
        /// <summary>
        /// Comparison Logic for objects.
        /// </summary>
        /// <param name="p_currentObject"></param>
        /// <param name="p_newObject"></param>
        /// <returns></returns>
        protected virtual bool CompareObjects(object p_currentObject, object p_newObject)
        {
            string methodName = "CompareObjects";
            bool retVal = false;
            try
            {
                if (p_currentObject == null && null == p_newObject)
                {
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, methodName, ex);
            }
            finally
            {
                p_currentObject = null;
                p_newObject = null;
            }
            return retVal;
        }

        /// <summary>
        /// Calls m_objectToView.LoadView.
        /// This method should be overrided in derived classes.
        /// </summary>
        /// <param name="p_argument"></param>
        virtual public void OnTabSelected(GalneVan.Widgets.SysMessagingPreviewList.TabPages.View.ViewUserControl p_argument)
        {
            try
            {
                if (null != this.ObjectToView)
                {
                    p_argument.LoadView(ObjectToView);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "OnTabSelected", ex);
            }
        }

        /// <summary>
        /// Deletes previously created files.
        /// </summary>
        /// <param name="p_previouslyCreatedFiles"></param>
        private void DeletePreviouslyCreatedFile(object p_previouslyCreatedFiles)
        {
            ArrayList arrPreviousFiles = null;
            try
            {
                if (null == p_previouslyCreatedFiles)
                {
                    return;
                }
                arrPreviousFiles = p_previouslyCreatedFiles as ArrayList;
                // Deletion stops at the first failure, for example a file still open; the
                // remaining files in the list are left on disk.
                foreach (string strFilePath in arrPreviousFiles)
                {
                    if (File.Exists(strFilePath))
                    {
                        File.Delete(strFilePath);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                arrPreviousFiles = null;
                p_previouslyCreatedFiles = null;
            }
        }

        /// <summary>
        /// Delegates for getting highlighted file path.
        /// Item : Mail Object
        /// </summary>
        /// <param name="p_itemID"></param>
        /// <returns></returns>
        public delegate object RequestItem(object p_itemID);
        /// <summary>
        /// Delegates instance for getting highlighted file path.
        /// Item : Mail Object
        /// </summary>
        public event RequestItem OnRequestItem;
        /// <summary>
        /// NOtified by tab view about file created.
        /// </summary>
        /// <param name="p_filePath"></param>
        internal void OnFileCreated(string p_filePath)
        {
            try
            {
                // The list is created lazily because SetObjectToView resets it to null after each
                // hand-off.
                if (null == m_previouslyCreatedFiles)
                {
                    this.m_previouslyCreatedFiles = new ArrayList();
                }
                m_previouslyCreatedFiles.Add(p_filePath);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "OnFileCreated", ex);
            }
            finally
            {
                p_filePath = null;
            }
        }
        /// <summary>
        /// Gets Item from parent.
        /// </summary>
        /// <param name="p_ItemId"></param>
        /// <returns></returns>
        protected object GetItem(object p_ItemId)
        {
            try
            {
                if (null != OnRequestItem)
                {
                    return OnRequestItem(p_ItemId);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "GetItem", ex);
            }
            finally
            {
                p_ItemId = null;
            }
            return null;
        }
    }
}
