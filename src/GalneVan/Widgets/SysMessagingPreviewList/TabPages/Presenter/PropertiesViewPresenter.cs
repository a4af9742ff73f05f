/*
 * Provides a ViewPresenter whose InitViewDetails returns a ViewDetails reference that is never
 * assigned, so every call yields null whatever object is passed in. The constructor only records
 * the runtime class name, which is used when logging through MainUserControl.LogError.
 */
namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    using System;


    /// <summary>
    /// Property View Presenter
    /// </summary>
    internal class PropertiesViewPresenter : ViewPresenter
    {
        /// <summary>
        /// CLASS_NAME
        /// </summary>
        private string CLASS_NAME = "PropertiesViewPresenter";

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertiesViewPresenter" /> class.
        /// </summary>
        public PropertiesViewPresenter()
        {
            try
            {
                // GetType().Name gives the runtime type, so a subclass would log under its own
                // name. The field initializer value is kept if this line throws.
                this.CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// InitViewDetails
        /// </summary>
        /// <param name="p_objectToView">p_objectToView</param>
        /// <returns>Object</returns>
        internal override object InitViewDetails(object p_objectToView)
        {
            ViewDetails objectToShow = null;
            try
            {
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(this.CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                // Setting the parameter to null changes only this method's copy; the caller's
                // reference is untouched.
                p_objectToView = null;
            }

            return objectToShow;
        }
    }
}
