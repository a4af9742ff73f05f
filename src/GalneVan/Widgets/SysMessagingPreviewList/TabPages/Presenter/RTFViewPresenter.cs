using System;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    //Defines Method For RTFView
    class RTFViewPresenter : MailViewPresenter
    {
        //Holds ClassName
        string CLASS_NAME = "RTFViewPresenter";



        #region Constructor

        //Constructor
        public RTFViewPresenter()
            : base()

        {
            // If the type lookup fails, CLASS_NAME keeps the literal so logging still works.
            try
            {
                //Getting Name Of Class.
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception limex)
            {
                //Logging Error
                MainUserControl.LogError(CLASS_NAME, "Constructor", limex);
            }
        }

        #endregion


        //Gets The RTF Body For The Selected RTF In The Grid.
        internal override object InitViewDetails(object p_objectToView)

        {
            //Declare A String As String.Empty;
            string str = string.Empty;

            //Declaring InstanceNameSpace.Mail As Null
            Mail rtfDetails = null;

            // A failed cast of a non-Mail object is logged and yields an empty string, the same as
            // a missing RTF body.
            try
            {
                //Storing p_objectToView In rtfDetails
                rtfDetails = (Mail)p_objectToView;

                //Checking rtfDetails Having RTFBody.
                if (!(rtfDetails == null || null == rtfDetails.RTFBody))
                {
                    //Storing RTFBody In str
                    str = rtfDetails.RTFBody;

                }
            }
            catch (Exception limex)
            {
                //Logging Error
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", limex);
            }
            finally
            {
                //Releasing The Object
                p_objectToView = null;
                // Clearing these locals releases nothing beyond their going out of scope; the
                // caller keeps its own reference.
                rtfDetails = null;
            }

            //Returning str
            return str;
        }


    }
}
