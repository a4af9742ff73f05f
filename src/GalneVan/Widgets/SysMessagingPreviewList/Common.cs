/*
 * Builds the column layout for the attachments grid, loads an extension-to-category map from an
 * encrypted XML file, and copies values from objects into DataRow cells by reflection. The XML
 * path runs LoadFileExtensionsAndTheirCategory through GetSubCategoryDetails or
 * GetExtensionsOfNode and then AddExtensionsAndTheirCategories, all filling one dictionary passed
 * by ref. Row filling runs InsertValuesInDataTableRow through tryGetFieldValue and
 * tryGetPropertyValue, and the latter uses GetProperty. Nearly every method catches its own
 * exceptions, logs them with MainUserControl.LogError under CLASS_NAME, and returns a default
 * value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.Reflection;
using System.IO;

using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    internal class Common
    {
        /// <summary>
        /// Source name passed to every LogError call in this class; the constructor sets it once.
        /// </summary>
        private string CLASS_NAME;

        #region Constructor
        public Common()
        {
            this.CLASS_NAME = "Common Class";
        }

        #endregion
        
        #region Internal methods

        /// <summary>
        /// Creates a new grid and registers nine columns on it through DataStore. Each call passes
        /// a data column name, a header text, a flag, a column type and the grid by ref. The flag
        /// is true for the icon, name, subject and size columns. It is false for the select-all
        /// checkbox, extension, source file name and the two ID object columns. If any call throws,
        /// the error is logged and the grid is still returned with the columns added before the
        /// failure.
        /// </summary>
        internal GalneVan.Tools.SysDataGridView.SysDataGridView AddColumnsToAttachmentViewTabDataGrid()
        {
            GalneVan.Tools.SysDataGridView.SysDataGridView objForDataGridViewColumn = new GalneVan.Tools.SysDataGridView.SysDataGridView();
            
            try
            {
                // Columns are added only when the grid has none yet; a grid that already has
                // columns is returned as it is.
                if (objForDataGridViewColumn.Columns.Count == 0)
                {
                    DataStore.AddColumnsToDataGridView
                           (
                               MessageClass.constants.AttachmentsDTCols.SELECT_ALL,
                               "", false, ColumnType.Checkbox,
                               ref objForDataGridViewColumn
                           );

                    DataStore.AddColumnsToDataGridView
                           (
                               MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ICON,
                               "", true, ColumnType.Image,
                               ref objForDataGridViewColumn
                           );
                    DataStore.AddColumnsToDataGridView
                           (
                               MessageClass.constants.AttachmentsDTCols.ATTACHMENT_NAME,
                               ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_NAME, true, ColumnType.TextBox,
                               ref objForDataGridViewColumn
                           );

                    DataStore.AddColumnsToDataGridView
                          (
                              MessageClass.constants.AttachmentsDTCols.MAIL_SUBJECT,
                              ResourceFetcher.AttachmentsGridColDispNames.MAIL_SUBJECT, true, ColumnType.TextBox,
                              ref objForDataGridViewColumn
                          );
                    
                    // The extension column and the two ID object columns use their data column
                    // name as header text rather than a resource string.
                    DataStore.AddColumnsToDataGridView
                          (
                              MessageClass.constants.AttachmentsDTCols.EXTENSION,
                              (MessageClass.constants.AttachmentsDTCols.EXTENSION), false, ColumnType.TextBox,
                              ref objForDataGridViewColumn
                          );
                    DataStore.AddColumnsToDataGridView
                         (
                             MessageClass.constants.AttachmentsDTCols.SOURCE_FILE_NAME,
                             ResourceFetcher.AttachmentsGridColDispNames.SOURCE_FILE_NAME, false, ColumnType.TextBox,
                             ref objForDataGridViewColumn
                         );
                    DataStore.AddColumnsToDataGridView
                         (
                             MessageClass.constants.AttachmentsDTCols.ATTACHMENT_SIZE,
                             ResourceFetcher.AttachmentsGridColDispNames.ATTACHMENT_SIZE, true, ColumnType.TextBox,
                             ref objForDataGridViewColumn
                         );
                    DataStore.AddColumnsToDataGridView
                        (
                            MessageClass.constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT,
                            (MessageClass.constants.AttachmentsDTCols.Mail_ID_CLASS_OBJECT), false, ColumnType.TextBox,
                            ref objForDataGridViewColumn
                        );

                    DataStore.AddColumnsToDataGridView
                        (
                            MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT,
                            (MessageClass.constants.AttachmentsDTCols.ATTACHMENT_ID_CLASS_OBJECT), false, ColumnType.TextBox,
                            ref objForDataGridViewColumn
                        );
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddColumnsToAttachmentViewTabDataGrid", ex);
            }

            return objForDataGridViewColumn;
        }


        /// <summary>
        /// Replaces the caller's dictionary with a new one and fills it with lower-cased extension
        /// keys, each mapped to a category display name. The result stays empty if the file is
        /// missing, decrypts to an empty string, or holds no matching elements. Example: a category
        /// with display name Images holds an extension child JPG and a sub-category with display
        /// name Raw and an icon. The sub-category holds CR2. The result is jpg -&gt; Images and cr2
        /// -&gt; Raw.
        /// </summary>
        internal void LoadFileExtensionsAndTheirCategory(ref Dictionary<string, string> p_dictCategoryAndExt)
        {
            FileProtection objFileProtection = null;
            XmlDocument doc = null;
            XmlNodeList objSubNode = null;
            string decryptedContent = string.Empty;

            string DisplayName = string.Empty;
            string Icon = string.Empty;

            string FileExtension = string.Empty;

            string Category = string.Empty;
            try
            {
                // The new dictionary is assigned before any file check, so the caller gets a fresh
                // dictionary even when loading stops early.
                p_dictCategoryAndExt = new Dictionary<string, string>();
                if (File.Exists(MessageClass.Attachment.XML_File_PATH))
                {
                    objFileProtection = new FileProtection();
                    decryptedContent = objFileProtection.DecryptXMLFile(MessageClass.Attachment.XML_File_PATH);
                    if (!string.IsNullOrEmpty(decryptedContent))
                    {
                        doc = new XmlDocument();
                        // A null resolver keeps LoadXml from fetching external resources such as
                        // DTDs or external entities.
                        doc.XmlResolver = null;
                        doc.LoadXml(decryptedContent);
                        objSubNode = doc.GetElementsByTagName(MessageClass.Attachment.TAG_NAME);
                        if (objSubNode != null && objSubNode.Count > 0)
                        {
                            // Each category has its own try block. A malformed element is logged
                            // and skipped, and the remaining categories still load.
                            foreach (XmlNode category in objSubNode)
                            {
                                try
                                {
                                    // A category is used only if it carries a display name
                                    // attribute.
                                    if (category != null && category.Name.ToLower() == MessageClass.Attachment.TAG_NAME.ToLower() &&
                                        category.Attributes[MessageClass.Attachment.DISPLAY_NAME] != null)
                                    {
                                        if (category.HasChildNodes)
                                        {
                                            foreach (XmlNode node in category.ChildNodes)
                                            {
                                                // A sub-category child maps its extensions to the
                                                // sub-category's own display name. Any other child
                                                // causes a scan of the category's direct extension
                                                // children, which are mapped to the category's
                                                // display name.
                                                if (node.Name == MessageClass.Attachment.Sub_Category)
                                                {
                                                    GetSubCategoryDetails(node, out DisplayName, out Icon, out System.Collections.ArrayList Extensions);
                                                    AddExtensionsAndTheirCategories(DisplayName, Extensions, ref p_dictCategoryAndExt);
                                                }
                                                else // Without subcategory, directly extensions node found
                                                {
                                                    // This scans every direct child of the category
                                                    // again for each non-sub-category child. Repeated
                                                    // extensions add nothing, because existing keys are
                                                    // kept.
                                                    System.Collections.ArrayList Extensions = GetExtensionsOfNode(category);
                                                    AddExtensionsAndTheirCategories(category.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value, Extensions, ref p_dictCategoryAndExt);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MainUserControl.LogError(CLASS_NAME, "LoadFileExtensionsAndTheirCategory[foreach]", ex);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadFileExtensionsAndTheirCategory", ex);
            }
            finally
            {
                objFileProtection = null;
                doc = null;
                objSubNode = null;
                decryptedContent = string.Empty;

                DisplayName = string.Empty;
                Icon = string.Empty;

                FileExtension = string.Empty;

                Category = string.Empty;
            }
        }

        /// <summary>
        /// Adds each extension under the given category unless the key already exists, so the first
        /// category seen for an extension wins. A null or empty list adds nothing. A failure on one
        /// entry is ignored, and the loop moves on to the next entry.
        /// </summary>
        private void AddExtensionsAndTheirCategories(string Category, System.Collections.ArrayList Extensions, ref Dictionary<string, string> p_dictCategoryAndExt)
        {
            string METHOD_NAME = "AddExtensionsAndTheirCategories";
            try
            {
                if (Extensions != null && Extensions.Count > 0)
                {
                    foreach (string Extension in Extensions)
                    {
                        try
                        {
                            if (!p_dictCategoryAndExt.ContainsKey(Extension))
                            {
                                p_dictCategoryAndExt.Add(Extension, Category);
                            }
                        }
                        catch (Exception exp)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Fills the outputs only when both the display name and icon attributes are present.
        /// Otherwise all three outputs stay null, and the caller then adds nothing for this node.
        /// Extensions also stays null when the node has no children.
        /// </summary>
        private void GetSubCategoryDetails(XmlNode SubCategoryNode, out string DisplayName, out string Icon, out System.Collections.ArrayList Extensions)
        {
            DisplayName = null;
            Icon = null;
            Extensions = null;
            try
            {
                if (SubCategoryNode != null)
                {
                    if (SubCategoryNode.Attributes[MessageClass.Attachment.DISPLAY_NAME] != null &&
                        SubCategoryNode.Attributes[MessageClass.Attachment.ICON] != null
                        )
                    {
                        DisplayName = SubCategoryNode.Attributes[MessageClass.Attachment.DISPLAY_NAME].Value;
                        Icon = SubCategoryNode.Attributes[MessageClass.Attachment.ICON].Value;
                        if (SubCategoryNode.HasChildNodes)
                        {
                            Extensions = this.GetExtensionsOfNode(SubCategoryNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetSubCategoryDetails", ex);
            }
        }

        /// <summary>
        /// Collects the inner text of direct children named with the extension tag, lower-cased.
        /// Empty text and text already in the list are skipped. The method never returns null: on a
        /// null node or an error, it logs and returns whatever it has gathered, which may be empty.
        /// </summary>
        private System.Collections.ArrayList GetExtensionsOfNode(XmlNode node)
        {
            System.Collections.ArrayList lstExtensions = new System.Collections.ArrayList();

            try
            {
                if (node.HasChildNodes)
                {
                    foreach (XmlNode nodeChild in node.ChildNodes)
                    {
                        if (nodeChild.Name == MessageClass.Attachment.Extension)
                        {
                            if (!lstExtensions.Contains(nodeChild.InnerText))
                            {
                                if (!string.IsNullOrEmpty(nodeChild.InnerText))
                                {
                                    lstExtensions.Add(nodeChild.InnerText.ToLower());
                                }
                                else
                                {

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetExtensionsOfNode", ex);
            }

            return lstExtensions;
        }

        /// <summary>
        /// For each column of the row's table, first looks for a public field with the column's
        /// name on the first object. If that gives null or empty text, it looks for a public
        /// property with that name on the second object. Only non-empty text is written, so a
        /// column with no match keeps its current value. Example: column Subject has no field
        /// Subject on the first object, but the second object has property Subject = "Hi", so the
        /// cell gets "Hi". The method returns false only when the loop itself fails, such as with a
        /// null row.
        /// </summary>
        internal bool InsertValuesInDataTableRow(ref DataRow p_dataRow, object p_objToInsertWithAllValues, Object p_objWithPartialValues)
        {
            Object objPartialValues_local = null;
            string propertyValue = null;

            try
            {
                objPartialValues_local = p_objWithPartialValues;
                #region "populate data"
                foreach (DataColumn dataColumn in p_dataRow.Table.Columns)
                {
                    String dataColumnName = dataColumn.ColumnName;
                    try
                    {
                        propertyValue = null;
                        if (null != p_objToInsertWithAllValues)
                        {
                            propertyValue = tryGetFieldValue(p_objToInsertWithAllValues, dataColumnName);
                        }
                        // Convert.ToString turns a null field value into an empty string, so a
                        // null field also falls through to the property lookup.
                        if (string.IsNullOrEmpty(propertyValue))
                        {
                            propertyValue = tryGetPropertyValue(objPartialValues_local, dataColumnName);
                        }
                        if (!string.IsNullOrEmpty(propertyValue))
                        {
                            // Cells receive the text form of the value. If the column's type
                            // cannot accept that text, the exception is caught and logged for that
                            // column alone.
                            p_dataRow[dataColumn] = propertyValue;
                        }
                    }
                    catch (Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, ("InsertValuesInDataTableRow:  dataColumn: " + dataColumnName), ex);
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InsertValuesInDataTableRow", ex);
                return false;
            }
            finally
            {
                objPartialValues_local = null;
            }

            return true;
        }

        /// <summary>
        /// The base implementation returns false for any input; derived classes can override it.
        /// </summary>
        protected virtual bool getCheckBoxValue(object p_objToInsertWithAllValues)
        {
            try
            {
                return false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "getCheckBoxValue", ex);
                return false;
            }
            finally
            {
                p_objToInsertWithAllValues = null;
            }
        }

        /// <summary>
        /// Returns the property's value as text. It returns null when the object is null, when
        /// there is no public property with that exact name, or when reading the value throws.
        /// </summary>
        protected virtual string tryGetPropertyValue(object p_objectToInsert, string p_propertyName)
        {
            string propertyValue = null;
            try
            {
                PropertyInfo propInfo = GetProperty(p_objectToInsert, p_propertyName);
                if (propInfo != null && String.Equals(p_propertyName, propInfo.Name, StringComparison.OrdinalIgnoreCase))
                {
                    propertyValue = Convert.ToString(propInfo.GetValue(p_objectToInsert, null));
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "tryGetPropertyValue", ex);
            }

            return propertyValue;
        }

        /// <summary>
        /// Works like tryGetPropertyValue, but for a public field found by its exact name. A null
        /// object throws inside the try, which is logged, and the method returns null.
        /// </summary>
        protected virtual string tryGetFieldValue(object p_objectToInsert, string p_fieldName)
        {
            string fieldValue = null;
            try
            {
                FieldInfo fieldInfo = p_objectToInsert.GetType().GetField(p_fieldName);
                if (fieldInfo != null && String.Equals(p_fieldName, fieldInfo.Name, StringComparison.OrdinalIgnoreCase))
                {
                    fieldValue = Convert.ToString(fieldInfo.GetValue(p_objectToInsert));
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "tryGetFieldValue", ex);
            }
            finally
            {
            }

            return fieldValue;
        }

        /// <summary>
        /// Joins the reader ID, mailbox ID and folder ID with underscores; for example, R1, M7 and
        /// F3 give R1_M7_F3. A null folder or mailbox reference is logged and yields null. A null
        /// string part is joined as empty text.
        /// </summary>
        internal string GetUniqueFolderID(FolderID p_objFolderID)
        {
            string folderUniqueID = null;
            try
            {
                folderUniqueID = p_objFolderID.m_objMailboxId.m_strReaderID + "_"
                                + p_objFolderID.m_objMailboxId.m_strMailboxID + "_"
                                + p_objFolderID.m_strFolderID;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetUniqueFolderID", ex);
            }

            return folderUniqueID;
        }

        /// <summary>
        /// Helper method that tests if an object has the specified property.
        /// </summary>
        /// <param name="objectToCheck">Object to check the property on.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>True if the property was found, otherwise false.</returns>
        public bool HasProperty(object objectToCheck, string propertyName)
        {
            try
            {
                return GetProperty(objectToCheck, propertyName) != null;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "HasProperty", ex);
                return false;
            }
        }

        /// <summary>
        /// Helper method that gets a property by name from the specified object.
        /// </summary>
        /// <param name="objectToCheck">Object to retrieve the property from.</param>
        /// <param name="propertyName">Name of the property to retrieve.</param>
        /// <returns>The PropertyInfo, otherwise null.</returns>
        public PropertyInfo GetProperty(object objectToCheck, string propertyName)
        {
            try
            {
                if (null == objectToCheck)
                {
                    return null;
                }
                Type type = objectToCheck.GetType();
                // Type.GetProperty searches public instance and static properties by exact name.
                // If more than one property matches, it throws, which is logged here and returns
                // null.
                return type.GetProperty(propertyName);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetProperty", ex);
                return null;
            }
        }

        #endregion
        
    }

    /// <summary>
    /// Holds one untyped value behind an internal property; nothing in this class restricts what it
    /// contains.
    /// </summary>
    internal class ViewDetails
    {
        #region Value
        private object m_value;

        internal object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        #endregion
    }
}
