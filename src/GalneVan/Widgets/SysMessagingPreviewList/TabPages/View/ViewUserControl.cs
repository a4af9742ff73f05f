/*
 * Abstract base for preview tab views that pairs each view with a presenter and relays calls
 * between them. The constructor asks the subclass for its presenter through createPresenter, and
 * assigning ObjViewPresenter subscribes this control's handlers to the presenter's events. A load
 * goes through LoadView, which raises OnShowProcessing and hands the object to the presenter. The
 * presenter's OnLoadViewDetails event is handled on the UI thread by calling the subclass's
 * LoadViewDetails and then raising OnHideProcessing. Presenter requests for highlight tokens,
 * highlighted HTML, created files and items are forwarded to this control's own public events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.AlvaVan;
using System.Reflection;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.View
{
    public abstract partial class ViewUserControl : MVPUserControlView
    {
        #region Variables

        private string CLASS_NAME = "ViewUserControl";

        /// <summary>
        /// Backing field for ObjViewPresenter. Assign it only through the property so that event
        /// subscriptions stay in step with the presenter held.
        /// </summary>
        private ViewPresenter m_objViewPresenter = null;

        /// <summary>
        /// Set true by m_ShowProcessing and false by m_HideProcessing, but only when those events
        /// have a subscriber; with none it keeps its last value.
        /// </summary>
        private bool isBusy = false;
        /// <summary>
        /// Cleared by ResetControl. Nothing in this class sets it true, so callers set it through
        /// IsViewAlreadyLoaded.
        /// </summary>
        private bool isViewAlreadyLoaded = false;
        #endregion Variables

        #region Delegate(s)

        public delegate void ShowProcessing();
        public delegate void HideProcessing();

        internal delegate bool delegate_LoadView(object p_viewDetails);
        public delegate Dictionary<string, CoreDataTree.UI.MailPreview.HighlightTokens[]> delegate_OnGetHighlightTokens();
        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);
        public delegate void FileCreated(string p_filePath);
        public delegate object RequestItem(object p_itemID);
        #endregion Delegate(s)

        #region Event(s)

        public event ShowProcessing OnShowProcessing;
        public event HideProcessing OnHideProcessing;

        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;
        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;
        public event FileCreated OnFileCreated;
        public event RequestItem OnRequestItem;
        #endregion Event(s)

        #region Constructor(s)

        public ViewUserControl()
        {
            try
            {
                CLASS_NAME = GetType().Name;

                InitializeComponent();

                Dock = DockStyle.Fill;

                // Called last, after InitializeComponent, so the presenter is wired to a control
                // whose layout already exists. This is a virtual call from the base constructor,
                // so the override runs before the subclass constructor body; an override must not
                // rely on state that body sets.
                createPresenter();
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", p_ex);
            }
        }
        #endregion Constructor(s)

        #region Abstract Method(s)

        /// <summary>
        /// Each subclass creates its presenter here and assigns it to ObjViewPresenter; the base
        /// constructor calls it.
        /// </summary>
        protected abstract void createPresenter();
        /// <summary>
        /// Renders the given object and returns whether it could be shown. It is called on the UI
        /// thread from ObjViewPresenter_OnLoadViewDetails.
        /// </summary>
        internal abstract bool LoadViewDetails(object p_viewDetails);
        #endregion

        #region Property(ies)

        internal ViewPresenter ObjViewPresenter
        {
            get { return m_objViewPresenter; }
            set
            {
                string Methodname = MethodInfo.GetCurrentMethod().Name;
                try
                {
                    // Detach from the old presenter before overwriting the field.
                    // RegisterEvents_Presenter reads the presenter through this property, so
                    // detaching afterwards would unsubscribe from the new one instead. Assigning
                    // null therefore only detaches.
                    if (null != m_objViewPresenter)
                    {
                        RegisterEvents_Presenter(false);
                        m_objViewPresenter = null;
                    }
                    m_objViewPresenter = value;
                    if (null != m_objViewPresenter)
                    {
                        RegisterEvents_Presenter(true);
                    }
                }
                catch (Exception er)
                {
                    MainUserControl.LogError(CLASS_NAME, Methodname, er);
                }
            }
        }

        internal bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }
        public bool IsViewAlreadyLoaded
        {
            get { return isViewAlreadyLoaded; }
            set { isViewAlreadyLoaded = value; }
        }
        #endregion Property(ies)

        #region Method(s)

        /// <summary>
        /// Method Shows NoPreviewAvaiable Image On View
        /// </summary>
        public void SetNoPreviewImage()
        {
            // IsSatrtImage picks between the start image and the no-preview image. Both are cached
            // in static fields on MessageClass, so each file is read only the first time any view
            // needs it, and later views reuse the same Image object.
            if (MessageClass.IsSatrtImage)
            {
                // An in-memory start image takes priority over the start image file path.
                if (null != MessageClass.bit_Image_HomePage)
                {
                    if (null == MessageClass.StartImage)
                    {
                        MessageClass.StartImage = MessageClass.bit_Image_HomePage;
                        this.BackgroundImageLayout = ImageLayout.Stretch;
                        this.BackgroundImage = MessageClass.bit_Image_HomePage;
                    }
                    else
                    {
                        // Once the image is cached, only an empty background is filled, so a view
                        // that already shows something is left alone.
                        if (null == this.BackgroundImage)
                        {
                            this.BackgroundImage = MessageClass.StartImage;
                            this.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(MessageClass.str_Image_HomePageFilePath))
                {
                    if (null == MessageClass.StartImage)
                    {
                        MessageClass.StartImage = Image.FromFile(MessageClass.str_Image_HomePageFilePath);
                        this.BackgroundImageLayout = ImageLayout.Stretch;
                        this.BackgroundImage = MessageClass.StartImage;
                    }
                    else
                    {
                        if (null == this.BackgroundImage)
                        {
                            this.BackgroundImage = MessageClass.StartImage;
                            this.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(MessageClass.str_Image_NoPreviewAvailableFilePath))
                {
                    if (null == MessageClass.PreviewImage)
                    {
                        MessageClass.PreviewImage = Image.FromFile(MessageClass.str_Image_NoPreviewAvailableFilePath);
                        this.BackgroundImageLayout = ImageLayout.Stretch;
                        this.BackgroundImage = MessageClass.PreviewImage;
                    }
                    else
                    {
                        // Besides filling an empty background, this replaces the start image with
                        // the no-preview image. A view that first showed the start screen
                        // therefore switches over once start mode is off, while any other
                        // background stays.
                        if (null == this.BackgroundImage || this.BackgroundImage.Equals(MessageClass.StartImage))
                        {
                            this.BackgroundImage = MessageClass.PreviewImage;
                            this.BackgroundImageLayout = ImageLayout.Stretch;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Nothing happens when no presenter is attached. OnShowProcessing is raised here before
        /// handing off, and the matching OnHideProcessing is raised only in
        /// ObjViewPresenter_OnLoadViewDetails.
        /// </summary>
        internal void LoadView(object p_objectToView)
        {
            try
            {
                if (null != ObjViewPresenter)
                {
                    m_ShowProcessing();
                    ObjViewPresenter.GetViewDetails(p_objectToView);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadView", ex);
            }
        }

        internal virtual void OnLanguageChanged()
        {
            try
            {
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", ex);
            }
        }
        /// <summary>
        /// Virtual so subclasses can clear their own display. Overrides call this base so that
        /// IsViewAlreadyLoaded is cleared.
        /// </summary>
        internal virtual void ResetControl()
        {
            try
            {
                IsViewAlreadyLoaded = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        /// <summary>
        /// Method To Get Highlight Tokens
        /// </summary>
        public Dictionary<string, CoreDataTree.UI.MailPreview.HighlightTokens[]> GetHighlightToken()
        {
            // Stays null when no handler is subscribed to OnGetHighlightTokens.
            Dictionary<string, CoreDataTree.UI.MailPreview.HighlightTokens[]> obj_HighlightToken = null;
            if (OnGetHighlightTokens != null)
            {
                obj_HighlightToken = OnGetHighlightTokens();
            }
            return obj_HighlightToken;
        }
        #endregion Method(s)

        #region Event Method(s)

        /// <summary>
        /// Method To Register Presenter Events
        /// </summary>
        protected virtual void RegisterEvents_Presenter(bool p_register)
        {
            // True adds this control's five handlers to the presenter and false removes them. Both
            // branches read the current ObjViewPresenter, which must not be null.
            if (p_register)
            {
                ObjViewPresenter.OnLoadViewDetails += new ViewPresenter.LoadViewDetails(ObjViewPresenter_OnLoadViewDetails);
                ObjViewPresenter.OnGetHighlightedHtmlBody += new ViewPresenter.GetHighlightedHtmlBody(ObjViewPresenter_OnGetHighlightedHtmlBody);
                ObjViewPresenter.OnGetHighlightTokens += new ViewPresenter.delegate_OnGetHighlightTokens(ObjViewPresenter_OnGetHighlightTokens);
                ObjViewPresenter.OnFileCreated += new ViewPresenter.FileCreated(ObjViewPresenter_OnFileCreated);
                ObjViewPresenter.OnRequestItem += new ViewPresenter.RequestItem(ObjViewPresenter_OnRequestItem);
            }
            else
            {
                // Removal works with freshly created delegates because delegates compare equal
                // when they wrap the same method on the same target.
                ObjViewPresenter.OnLoadViewDetails -= new ViewPresenter.LoadViewDetails(ObjViewPresenter_OnLoadViewDetails);
                ObjViewPresenter.OnGetHighlightedHtmlBody -= new ViewPresenter.GetHighlightedHtmlBody(ObjViewPresenter_OnGetHighlightedHtmlBody);
                ObjViewPresenter.OnGetHighlightTokens -= new ViewPresenter.delegate_OnGetHighlightTokens(ObjViewPresenter_OnGetHighlightTokens);
                ObjViewPresenter.OnFileCreated -= new ViewPresenter.FileCreated(ObjViewPresenter_OnFileCreated);
                ObjViewPresenter.OnRequestItem -= new ViewPresenter.RequestItem(ObjViewPresenter_OnRequestItem);
            }
        }

        /// <summary>
        /// Method Invoked When Object TO View Is Changed
        /// </summary>
        /// <param name="p_viewDetails"></param>
        protected bool ObjViewPresenter_OnLoadViewDetails(object p_viewDetails)
        {
            try
            {
                // When called off the UI thread, the call is re-entered on the UI thread through
                // Invoke, which blocks until it finishes. This outer call then returns false, and
                // the result of the load on the UI thread is not passed back.
                if (InvokeRequired)
                {
                    Invoke(new delegate_LoadView(ObjViewPresenter_OnLoadViewDetails), p_viewDetails);
                    return false;
                }
                try
                {
                    // The finally raises OnHideProcessing whether LoadViewDetails returns or
                    // throws, pairing with the show raised in LoadView. An exception is then
                    // logged by the outer catch and false is returned.
                    return LoadViewDetails(p_viewDetails);
                }
                finally
                {
                    m_HideProcessing();
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnLoadViewDetails", p_ex);
            }
            return false;
        }
        private object ObjViewPresenter_OnRequestItem(object p_itemID)
        {
            try
            {
                // Goes through the virtual m_OnRequestItem so subclasses can answer item requests
                // themselves instead of raising OnRequestItem.
                return m_OnRequestItem(p_itemID);
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnRequestItem", p_ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        /// <summary>
        /// Method To Get Highlight Token
        /// </summary>
        protected Dictionary<string, CoreDataTree.UI.MailPreview.HighlightTokens[]> ObjViewPresenter_OnGetHighlightTokens()
        {
            try
            {
                // Null is returned both when there is no subscriber and when the handler throws.
                if (OnGetHighlightTokens != null)
                {
                    return OnGetHighlightTokens();
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnGetHighlightTokens", p_ex);
            }
            return null;
        }

        /// <summary>
        /// Method To Get Highlighted Html body
        /// </summary>
        protected string ObjViewPresenter_OnGetHighlightedHtmlBody(string p_HtmlBody)
        {
            try
            {
                // Returns null, not the input body, when there is no subscriber or the handler
                // throws.
                if (OnGetHighlightedHtmlBody != null)
                {
                    return OnGetHighlightedHtmlBody(p_HtmlBody);
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnGetHighlightedHtmlBody", p_ex);
            }
            finally
            {
                p_HtmlBody = null;
            }
            return null;
        }

        /// <summary>
        /// Method To RaiseEvent When File Is Created
        /// </summary>
        protected void ObjViewPresenter_OnFileCreated(string p_filePath)
        {
            try
            {
                // The file path is passed on unchanged; with no subscriber the notification is
                // dropped.
                if (OnFileCreated != null)
                {
                    OnFileCreated(p_filePath);
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnFileCreated", p_ex);
            }
            finally
            {
                p_filePath = null;
            }
        }
        protected virtual object m_OnRequestItem(object p_itemID)
        {

            try
            {
                // Returns null when no handler is subscribed or the handler throws.
                if (null != OnRequestItem)
                {
                    return OnRequestItem(p_itemID);
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnRequestItem", p_ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }
        protected virtual void m_ShowProcessing()
        {
            try
            {
                // IsBusy is set before raising, so a handler that reads it already sees true.
                if (null != OnShowProcessing)
                {
                    IsBusy = true;
                    OnShowProcessing();
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_ShowProcessing", p_ex);
            }
        }
        protected virtual void m_HideProcessing()
        {
            try
            {
                // IsBusy is cleared before raising. As in m_ShowProcessing, it is left untouched
                // when no one is subscribed.
                if (null != OnHideProcessing)
                {
                    IsBusy = false;
                    OnHideProcessing();
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_HideProcessing", p_ex);
            }
        }
        #endregion Event Method(s)
    }
}
