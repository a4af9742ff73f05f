/*
 * Gives the preview tab control presenter a mail-specific identity test. It overrides
 * CompareObjects so that two objects count as the same mail when both are null or when their
 * unique IDs match. The constructor records the runtime type name for log messages.
 */
using System;
using System.Windows.Forms;
using CoreDataTree.UI.MailPreview;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabControls.Presenter
{
    /// <summary>
    /// Presenter of the preview tab control for mails
    /// </summary>
    class SysMailPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        private string CLASS_NAME;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SysMailPreviewTabControlPresenter()
        {
            // The literal gives the catch below a name to log under until GetType().Name replaces
            // it; for a subclass, the runtime name is the one used.
            CLASS_NAME = "SysMailPreviewTabControlPresenter";
            try
            {
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
            }

        }

        /// <summary>
        /// compare the objects
        /// </summary>
        /// <param name="p_currentObject">current mail object</param>
        /// <param name="p_newObject">previous mail object</param>
        /// <returns>true/false if the objects are matching/not</returns>
        protected override bool CompareObjects(object p_currentObject, object p_newObject)
        {
            string CLASS_METHOD = "CompareObjects";

            bool blResult = false;
            Mail objMailInSession = null;
            Mail objMailInList = null;

            string strTemp1 = null;
            string strTemp2 = null;
            try
            {
                // An object that is not a Mail makes the cast throw; the catch logs the exception
                // and the method returns false.
                objMailInSession = (Mail)p_currentObject;
                objMailInList = (Mail)p_newObject;

                // Two null objects count as the same mail.
                if ((null == objMailInSession) && (null == objMailInList))
                {
                    blResult = true;
                }

                // If only one object or only one mail ID is null, blResult stays false, and it
                // also stays false when both IDs are null.
                if ((null != objMailInSession) && (null != objMailInList) && (null != objMailInSession.m_objMail_ID) && (null != objMailInList.m_objMail_ID))
                {
                    strTemp1 = objMailInSession.m_objMail_ID.GetUniqueID();
                    strTemp2 = objMailInList.m_objMail_ID.GetUniqueID();
                    // String.Compare is case-sensitive here, so IDs that differ only in case count
                    // as different mails; two null unique IDs compare equal and give true.
                    if (0 == String.Compare(strTemp1, strTemp2))
                    {
                        blResult = true;
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, CLASS_METHOD, exp);
            }
            finally
            {
                // Clears only locals and parameters; the callers' objects are not changed.
                p_currentObject = null;
                p_newObject = null;
                objMailInSession = null;
                objMailInList = null;
                strTemp1 = null;
                strTemp2 = null;
            }

            return blResult;
        }
    }
}
