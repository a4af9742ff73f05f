/*
 * Writes an attachment's bytes into the application's preview folder and returns that file's path
 * as the view content. InitViewDetails casts the incoming object to an attachment and hands it to
 * ConvertAttachmentItemToEml. That method builds the path, writes the bytes and passes the path to
 * m_FileCreated. Errors are logged rather than thrown.
 */
using System;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.View;
using TORTEZA.SysMessagingItems;
using System.IO;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Presenter that writes an attachment to the preview folder for the hex view.
    /// </summary>
    class AttachmentHexViewPresenter:ViewPresenter
    {
        /// <summary>
        /// This starting value is the logging source if the constructor's reassignment fails.
        /// </summary>
        String CLASS_NAME = "AttachmentHexViewPresenter";


        /// <summary>
        /// Constructor:  Sets the class name used for logging.
        /// </summary>
        public AttachmentHexViewPresenter()
        {
            try
            {
                // GetType reports the runtime type, so a derived presenter logs under its own
                // name.
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
            }
        }


        /// <summary>
        /// Initializes the view details.
        /// </summary>
        /// <param name="p_objectToView">The object to initialize the view with.</param>
        override internal object InitViewDetails(object p_objectToView)
        {
            String returnValue = null;
            Attachment attachment = null;
            string strToView = string.Empty;

            try
            {
                // A non-attachment object throws here, is logged, and the method returns null; a
                // null input also returns null.
                attachment = (Attachment)p_objectToView;
                if (null != attachment)
                {
                    strToView = ConvertAttachmentItemToEml(attachment);
                    returnValue = strToView;
                }

            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", exp);
            }
            finally
            {
                p_objectToView = null;
                attachment = null;
                strToView = null;
            }
            return returnValue;
        }

        /// <summary>
        /// this function writes out the file
        /// </summary>
        /// <param name="p_objAttachment"></param>
        /// <returns></returns>
        private string ConvertAttachmentItemToEml(Attachment p_objAttachment)
        {
            string strFileName = string.Empty;
            try
            {
                if (null != p_objAttachment)
                {
                    // GetFileName drops any directory part, so "docs\a.bin" becomes "a.bin"
                    // directly under the preview folder.
                    strFileName = Path.Combine(MessageClass.str_AppFilePreviewPath, Path.GetFileName(p_objAttachment.FileName));

                    if (null != p_objAttachment.AsArray)
                    {
                        // WriteAllBytes replaces any earlier file of the same name.
                        File.WriteAllBytes(strFileName, p_objAttachment.AsArray);
                    }
                    // This runs even when AsArray is null and nothing was written.
                    m_FileCreated(strFileName);
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "ConvertAttachmentItemToEml", exp);
            }
            finally
            {
                p_objAttachment = null;
            }
            // After an exception this is empty or the already built path.
            return strFileName;
        }

    }
}
