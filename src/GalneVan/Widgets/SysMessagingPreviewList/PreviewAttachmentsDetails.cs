/*
 * Holds what is known about one preview item: plain, RTF and HTML bodies, the attachment's raw
 * bytes, its extension and path, and flags marking an Office or PDF file. The properties pass
 * straight through to private fields with no checks, so callers decide how the flags and strings
 * agree. After construction every string is empty rather than null, both flags are false, and the
 * byte array is null.
 */
using GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter;
using GalneVan.Widgets.SysMessagingPreviewList.TabPages;
using static GalneVan.Widgets.SysMessagingPreviewList.Common;


namespace GalneVan.Widgets.SysMessagingPreviewList
{
    class PreviewAttachmentsDetails
    {

        /// <summary>
        /// The constructor replaces this null with an empty string, so the field is null only if a
        /// caller later assigns null.
        /// </summary>
        internal string Body = null;

        internal string RtfBody = null;

        internal string HtmlBody = null;

        /// <summary>
        /// Left null by the constructor; readers must check for null before using its length or
        /// contents.
        /// </summary>
        internal byte[] AttachmentFileByteArray;

        #region :: PRIVATE MEMBERS ::
        private bool m_isOfficeFile = false;
        private bool m_isPDFFile = false;
        private string m_fileExtension;
        private string m_filePath;
        #endregion PRIVATE MEMBERS

        #region ::PUBLIC MEMBERS
        public bool IsOfficeFile
        {
            get
            {
                return m_isOfficeFile;
            }
            set
            {
                m_isOfficeFile = value;
            }
        }
        public bool IsPDFFile
        {
            get
            {
                return m_isPDFFile;
            }
            set
            {
                m_isPDFFile = value;
            }
        }

        public string FileExtension
        {
            get
            {
                return m_fileExtension;
            }
            set
            {
                m_fileExtension = value;
            }
        }
        public string FilePath
        {
            get
            {
                return m_filePath;
            }
            set
            {
                m_filePath = value;
            }
        }
        #endregion PUBLIC MEMBERS
        /// <summary>
        /// Both the fields and the properties are set to the same values, so the flags end up false
        /// either way; the byte array is cleared twice with the same result.
        /// </summary>
        public PreviewAttachmentsDetails()
        {
            this.Body = string.Empty;

            this.RtfBody = string.Empty;

            this.HtmlBody = string.Empty;

            this.AttachmentFileByteArray = null;

            this.m_isOfficeFile = false;
            this.m_isPDFFile = false;

            this.IsOfficeFile = false;
            this.IsPDFFile = false;

            this.FileExtension = string.Empty;
            this.FilePath = string.Empty;

            this.AttachmentFileByteArray = null;
        }
    }
}
