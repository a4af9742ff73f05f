using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using CoreDataTree.UI.MailPreview;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Represent GateWay for all different kind of view classes.
    /// </summary>
    abstract class ViewPresenter
    {
        #region Private Variables.

        /// <summary>
        /// Holds the runtime type name once the constructor runs, so log entries name the concrete
        /// presenter rather than this base class.
        /// </summary>
        private string CLASS_NAME = "ViewPresenter";

        protected BackgroundWorker m_bgworkerLoadView = null;
        private object m_pendingObjectToView = null;
        private bool m_hasPendingRequest = false;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ViewPresenter()
        {
            this.CLASS_NAME = "ViewPresenter";
            try
            {
                this.CLASS_NAME = this.GetType().Name;
                // One worker per presenter; the latest load request made while it runs is kept
                // and started after it, and is also reported as a cancelled completion.
                m_bgworkerLoadView = new BackgroundWorker();
                // Handlers must be attached before any GetViewDetails call, otherwise
                // RunWorkerAsync would run with no DoWork handler and complete with a null result.
                RegisterBgWorkerEvents(true);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Get Highlighted HTML body given HTML string.
        /// </summary>
        /// <param name="p_HtmlBody"></param>
        /// <returns></returns>
        protected virtual string m_GetHighlightedHtmlBody(string p_HtmlBody)
        {
            // Stays empty when no handler is attached or the handler throws, so callers get an
            // empty string rather than the original body.
            string result = string.Empty;
            try
            {
                if (null != OnGetHighlightedHtmlBody)
                {
                    result = OnGetHighlightedHtmlBody(p_HtmlBody);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "m_GetHighlightedHtmlBody", ex);
            }
            finally
            {
                p_HtmlBody = null;
            }
            return result;
        }
        /// <summary>
        /// Load view from a view details object.
        /// </summary>
        /// <param name="p_ViewDetails"></param>
        protected virtual bool m_LoadViewDetails(object p_viewDetails)
        {
            try
            {
                if (null != OnLoadViewDetails)
                {
                    // Returns the subscriber's answer; false is returned when there is no
                    // subscriber or it throws.
                    return OnLoadViewDetails(p_viewDetails);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "m_LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
            }
            return false;
        }
        /// <summary>
        /// Calls preview tab control presenter's OnGetHighlightTokens method.
        /// This method initlialize tokens given into itemID's search criteria
        /// </summary>
        /// <returns></returns>
        protected virtual Dictionary<string, HighlightTokens[]> m_OnGetHighlightTokens()
        {
            try
            {
                if (null != OnGetHighlightTokens)
                {
                    // Null when no handler is attached or it throws; callers must treat null as
                    // "no tokens".
                    return OnGetHighlightTokens();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "m_OnGetHighlightTokens", ex);
            }
            return null;
        }

        /// <summary>
        /// Passes each temporary file path to the subscriber, which records it for deletion when
        /// another item is selected.
        /// </summary>
        protected virtual void m_FileCreated(string p_filePath)
        {
            try
            {
                if (null != OnFileCreated)
                {
                    OnFileCreated(p_filePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "m_FileCreated", ex);
            }
            finally
            {
                p_filePath = null;
            }
        }
        /// <summary>
        /// Request items from parent object.
        /// </summary>
        /// <param name="p_itemID"></param>
        /// <returns></returns>
        protected virtual object m_OnRequestItem(object p_itemID)
        {
            try
            {
                if (null != OnRequestItem)
                {
                    return OnRequestItem(p_itemID);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "m_OnRequestItem", ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        /// <summary>
        /// Registers Background worker events.
        /// </summary>
        /// <param name="register"></param>
        private void RegisterBgWorkerEvents(bool register)
        {
            try
            {
                if (register)
                {
                    // Registration and removal must use the same handler methods; creating new
                    // delegate instances still unsubscribes because delegates compare by target
                    // and method.
                    this.m_bgworkerLoadView.DoWork += new DoWorkEventHandler(m_bgworkerLoadView_DoWork);
                    this.m_bgworkerLoadView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_bgworkerLoadView_RunWorkerCompleted);
                }
                else
                {
                    this.m_bgworkerLoadView.DoWork -= new DoWorkEventHandler(m_bgworkerLoadView_DoWork);
                    this.m_bgworkerLoadView.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(m_bgworkerLoadView_RunWorkerCompleted);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "RegisterBgWorkerEvents", ex);
            }
        }
        /// <summary>
        /// Populates a view details(e.g hex , string codes etc.) 
        /// for a sepcific item in a new thread
        /// </summary>
        /// <param name="objectToView">Item to be highlighted if any</param>
        public void GetViewDetails(object p_objectToView)
        {
            try
            {
                // BackgroundWorker throws if RunWorkerAsync is called while it is busy, so this
                // check avoids that exception.
                if (!m_bgworkerLoadView.IsBusy)
                {
                    this.m_bgworkerLoadView.RunWorkerAsync(p_objectToView);
                }
                else
                {
                    // Called directly on the caller's thread with Cancelled set to true, so the
                    // view is loaded with null and the busy error is logged; the requested item is
                    // kept and loaded once the running work completes.
                    m_pendingObjectToView = p_objectToView;
                    m_hasPendingRequest = true;
                    m_bgworkerLoadView_RunWorkerCompleted(null, new RunWorkerCompletedEventArgs(null, new Exception("m_bgworkerLoadView is Busy."), true));
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "OnTabSelected", ex);
            }
        }

        /// <summary>
        /// Results of Background worker.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_bgworkerLoadView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Cancelled is true only on the busy path above; the worker itself never requests
                // cancellation.
                if (e.Cancelled)
                {
                    m_LoadViewDetails(null);
                    MainUserControl.LogError(this.CLASS_NAME, "m_bgworkerLoadView_RunWorkerCompleted", e.Error);
                }
                else if (m_hasPendingRequest)
                {
                    object pending = m_pendingObjectToView;
                    m_hasPendingRequest = false;
                    m_pendingObjectToView = null;
                    this.m_bgworkerLoadView.RunWorkerAsync(pending);
                }
                else
                {
                    // e.Result is null when InitViewDetails threw, because DoWork catches the
                    // exception and leaves Result unset.
                    m_LoadViewDetails(e.Result);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "m_bgworkerLoadView_RunWorkerCompleted", ex);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Method that gets call by bg worker.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_bgworkerLoadView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a thread-pool thread; InitViewDetails must not touch UI controls.
                e.Result = InitViewDetails(e.Argument);
            }
            catch (Exception ex)
            {
                // Catching here means RunWorkerCompleted never sees e.Error for work failures,
                // only a null result.
                MainUserControl.LogError(this.CLASS_NAME, "m_bgworkerLoadView_DoWork", ex);
            }
        }


        /// <summary>
        /// Removes invalid character from given file name to create valid file at source location.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string RemoveInvalidCharsFromFileName(string filename)
        {
            string retVal = filename;
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            for (int i = 0; i < invalidChars.Length; i++)
            {
                char index = invalidChars[i];
                retVal = retVal.Replace(index, '_');
            }
            // Caps the name at 250 characters so that the name plus an extension stays within the
            // usual 255-character file name limit.
            if (retVal.Length > 250)
            {
                retVal = retVal.Substring(0, 250);
            }
            return retVal;
        }

        /// <summary>
        /// Inheriting method should implement this method. 
        /// Method that populates a view details(e.g hex , string codes etc.)
        /// for an item.
        /// this method is populated from a backgound thread
        /// </summary>
        /// <param name="p_objectToView">Item to be highlighted if any</param>
        abstract internal object InitViewDetails(object p_objectToView);
        /// <summary>
        /// Gets Character sets Like : iso-8859-1, Windows-1252 etc.
        /// </summary>
        /// <param name="p_strHtmlBody"></param>
        /// <returns></returns>
        protected string getCharSet(string p_strHtmlBody)
        {
            string charset = "";
            try
            {
                if (p_strHtmlBody != null)
                {
                    // Finds the first "charset=" anywhere in the text, case-insensitively, whether
                    // in a meta tag or in body content.
                    int start = p_strHtmlBody.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
                    int end = -1;
                    int length = 0;
                    if (start != -1)
                    {
                        // Moves start past "charset=". The end search begins one character later,
                        // so a value must be at least one character long.
                        start += "charset=".Length;
                        if (start < p_strHtmlBody.Length && (p_strHtmlBody[start] == '"' || p_strHtmlBody[start] == '\''))
                        {
                            start++;
                        }
                        // Tries a double quote, then a semicolon, then a space as the end. The
                        // first one found anywhere later in the text wins, even if it lies far
                        // past the value. Example: 'charset=utf-8"' gives "utf-8".
                        end = p_strHtmlBody.IndexOf("\"", start + 1);
                        if (end == -1)
                        {
                            end = p_strHtmlBody.IndexOf(";", start + 1);
                        }
                        if (end == -1)
                        {
                            end = p_strHtmlBody.IndexOf(" ", start + 1);
                        }
                        // A value that runs to the end of the text with no delimiter after it is
                        // not returned; the result stays empty.
                        if (end != -1 && end > start)
                        {
                            length = end - start;
                        }
                        if (length > 0)
                        {
                            charset = p_strHtmlBody.Substring(start, length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "getCharSet", ex);
            }
            return charset;
        }
        #region Custom Events.
        /// <summary>
        /// Generic Delegate for highlighting output if any
        /// </summary>
        /// <param name="p_itemID"></param>
        /// <returns></returns>
        public delegate object RequestItem(object p_itemID);
        /// <summary>
        /// Delegate's instance of RequestItem
        /// </summary>
        public event RequestItem OnRequestItem;
        /// <summary>
        /// Delegate for loading view details.
        /// </summary>
        /// <param name="p_viewDetails"></param>
        /// <returns></returns>
        internal delegate bool LoadViewDetails(object p_viewDetails);
        /// <summary>
        /// Delegate instance of LoadViewDetails.
        /// </summary>
        internal event LoadViewDetails OnLoadViewDetails;
        /// <summary>
        /// Delegate for getting highlighted tokens.
        /// </summary>
        /// <returns></returns>
        public delegate Dictionary<string, HighlightTokens[]> delegate_OnGetHighlightTokens();
        /// <summary>
        /// Delegate's instance of delegate_OnGetHighlightTokens
        /// </summary>
        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;
        /// <summary>
        /// Delegate that gets highlighted html body
        /// </summary>
        /// <param name="p_HtmlBody"></param>
        /// <returns></returns>
        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);
        /// <summary>
        /// Deletage's instance that gets highlighted html string.
        /// </summary>
        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;
        /// <summary>
        /// Delegate to Notify file created.
        /// </summary>
        /// <param name="p_filePath"></param>
        internal delegate void FileCreated(string p_filePath);
        /// <summary>
        /// Delegate instanceto Notify file creation.
        /// </summary>
        internal event FileCreated OnFileCreated;
        #endregion
    }
}
