/*
 * Supplies the HTML tab's content: InitViewDetails runs on the background worker that
 * ViewPresenter.GetViewDetails starts, and its string result is passed to OnLoadViewDetails when
 * that worker completes.
 */
using System;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Represents a HTML Presenter that loads views which deals with mails.
    /// </summary>
    class HTMLViewPresenter : MailViewPresenter
    {
        private string CLASS_NAME;

        public HTMLViewPresenter()
        {
            // Kept only if GetType below throws; otherwise the runtime type name replaces it.
            this.CLASS_NAME = "HexViewPresenter";
            try
            {
                this.CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }
        /// <summary>
        /// Generates HTML string view using PST Mail object.
        /// </summary>
        /// <param name="p_objectToView"></param>
        /// <returns></returns>
        override internal object InitViewDetails(object p_objectToView)
        {
            string strHTMLBody = string.Empty;
            Mail rmailMessage = null;
            try
            {
                // The result stays empty when the argument is null, and also when this cast
                // throws, since the catch only logs.
                rmailMessage = (Mail)p_objectToView;

                if (null != (object)rmailMessage)
                {
                    if (!string.IsNullOrEmpty(rmailMessage.HTMLBody))
                    {
                        strHTMLBody = rmailMessage.HTMLBody;
                    }
                    else
                    {
                        // Falls back to decoding ByteArrHtmlBody; that helper returns null when no
                        // bytes are stored or the charset is unknown, so null can reach the view.
                        strHTMLBody = GetHtmlBodyFromByteArr(rmailMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                rmailMessage = null;
            }
            return strHTMLBody;
        }
    }
}
