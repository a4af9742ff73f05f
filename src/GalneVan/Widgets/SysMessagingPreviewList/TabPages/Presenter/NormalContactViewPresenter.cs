/*
 * Presenter for the normal contact view: InitViewDetails returns the given object unchanged, so
 * the view receives exactly what was passed in.
 */
#region Using Directives

using System;

#endregion


namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    internal class NormalContactViewPresenter : ViewPresenter
    {
        private string CLASS_NAME;

        #region constructor
        public NormalContactViewPresenter()
        {
            this.CLASS_NAME = "NormalContactViewPresenter";
        }

        #endregion

        #region Internal Methods

        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView;
        }

        #endregion
    }
}
