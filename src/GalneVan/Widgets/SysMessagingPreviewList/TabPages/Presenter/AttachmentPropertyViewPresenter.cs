using System;
using TORTEZA.SysMessagingItems;



namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// To Handle AttachmentPropertyViewPresenter
    /// </summary>
	internal class AttachmentPropertyViewPresenter : ViewPresenter
	{
        //Holds ClassName
        string CLASS_NAME = "AttachmentPropertyViewPresenter";


        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public AttachmentPropertyViewPresenter() 
        {
            // A failure is only logged, and CLASS_NAME then keeps its default literal.
            try
            {
                //Getting Name Of Class.
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                //Logging Error
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #endregion

        //To Get Attachment Properties.
        internal override object InitViewDetails(object p_objectToView)

        {
            //To Hold AttachmentPropertyDetails
            AttachmentPropertyDetails objAttachPropertyDetails = null;


            //To Hold Attachment
            Attachment item = null;


            try
            {

                //Assigning Attachment Properties.
                item = (Attachment)p_objectToView;
                // A null item is thrown here so that it takes the same logging path as a bad cast;
                // the method then returns null.
                if (item == null)
                {
                    throw new Exception("Attachment object is null.");
                }

                //Creating AttachmentPropertyDetails Instance
                objAttachPropertyDetails = new AttachmentPropertyDetails();
                #region ToGet Attachment Details.
                //Assigning Attachment Details.
                
                objAttachPropertyDetails.CreationTime = Convert.ToString(item.CreationTime);
                // Convert.ToString uses the current culture, so the date text depends on the
                // user's locale settings.
                objAttachPropertyDetails.LastModificationTime = Convert.ToString(item.LastModificationTime);
                // The name is set before the size step, but a throw there still returns null,
                // because the object is only returned after success here.
                objAttachPropertyDetails.Name = item.FileName;

                //TO Calculate Size Of The Attachment In KB.
                objAttachPropertyDetails.SizeInBytes = ((item.FileSize / 1024).ToString() == "0" ? "1" : (item.FileSize / 1024).ToString());

                
                #endregion
                
            }
            catch (Exception ex)
            {
                //Logging Error
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                //Releasing The Objects.
                item = null;
                // Integer division rounds down, and anything under 1024 bytes is shown as 1: 500
                // bytes gives "1", 2047 gives "1", 2048 gives "2". Despite the name, the value is
                // in KB.
                p_objectToView = null;
            }

            //Return objAttachPropertyDetails
            return objAttachPropertyDetails;
        }

	}
}
