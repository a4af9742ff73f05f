/*
 * Supplies the comments view with text from the handler of OnGetComments and ignores the object
 * passed to InitViewDetails.
 */
#region Using Directives

using System;

#endregion


namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    internal class CommentsViewPresenter : ViewPresenter
    {
        private string CLASS_NAME;

        #region constructor
        public CommentsViewPresenter()
        {
            this.CLASS_NAME = "CommentsViewPresenter";
            try
            {
                // Switches the log source to the runtime type name, so a derived class logs under
                // its own name.
                this.CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #endregion

        #region Delegates and its Events

        public delegate string GetComments();
        public event GetComments OnGetComments;

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns an empty string when no handler is attached or the handler throws. With several
        /// handlers, the delegate call returns the last handler's result.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            string VIEW_COMMENTS = string.Empty;

            try
            {
                if (null != OnGetComments)
                {
                    VIEW_COMMENTS = OnGetComments();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
            }

            return VIEW_COMMENTS;
        }

        #endregion
    }
}
