/*
 * Builds the attachment grid for a mail-like item shown in a preview tab. InitViewDetails reads
 * the item's Attachments list by reflection, loads the extension-to-category map and asks Common
 * for a grid with the attachment columns, and insertRows then fills one row per attachment. Before
 * filling rows, insertRows rebuilds the category/icon table with GetBlankCategoryIconDataTable and
 * loads it from the category XML, so GetCategoryIconImage can turn a category into icon bytes read
 * from disk. Embedded messages get a sanitized name ending in ".eml" and their own size. Errors
 * are logged through MainUserControl.LogError and swallowed, so callers get null or partly filled
 * results instead of exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GalneVan.Tools.SysDataGridView;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;
using TORTEZA.MailExaminerCommon;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Drawing;

namespace GalneVan.Widgets.SysMessagingPreviewList.TabPages.Presenter
{
    /// <summary>
    /// Presenter behind the attachment tab. Its two fields are filled during InitViewDetails and
    /// insertRows and then reused for each row, so GetCategoryIconImage returns null until a row
    /// fill has built the category table.
    /// </summary>
    class AttachmentViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Static, so one value is shared by every instance and by the static helpers. The
        /// constructor overwrites it with the runtime type name that appears in log entries.
        /// </summary>
        private static string CLASS_NAME ="HexViewPresenter";
        /// <summary>
        /// Lookup table with string columns Category, IconPath and ImageIndex. It is rebuilt empty
        /// for each insertRows call and then filled from the category XML.
        /// </summary>
        DataTable m_dtCategoryAndIcon;
        /// <summary>
        /// Maps an extension key to a category name. Common.LoadFileExtensionsAndTheirCategory
        /// fills it in InitViewDetails, and insertRows looks it up with the lower-cased extension
        /// of each attachment.
        /// </summary>
        Dictionary<string, string> m_objExtWithCategory;
        #region--------- Constructor --------

        public AttachmentViewPresenter()
		{
            m_dtCategoryAndIcon = null;
            m_objExtWithCategory = null;
            try
            {
                // GetType() reports the most derived type, so log entries name the actual
                // presenter class.
                CLASS_NAME = this.GetType().Name;

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
		}

        #endregion

        #region--------- Methods --------

        /// <summary>
        /// Function returns Attachments bound to smart data grid
        /// </summary>
        /// <returns>object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            Common objCommon = null;
            SysDataGridView sysDGV = null;
            ArrayList alAttachments = null;
            try
            {
                // Reflection lets any item type work if it exposes an Attachments property whose
                // value is an ArrayList. A missing property or a different value type raises an
                // exception that is logged, and the method returns null.
                Type itemType = p_objectToView.GetType();                
                PropertyInfo pInfo = itemType.GetProperty("Attachments");
                alAttachments = (ArrayList)pInfo.GetValue(p_objectToView, null);
                if (p_objectToView != null && alAttachments != null && alAttachments.Count > 0)
                {
                    objCommon = new Common();
                    // Fills m_objExtWithCategory by ref before any row is built, because
                    // insertRows needs it to classify every extension.
                    objCommon.LoadFileExtensionsAndTheirCategory(ref m_objExtWithCategory);
                    sysDGV = objCommon.AddColumnsToAttachmentViewTabDataGrid();
                    insertRows(p_objectToView, ref sysDGV);
                }                
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally 
            {
               
                p_objectToView = null;
            }
            // Null when the item has no attachments or setup failed. Otherwise this is the grid
            // that insertRows filled.
            return sysDGV;
        }


        /// <summary>
        /// The fuction is used to display the attachments and their dummy name in the datagirdview
        /// </summary>
        /// <param name="ItemObj"></param>
        /// <param name="sysDGV"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SysDataGridView insertRows(object ItemObj, ref SysDataGridView sysDGV)
        {
            string MethodName = "insertRows";            
            string FileName = null;
            string Extension = null;

            #region  ..... Local variable declaration ......
            int Filesize = 0;
            string Subject = null;
            ArrayList clAttachments = null;
            byte[] arrIconData = null;
            #endregion

            try
            {
                #region ............ To get details of all the attachments of the mail ...........
                // Re-reads Attachments and also reads Subject. Convert.ToString turns a null
                // subject into an empty string, and the same subject is written on every row.
                Type itemType = ItemObj.GetType();
                PropertyInfo pInfo = itemType.GetProperty("Attachments");
                clAttachments = (ArrayList)pInfo.GetValue(ItemObj, null);

                pInfo = itemType.GetProperty("Subject");
                Subject = Convert.ToString(pInfo.GetValue(ItemObj, null));

                #endregion

              
                Attachment objAttachment = null;
                if (clAttachments != null && clAttachments.Count > 0)
                {

                    // The table is recreated before loading, so repeated calls do not pile up
                    // category rows from earlier loads.
                    this.GetBlankCategoryIconDataTable();
                    this.LoadAttachmentCategoryAndIcon(MessageClass.m_AttachIconPathXML);
                    for (int index = 0; index < clAttachments.Count; index++)
                    {
                        // A per-attachment try keeps one bad attachment from stopping the rest.
                        // Its error is logged and the loop moves on.
                        try
                        {
                            objAttachment = (Attachment)clAttachments[index];
                            // A zero size becomes 1 byte before the kilobyte conversion below.
                            Filesize = (Convert.ToInt32(objAttachment.FileSize) == 0) ? 1 : objAttachment.FileSize;
                            FileName = objAttachment.FileName;
                            if (objAttachment.IsEmbeded)
                            {
                                // Passing false makes InitializeFileName append ".eml" to any
                                // non-empty name without looking at its extension; for example
                                // "Re: plan" becomes "Re_ plan.eml". An empty name comes back
                                // unchanged, so the subject fallback below can apply.
                                FileName = InitializeFileName(FileName, false);
                                TORTEZA.SysMessagingItems.Mail objEmbMail = null;
                                // The embedded object is treated as a Mail only when the full name
                                // of its runtime type matches case-insensitively. Other embedded
                                // types keep the attachment's own name and size.
                                if (objAttachment.EmbeddedMessage != null && objAttachment.EmbeddedMessage.GetType().ToString().ToLower().Equals("torteza.sysmessagingitems.mail"))
                                {
                                    objEmbMail = (TORTEZA.SysMessagingItems.Mail)objAttachment.EmbeddedMessage;
                                }
                                if (objEmbMail != null)
                                {
                                    if (string.IsNullOrEmpty(FileName))
                                    {
                                        FileName = objEmbMail.Subject;
                                        FileName = InitializeFileName(FileName, false);
                                    }
                                    // For an embedded mail, the message size replaces the
                                    // attachment size, and again 0 is raised to 1.
                                    Filesize = (objEmbMail.Size == 0) ? 1 : objEmbMail.Size;
                                    objEmbMail = null;
                                }
                            }
                            // Embedded items without an extension are given ".eml". Non-embedded
                            // items keep their extension as given.
                            Extension = GetExtensionForEmbededFile(objAttachment.IsEmbeded, objAttachment.Extension);
                            // Any extension missing from the map is classed under the "other" key,
                            // so unknown types share one category and icon when the map holds that
                            // key.
                            if (string.IsNullOrEmpty(Extension) || !m_objExtWithCategory.ContainsKey(Extension.ToLower()))
                            {
                                Extension = "other";
                            }
                            if (m_objExtWithCategory.ContainsKey(Extension.ToLower()))
                            {
                                arrIconData = this.GetCategoryIconImage(m_objExtWithCategory[Extension.ToLower()]);
                            }
                            // Rows[index] addresses the row just added. This assumes the grid
                            // starts with no rows and gains one row on each loop pass.
                            sysDGV.Rows.Add();
                            sysDGV.Rows[index].Cells[MessageClass.constants.AttachmentsDTCols.SELECT_ALL].Value = false;
                            sysDGV.Rows[index].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON].Value = arrIconData;
                            sysDGV.Rows[index].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME].Value = FileName;
                            sysDGV.Rows[index].Cells[MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT].Value = Subject;
                            sysDGV.Rows[index].Cells[MessageClass.constants.AttachmentsDTCols.EXTENSION].Value = Extension;
                            sysDGV.Rows[index].Cells[MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME].Value = "";
                            // Integer division turns bytes into kilobytes with a minimum of 1. For
                            // example, 500 bytes gives 0 and is shown as 1, while 3000 bytes gives
                            // 2.
                            sysDGV.Rows[index].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE].Value = (Filesize / 1024) == 0 ? 1 : Filesize / 1024;
                            // The item ID is read from inside the attachment ID object. Both are
                            // stored as raw objects, not as display text.
                            sysDGV.Rows[index].Cells[MessageClass.constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT].Value = objAttachment.Attachment_ID.m_objItemID;
                            sysDGV.Rows[index].Cells[MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT].Value = objAttachment.Attachment_ID;
                            objAttachment = null;
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, MethodName, ex);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, MethodName, ex);
            }
            return sysDGV;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal object GetItems(object p_objAttachID)
        {
            string MethodName = "GetItems";
            object objItem = null;
            try
            {
                // Passes the identifier to the m_OnRequestItem delegate and returns its result. If
                // the call throws, the error is logged and null is returned.
                objItem = m_OnRequestItem(p_objAttachID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, MethodName, ex);
            }
            return objItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] GetCategoryIconImage(string Category)
        {
            byte[] retValue = null;
            try
            {
                // Single quotes in the category are doubled so the DataTable filter stays a valid
                // string literal; for example, men's becomes Category='men''s'. A null category is
                // matched as an empty one.
                DataRow[] dr = m_dtCategoryAndIcon.Select("Category='" + (Category ?? string.Empty).Replace("'", "''") + "'");
                if (dr != null && dr.Length > 0)
                {
                    // Only the first matching row is used. Its IconPath file is read and returned
                    // whole as bytes, or null is returned if nothing matched or the read failed.
                    if (dr[0] != null)
                        retValue = System.IO.File.ReadAllBytes(Convert.ToString(dr[0]["IconPath"]));
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetCategoryIconImage", ex);
            }
            return retValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadAttachmentCategoryAndIcon(string CategoryXmlFilePath)
        {
            FileProtection objFileProtect = null;
            XmlDocument objXml = null;
            XmlNodeList objAttachCategoryNode = null;
            try
            {
                // A missing file is reported by throwing into this method's own catch, so the
                // caller sees an empty table instead of an exception.
                if (File.Exists(CategoryXmlFilePath))
                {
                    objFileProtect = new FileProtection();
                    // The file content goes through FileProtection.DecryptXMLFile and the returned
                    // string is parsed as XML. An empty result leaves the table empty and logs
                    // nothing.
                    String UFile = objFileProtect.DecryptXMLFile(CategoryXmlFilePath);

                    if (!string.IsNullOrEmpty(UFile))
                    {
                        objXml = new XmlDocument();
                        objXml.LoadXml(UFile);
                        objAttachCategoryNode = objXml.GetElementsByTagName("Category");
                        if (objAttachCategoryNode == null || objAttachCategoryNode.Count == 0)
                        {
                            throw new Exception("Tag Category could not be found in Category Xml File");
                        }
                        foreach (XmlNode xNode in objAttachCategoryNode)
                        {
                            // Each Category element has its own try, so a node missing an expected
                            // attribute is logged and skipped while the other categories still
                            // load.
                            try
                            {
                                // Category elements with no child nodes add no row.
                                if (xNode.HasChildNodes)
                                {
                                    foreach (XmlNode SxNode in xNode.ChildNodes)
                                    {
                                        // A child named by MessageClass.Attachment.Sub_Category
                                        // adds its own display name and icon. Any other child adds
                                        // the parent category's display name and icon, so a
                                        // category with several such children gets repeated rows.
                                        if (SxNode.Name == MessageClass.Attachment.Sub_Category)
                                        {
                                            // Display names are lower-cased for the Category
                                            // column, and icon paths point into an Images folder
                                            // beside the executing assembly. Only two values are
                                            // supplied, so ImageIndex gets no value.
                                            m_dtCategoryAndIcon.Rows.Add(Convert.ToString(SxNode.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value).ToLower(), Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Images\\" + Convert.ToString(SxNode.Attributes["Icon"].Value));
                                        }
                                        else
                                        {
                                            m_dtCategoryAndIcon.Rows.Add(Convert.ToString(xNode.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value).ToLower(), Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Images\\" + Convert.ToString(xNode.Attributes["Icon"].Value));
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MainUserControl.LogError(CLASS_NAME, "LoadAttachmentCategoryAndIcon" + "[foreach]", ex);
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Attachment category and icon file could not be found at location '" + CategoryXmlFilePath + "'");
                }               
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadAttachmentCategoryAndIcon", ex);
            }
            finally
            {
                objFileProtect = null;
                objXml = null;
                objAttachCategoryNode = null;            
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void GetBlankCategoryIconDataTable()
        {
            try
            {
                // Replaces any previous table. This must run before LoadAttachmentCategoryAndIcon,
                // which adds rows to this field without creating it.
                m_dtCategoryAndIcon = new DataTable();
                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "Category";
                m_dtCategoryAndIcon.Columns.Add(dc);
                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "IconPath";
                m_dtCategoryAndIcon.Columns.Add(dc);
                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "ImageIndex";
                m_dtCategoryAndIcon.Columns.Add(dc);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetBlankCategoryIconDataTable", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string InitializeFileName(string FileName, bool CheckForExtensionInFileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    FileName = RemoveInvalidCharsFromFileName(FileName);
                    // Trailing NUL characters are stripped after the invalid characters have been
                    // replaced.
                    FileName = FileName.TrimEnd(new char[1] { '\0' });

                    //// Decide wheter to check for the extension
                    #region -------- CHECK FOR FILE EXTENSION FROM THE NAME ----------

                    string Extension = null;
                    // With true, an existing extension is swapped for ".eml", so report.txt
                    // becomes report.eml, and a name without an extension gets ".eml" appended.
                    // insertRows only passes false.
                    if (CheckForExtensionInFileName)
                    {
                        Extension = System.IO.Path.GetExtension(FileName);
                        if (!string.IsNullOrEmpty(Extension))
                        {
                            FileName = Path.GetFileNameWithoutExtension(FileName);
                            FileName += ".eml";
                        }
                    }
                    else
                        Extension = null;

                    #endregion
                    if (string.IsNullOrEmpty(Extension))
                    {
                        FileName = FileName + ".eml";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitializeFileName", ex);
            }
            // Null or empty input is returned unchanged.
            return FileName;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveInvalidCharsFromFileName(string filename)
        {
            string retValue = filename;
            try
            {
                //// Remove the invalid chars from the file name.
                char[] invalidPathChars = System.IO.Path.GetInvalidFileNameChars();
                // Each character that Path.GetInvalidFileNameChars lists is replaced with '_', so
                // the name keeps its length until the 250-character cap.
                foreach (char invalidChar in invalidPathChars)
                {
                    retValue = retValue.Replace(invalidChar, '_');
                }
                //// if filename is of more than 250 chars trim it upto 250 chars only
                if (retValue.Length > 250)
                {
                    retValue = retValue.Substring(0, 250);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RemoveInvalidCharsFromFileName", ex);
            }
            // A null filename makes Replace throw; the error is logged and null is returned.
            return retValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static private string GetExtensionForEmbededFile(bool Embeded, string Extension)
        {
            try
            {
                // Only embedded items with a null or empty extension are changed, and they get
                // ".eml". Every other input comes back as passed in.
                if (Embeded)
                {
                    if (string.IsNullOrEmpty(Extension))
                    {
                        Extension = ".eml";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetExtensionForEmbededFile", ex);
            }
            return Extension;
        }
        #endregion
    }
}
