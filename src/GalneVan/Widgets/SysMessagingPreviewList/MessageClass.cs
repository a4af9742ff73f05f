using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Drawing;
using GalneVan.Widgets.SysMessagingPreviewList.TabControls;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    /// <summary>
    /// This class is for fixing up the environment and data required to display preview data.
    /// </summary>
    class MessageClass
    {

        /// <summary>
        /// Constructor of class
        /// </summary>
        public MessageClass()
		{
		}

        #region Variable declaration.

        #region Application Constants

        /// <summary>
        /// Holds Log File Object.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("");

        /// <summary>
        /// Holds Application preview file path.
        /// </summary>
        public static string str_AppFilePreviewPath = string.Empty;

        /// <summary>
        /// Holds the path where the export output files need to be saved.
        /// This for older folder structure i.e. Appname/exported output path/export output folder/...
        /// </summary>
        public static string str_AppDestinationPath = string.Empty;

        /// <summary>
        /// Holds Path Where DSOFramer.dll Exist.
        /// </summary>
        public static string str_DSOFramerDllPath = string.Empty;

        /// <summary>
        /// Holds Image Path For NoPreviewAvailableImage.jpg
        /// </summary>
        public static string str_Image_NoPreviewAvailableFilePath = string.Empty;

        /// <summary>
        /// Holds Path Of Image For HomePage.jpg
        /// </summary>
        public static string str_Image_HomePageFilePath = string.Empty;

        /// <summary>
        /// Holds Bitmap Image For HomePage.
        /// </summary>
        public static Bitmap bit_Image_HomePage = null;

        /// <summary>
        /// Holds List OF SupportedExtension.
        /// </summary>
        public static ListDictionary m_objSupportedPrevieFileExtention = null;

        /// <summary>
        /// Holds background Color Of TabControl.
        /// </summary>
        public static Color m_tabPageBackColor = Color.FromArgb(190, 218, 255);

        /// <summary>
        /// This file name must match Attachment.XML_File_NAME, because both paths are built to
        /// point at the same category file.
        /// </summary>
        internal static string ICON_XML_File_NAME = "Category.xml";
        /// <summary>
        /// The path is built from the folder of the running assembly plus an XML subfolder, not
        /// from the working directory; for example C:\App\Tool.dll gives C:\App\XML\Category.xml.
        /// </summary>
        internal static string m_AttachIconPathXML = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\XML\" + ICON_XML_File_NAME;
        public static string CompanyName = "PrinoVex";
        public static string ProductName = "PrinoVex MailXaminer";
        public static string ProductVersion = "v1.0";
        /// <summary>
        /// Defaults shared across preview components; PageSize and DefaultContactCount are read
        /// elsewhere as counts.
        /// </summary>
        public static int DefaultContactCount = 40;
        public static int PageSize = 10;
        public static bool IsSatrtImage = false;
        /// <summary>
        /// Type name string compared against item types; it must match the task item class name
        /// exactly.
        /// </summary>
        internal static string TaskItemNameSpace = "TORTEZA.SysMessagingItems.TaskItem";
        internal static System.Drawing.Image PreviewImage = null;
        internal static System.Drawing.Image StartImage = null;

        /// <summary>
        /// Holds Tab Visibility Options
        /// </summary>
        internal static SysPreviewTabControl.TabsVisibilityDetails TabsVisibility = null;


        #endregion

        #endregion

        /// <summary>
        /// Provides the list of extensions which can be previewed
        /// </summary>
        internal static void AddSupportedExtension()

        {
            // A fresh dictionary is created on every call, so calling this again rebuilds the list
            // rather than adding duplicates to it.
            m_objSupportedPrevieFileExtention = new ListDictionary();
           

            // ListDictionary.Add throws on a duplicate key, and the empty catch would then
            // silently drop every extension after it; keep each key unique.
            try
            {
                #region Code For List The Supported FileExtension
                // Keys are upper case with a leading dot, so callers have to normalize an
                // extension to this form before looking it up.
                m_objSupportedPrevieFileExtention.Add(".TXT", ".TXT");
                m_objSupportedPrevieFileExtention.Add(".TIF", ".TIF");
                m_objSupportedPrevieFileExtention.Add(".INI", ".INI");
                m_objSupportedPrevieFileExtention.Add(".XML", ".XML");
                m_objSupportedPrevieFileExtention.Add(".CONFIG", ".CONFIG");
                m_objSupportedPrevieFileExtention.Add(".LOG", ".LOG");
                m_objSupportedPrevieFileExtention.Add(".RTF", ".RTF");
                m_objSupportedPrevieFileExtention.Add(".H", ".H");
                m_objSupportedPrevieFileExtention.Add(".C", ".C");
                m_objSupportedPrevieFileExtention.Add(".PHP", ".PHP");
                m_objSupportedPrevieFileExtention.Add(".CPP", ".CPP");
                m_objSupportedPrevieFileExtention.Add(".JSP", ".JSP");
                m_objSupportedPrevieFileExtention.Add(".ASPX", ".ASPX");
                m_objSupportedPrevieFileExtention.Add(".ASP", ".ASP");
                m_objSupportedPrevieFileExtention.Add(".CS", ".CS");
                m_objSupportedPrevieFileExtention.Add(".VB", ".VB");
                m_objSupportedPrevieFileExtention.Add(".IDL", ".IDL");
                m_objSupportedPrevieFileExtention.Add(".JAVA", ".JAVA");
                m_objSupportedPrevieFileExtention.Add(".CSS", ".CSS");
                m_objSupportedPrevieFileExtention.Add(".HTML", ".HTML");
                m_objSupportedPrevieFileExtention.Add(".HTM", ".HTM");
                m_objSupportedPrevieFileExtention.Add(".HTA", ".HTA");
                m_objSupportedPrevieFileExtention.Add(".JS", ".JS");
                m_objSupportedPrevieFileExtention.Add(".PNG", ".PNG");
                m_objSupportedPrevieFileExtention.Add(".ICO", ".ICO");
                m_objSupportedPrevieFileExtention.Add(".INF", ".INF");
                m_objSupportedPrevieFileExtention.Add(".GIF", ".GIF");
                m_objSupportedPrevieFileExtention.Add(".JPG", ".JPG");
                m_objSupportedPrevieFileExtention.Add(".BMP", ".BMP");
                m_objSupportedPrevieFileExtention.Add(".JPEG", ".JPEG");
                m_objSupportedPrevieFileExtention.Add(".EML", ".EML");
                // Office and PDF formats are listed only in a 32-bit process; in a 64-bit process
                // they are treated as not previewable.
                bool boolResult = is64BitBuild();
                if (boolResult == false)
                {
                    m_objSupportedPrevieFileExtention.Add(".PDF", ".PDF");
                    m_objSupportedPrevieFileExtention.Add(".PPT", ".PPT");
                    m_objSupportedPrevieFileExtention.Add(".PPTX", ".PPTX");
                    m_objSupportedPrevieFileExtention.Add(".DOCX", ".DOCX");
                    m_objSupportedPrevieFileExtention.Add(".DOC", ".DOC");
                    m_objSupportedPrevieFileExtention.Add(".XLSX", ".XLSX");
                    m_objSupportedPrevieFileExtention.Add(".CSV", ".CSV");
                    m_objSupportedPrevieFileExtention.Add(".XLS", ".XLS");
                }



                #endregion
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// This reports the bitness of the current process, not of the OS: a 32-bit process on
        /// 64-bit Windows returns false.
        /// </summary>
        internal static bool is64BitBuild()
        {
            bool returnValue = false;
            try
            {
                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one; it cannot throw, so
                // the result is decided here alone.
                if (IntPtr.Size == 4)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = true;
                }
            }
            catch (Exception)
            {

            }
            return returnValue;
        }

        /// <summary>
        /// Defines Constant Names Used To Add Column To Attachment DataTable.
        /// </summary>
        internal class constants
        {
            public constants()
            {

            }
            #region AttachmentsDTCols
            /// <summary>
            /// These strings are DataTable column names, so changing one breaks every lookup that
            /// uses it by name.
            /// </summary>
            internal class AttachmentsDTCols
            {
                internal enum ColumnType
                {
                    TextBox,
                    Checkbox,
                    Image
                }
                public AttachmentsDTCols()
                {

                }
                internal static string SOURCE_FILE_NAME = "SourceFileName";
                internal static string SELECT_ALL = "SelectAll";
                internal static string SELECT = "Select";
                internal static string ATTACHMENT_NAME = "Name";
                internal static string FOLDER_PATH = "FolderPath";
                /// <summary>
                /// The column name contains a space, so bracket it when it is used in DataTable
                /// filter or sort expressions.
                /// </summary>
                internal static string DATE_TIME = "Sent Time";
                internal static string ATTACHMENT_ID_CLASS_OBJECT = "AttachmentIDClassObject";
                internal static string EXTENSION = "Extension";
                internal static string MAIL_SUBJECT = "AttachSubject";
                internal static string COMPLETE_MAIl_ID = "AttachCompleteMailID";
                internal static string ATTACHMENT_ICON = "AttachmentIcon";
                internal static string Mail_ID_CLASS_OBJECT = "MailIDClassObject";
                internal static string REVIEW_STATUS = "AttachReviewStatus";
                internal static string COMMENTS = "AttachComments";
                internal static string IMPORTANCE = "AttachIsImportant";
                internal static string ATTACHMENT_SIZE = "Size";
                internal static string EMBEDED_ATTACHMENT = "EmbededAttachment";
            }
            #endregion
        
        }


        #region "Attachment Category Details"
        /// <summary>
        /// Contains attachment details.
        /// </summary>
        internal class Attachment
        {            
            /// <summary>
            /// Name of tag in the XML file containing type of attachment
            /// </summary>
            internal static string TAG_NAME = "Category";
            
            /// <summary>
            /// Extension of attachment.
            /// </summary>
            internal static string Extension = "Extension";
            
            /// <summary>
            /// Display name of attachment.
            /// </summary>
            internal static string DISPLAY_NAME = "DisplayName";
            
            /// <summary>
            /// Attachment icon used to display in grid.
            /// </summary>
            internal static string ICON = "Icon";

            /// <summary>
            /// Category of attachment.
            /// </summary>
            internal static string Category = "Category";
            
            /// <summary>
            /// Sub category of attachment.
            /// </summary>
            internal static string Sub_Category = "SubCategory";
            
            /// <summary>
            /// Name of XML file containing attchment category details.
            /// </summary>
            internal static string XML_File_NAME = "Category.xml";
            
            /// <summary>
            /// Path of XML file containing attchment category details.
            /// </summary>
            internal static string XML_File_PATH = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\XML\" + XML_File_NAME;

            #region Category Names

            /// <summary>
            /// Category name for word documents.
            /// </summary>
            internal static string CATEGORY_WORD = "Word";

            /// <summary>
            /// Category name for excel documents.
            /// </summary>
            internal static string CATEGORY_EXCEL = "Excel";

            /// <summary>
            /// Category name for power point documents.
            /// </summary>
            internal static string CATEGORY_POWERPOINT = "PowerPoint";

            /// <summary>
            /// Category name for access documents.
            /// </summary>
            internal static string CATEGORY_ACCESS = "Access";

            /// <summary>
            /// Category name for image documents.
            /// </summary>
            internal static string CATEGORY_IMAGES = "Images";

            /// <summary>
            /// Category name for compressed documents.
            /// </summary>
            internal static string CATEGORY_COMPRESSED = "Compressed";

            /// <summary>
            /// Category name for pdf documents.
            /// </summary>
            internal static string CATEGORY_PDF = "PDF";
            
            /// <summary>
            /// Category name for xml documents.
            /// </summary>
            internal static string CATEGORY_XML  = "XML";

            /// <summary>
            /// Category name for text documents.
            /// </summary>
            internal static string CATEGORY_TEXT_DOCUMENT = "Text Document";

            /// <summary>
            /// Category names have to match the Category values read from the category XML file.
            /// </summary>
            internal static string CATEGORY_EMAILS = "Emails";

            internal static string CATEGORY_EXECUTABLE = "Executable";

            #endregion            
        }
        #endregion
        
        #region Task Details

        /// <summary>
        /// Defines member corresponding to statuss of task which are containded in task item.
        /// </summary>
        internal class Task
        {
            /// <summary>
            /// String corresponding to NOT STARTED status in task item.
            /// </summary>
            internal static string TASK_STATUS_NOT_STARTED = "Not Started";
         
            /// <summary>
            ///  String corresponding to IN PROGRESS status in task item.
            /// </summary>
            internal static string TASK_STATUS_IN_PROGRESS = "In Progress";
            
            /// <summary>
            /// String corresponding to COMPLETED status in task item.
            /// </summary>
            internal static string TASK_STATUS_COMPLETED = "Completed";
            
            /// <summary>
            /// String corresponding to WAITING FOR SOMEONE ELSE status in task item.
            /// </summary>
            internal static string TASK_STATUS_WAITING = "Waiting for someone else";
            
            /// <summary>
            /// String corresponding to DEFERRED status in task item.
            /// </summary>
            internal static string TASK_STATUS_DEFERRED = "Deferred";

            /// <summary>
            /// String corresponding to HIGH priority in task item.
            /// </summary>
            internal static string TASK_PRIORITY_HIGH = "High";

            /// <summary>
            /// String corresponding to NORMAL priority in task item.
            /// </summary>
            internal static string TASK_PRIORITY_NORMAL = "Normal";

            /// <summary>
            /// String corresponding to LOW priority in task item.
            /// </summary>
            internal static string TASK_PRIORITY_LOW = "Low";
        }
        #endregion
        

    }    

}
