using System;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabControls.Presenter
{
    /// <summary>
    /// Tab control presenter for contacts: a contact is the same as the one shown when their
    /// contact ids have the same unique id, and is then not loaded again.
    /// </summary>
    class SysContactPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        private string CLASS_NAME = "SysContactPreviewTabControlPresenter";

        protected override bool CompareObjects(object p_currentObject, object p_newObject)
        {
            bool blResult = false;
            try
            {
                ContactItem objContactInSession = (ContactItem)p_currentObject;
                ContactItem objContactInList = (ContactItem)p_newObject;
                if ((null == objContactInSession) && (null == objContactInList))
                {
                    blResult = true;
                }
                if ((null != objContactInSession) && (null != objContactInList) && (null != objContactInSession.Contact_ID) && (null != objContactInList.Contact_ID))
                {
                    blResult = 0 == String.Compare(objContactInSession.Contact_ID.GetUniqueID(), objContactInList.Contact_ID.GetUniqueID());
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "CompareObjects", exp);
            }
            return blResult;
        }
    }
}
