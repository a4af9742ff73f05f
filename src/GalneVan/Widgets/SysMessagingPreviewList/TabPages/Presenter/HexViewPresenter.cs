/*
 * Converts whatever object the hex view is handed into a string, which InitViewDetails returns as
 * a path. No other state is kept beyond the class label used when logging.
 */
using System;

using static GalneVan.Widgets.SysMessagingPreviewList.Common;

using TORTEZA;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Hex View Presenter
    /// </summary>
    class HexViewPresenter : ViewPresenter
    {
        #region :: PRIVATE MEMBERS ::
        /// <summary>
        /// Used only as the class label in log calls; it starts as a literal and is then replaced
        /// by the runtime type name.
        /// </summary>
        private string CLASS_NAME;
        #endregion //PRIVATE MEMBERS

        #region CONSTRUCTOR
        /// <summary>
        /// Constructor
        /// </summary>
        public HexViewPresenter()
            : base()
        {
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
        #endregion //CONSTRUCTOR

        #region :: PUBLIC FUNCTIONS : View Presenter functions ::
        /// <summary>
        /// Convert.ToString gives an empty string for null, the same text for a string argument,
        /// and ToString output for other objects; if the conversion throws, the error is logged and
        /// an empty string is returned.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            string strEMLFilePath = string.Empty;
            try
            {
                strEMLFilePath = Convert.ToString(p_objectToView);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                // Clearing the parameter only affects this method's copy; the caller's reference
                // is unchanged.
                p_objectToView = null;
            }
            return strEMLFilePath;
        }
        #endregion //PUBLIC FUNCTIONS
    }
}
