using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Gives the message header view the mail's internet headers as text.
    /// </summary>
    internal class MessageHeaderViewPresenter : ViewPresenter
    {
        private string CLASS_NAME = "MessageHeaderViewPresenter";

        public MessageHeaderViewPresenter()
        {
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
        /// The header text of the mail; null when the mail has no internet headers, or the
        /// object is not a Mail (logged).
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            string headerText = null;
            try
            {
                headerText = GetHeaderText((Mail)p_objectToView);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
            }
            return headerText;
        }

        /// <summary>
        /// One "Name: value" line for each value of each header, in the order the mail keeps
        /// them; null when there are none.
        /// </summary>
        internal static string GetHeaderText(Mail p_objMail)
        {
            StringBuilder headerText = new StringBuilder();
            if (null != p_objMail && null != p_objMail.m_dictInternetHeaderProps)
            {
                foreach (KeyValuePair<string, ArrayList> header in p_objMail.m_dictInternetHeaderProps)
                {
                    if (null == header.Value)
                    {
                        continue;
                    }
                    foreach (object value in header.Value)
                    {
                        if (null != value)
                        {
                            headerText.Append(header.Key).Append(": ").Append(value).Append("\r\n");
                        }
                    }
                }
            }
            return 0 == headerText.Length ? null : headerText.ToString();
        }
    }
}
