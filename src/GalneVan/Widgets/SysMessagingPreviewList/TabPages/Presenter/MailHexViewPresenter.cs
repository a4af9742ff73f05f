using System;

using static GalneVan.Widgets.SysMessagingPreviewList.Common;

using TORTEZA;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Hex View Presenter
    /// </summary>
    class MailHexViewPresenter : MailViewPresenter
    {
        #region :: PRIVATE MEMBERS ::
        /// <summary>
        /// Starts as a literal so log calls have a class name even if the runtime lookup below
        /// throws.
        /// </summary>
        private string CLASS_NAME;
        #endregion //PRIVATE MEMBERS

        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public MailHexViewPresenter()
        {
            this.CLASS_NAME = "MailHexViewPresenter";
            try
            {
                // Replaces the literal with the runtime type name, so a subclass logs under its
                // own name.
                this.CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }

        #endregion //CONSTRUCTOR

        #region :: PUBLIC FUNCTIONS : View Presenter functions ::
        internal override object InitViewDetails(object p_objectToView)
        {
            string strEMLFilePath = null;
            TORTEZA.SysMessagingItems.Mail mailItemObject = null;
            try
            {
                // A non-Mail object throws InvalidCastException here; it is logged and the method
                // returns null.
                mailItemObject = (TORTEZA.SysMessagingItems.Mail)p_objectToView;

                if (null != mailItemObject)
                {
                    // Called before the path is read, so the returned value is the EML file the
                    // conversion wrote.
                    this.ConvertEmailItemToEml(mailItemObject);

                    strEMLFilePath          = mailItemObject.m_strEMLFilePath;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                p_objectToView = null;
                mailItemObject = null;
            }
            // Null when the input is null, is not a Mail, or the cast fails; otherwise the path of
            // the EML file written for the item.
            return strEMLFilePath;
        }

        #endregion //PUBLIC FUNCTIONS
    }
}
