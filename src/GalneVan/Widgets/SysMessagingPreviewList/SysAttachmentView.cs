/*
 * Holds the data types behind an attachment view and its property display. ExtraFieldsForDataTable
 * and AttachmentDictProp are plain holders, one of default field values and one of a column name
 * with a visibility flag. CustomPropertyGridClass is a collection of CustomProperty items that
 * also describes itself through ICustomTypeDescriptor. Its attribute-filtered GetProperties turns
 * each stored item into a CustomPropertyDescriptor, so a component asking for properties that way
 * sees the items as properties, while the other descriptor methods return the default answers for
 * the object. AttachmentPropertyDetails carries a file's name, size and times as strings, each
 * marked read-only and grouped under one category.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using CoreDataTree.UI.MailPreview;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    /// <summary>
    /// Contains the default values of the extra fields of the data table.
    /// </summary>
    public class ExtraFieldsForDataTable
    {
        /// <summary>
        /// Check Box Field
        /// </summary>
        public bool CheckBox;

        /// <summary>
        /// Icon Field
        /// </summary>
        public String Icon;

        /// <summary>
        /// Subject Field
        /// </summary>
        public String Subject;

        /// <summary>
        /// File Name Field
        /// </summary>
        public String FileName;

        /// <summary>
        /// File Size Field
        /// </summary>
        public String FileSize;

        /// <summary>
        /// ExtraFieldsForDataTable Constructor.
        /// </summary>
        public ExtraFieldsForDataTable()
        {
            // The instance starts unchecked with an empty icon, while Subject, FileName and
            // FileSize hold caption text rather than empty strings.
            CheckBox = false;
            Icon = "";
            Subject = "Subject";
            FileName = "File Name";
            FileSize = "File Size";
        }
    }

    /// <summary>
    /// This class is used to display the Attachment Dictionary properties
    /// </summary>
    class AttachmentDictProp
    {
        /// <summary>
        /// It stores the column name.
        /// </summary>
        internal string ColumnName;

        /// <summary>
        /// It stores whether to display the column or not.
        /// </summary>
        internal bool Visibility;

        /// <summary>
        /// AttachmentDictProp Constructor.
        /// </summary>
        public AttachmentDictProp()
        {
            // Columns start visible; a caller must set Visibility to false to hide one.
            ColumnName = string.Empty;
            Visibility = true;
        }
    }


    /// <summary>
    /// Items are kept in CollectionBase's inner List; Add, Remove, Contains and the indexer all
    /// work on it, and GetProperties reads it through the indexer.
    /// </summary>
    public class CustomPropertyGridClass : CollectionBase, ICustomTypeDescriptor
    {

        /// <summary>
        /// There is no duplicate check: two properties with the same Name are both stored, and
        /// Remove then takes out only the first.
        /// </summary>
        public void Add(CustomProperty Value)
        {
            List.Add(Value);
        }

        public void Remove(string Name)
        {
            // Returns right after the first removal, so the enumeration never continues over a
            // list that has just changed; a name with no match leaves the list unchanged.
            foreach (CustomProperty prop in List)
            {
                if (prop.Name == Name)
                {
                    List.Remove(prop);
                    return;
                }
            }
        }

        /// <summary>
        /// Matches by Name only, so a different object with the same Name counts as contained.
        /// </summary>
        public bool Contains(CustomProperty Value)
        {
            bool bResult = false;
            foreach (CustomProperty prop in List)
            {
                if (prop.Name.Equals(Value.Name))
                {
                    bResult = true;
                    break;
                }
            }
            return bResult;
        }

        public CustomProperty this[int index]
        {
            // The cast expects a CustomProperty, which Add and this setter ensure for the items
            // they store.
            get { return (CustomProperty)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// These descriptor methods pass true so TypeDescriptor skips this class's own
        /// ICustomTypeDescriptor and returns the default answers, which keeps them from calling
        /// back into these methods.
        /// </summary>
        public String GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }


        /// <summary>
        /// Builds one CustomPropertyDescriptor per stored item, in index order, and passes the
        /// requested attributes to each. For example, three added items give three descriptors at
        /// positions 0 to 2, and an empty collection gives an empty result.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptor[] newProps = new PropertyDescriptor[this.Count];
            for (int i = 0; i < this.Count; i++)
            {
                CustomProperty prop = (CustomProperty)this[i];
                newProps[i] = new CustomPropertyDescriptor(ref prop, attributes);
            }

            return new PropertyDescriptorCollection(newProps);
        }

        /// <summary>
        /// Unlike the overload above, this one returns the object's default properties, not the
        /// stored items.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            return TypeDescriptor.GetProperties(this, true);
        }


        /// <summary>
        /// The collection itself is given as the owner for every descriptor.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
    }

    /// <summary>
    /// Defines a custom property thats can be added to the CustomPropertyGridClass.
    /// </summary>
    public class CustomProperty
    {
        #region "Accessors"

        private String sName;
        private bool bReadOnly;
        private bool bVisible;
        private object objValue;
        private String sCategory;
        private String sDescription;

        #endregion

        /// <summary>
        /// Each field is first set to a default and then overwritten by the matching argument, so
        /// the arguments, including any null strings, are what the property ends with.
        /// </summary>
        public CustomProperty(String sName, object value, bool bReadOnly, bool bVisible, String sCategory, String sdescription)
        {
            this.sName = String.Empty;
            this.bReadOnly = false;
            this.bVisible = true;
            objValue = null;
            this.sCategory = String.Empty;
            sDescription = String.Empty;

            this.sName = sName;
            objValue = value;
            this.bReadOnly = bReadOnly;
            this.bVisible = bVisible;
            this.sCategory = sCategory;
            sDescription = sdescription;
        }

        /// <summary>
        /// Name, ReadOnly and Visible have getters only and are fixed once constructed, while
        /// Value, Category and Description can change later.
        /// </summary>
        public bool ReadOnly
        {
            get { return bReadOnly; }
        }

        public String Name
        {
            get { return sName; }
        }

        public bool Visible
        {
            get { return bVisible; }
        }

        public object Value
        {
            get { return objValue; }
            set { objValue = value; }
        }

        public String Category
        {
            get { return sCategory; }
            set { sCategory = value; }
        }

        public String Description
        {
            get { return sDescription; }
            set { sDescription = value; }
        }
    }

    /// <summary>
    /// Each public property carries ReadOnly(true) and the "Attachment Details" category, which a
    /// property display can use to show all four as non-editable in one group. The setters still
    /// work from code.
    /// </summary>
    public class AttachmentPropertyDetails : GlobalizedObject
    {
        /// <summary>
        /// Attachment File Name
        /// </summary>
        private String m_FileName;

        /// <summary>
        /// Attachment File Type
        /// </summary>
        private string m_FileType;

        /// <summary>
        /// Attachment File Size
        /// </summary>
        private string m_FileSizeInBytes;

        /// <summary>
        /// Attachment File Creation Time
        /// </summary>
        private string m_FileCreationTime;

        /// <summary>
        /// Attachment File Last Modification Time.
        /// </summary>
        private string m_FileModificationTime;

        /// <summary>
        /// Attachment File Name
        /// </summary>
        [ReadOnly(true), Category("Attachment Details")]
        public String Name
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        /// <summary>
        /// Attachment File Size
        /// </summary>
        [ReadOnly(true), Category("Attachment Details")]
        public String SizeInBytes
        {
            get { return m_FileSizeInBytes; }
            set { m_FileSizeInBytes = value; }
        }

        /// <summary>
        /// Attachment File Creation Time
        /// </summary>
        [ReadOnly(true), Category("Attachment Details")]
        public String CreationTime
        {
            get { return m_FileCreationTime; }
            set { m_FileCreationTime = value; }
        }

        /// <summary>
        /// Attachment File Last Modification Time
        /// </summary>
        [ReadOnly(true), Category("Attachment Details")]
        public String LastModificationTime
        {
            get { return m_FileModificationTime; }
            set { m_FileModificationTime = value; }
        }

        /// <summary>
        /// AttachmentPropertyDetails Constructor.
        /// </summary>
        public AttachmentPropertyDetails()
        {
            // All fields start empty rather than null, so the properties return empty strings
            // until they are set.
            m_FileName = string.Empty;
            m_FileType = string.Empty;
            m_FileSizeInBytes = string.Empty;
            m_FileCreationTime = string.Empty;
            m_FileModificationTime = string.Empty;
        }
    }
}
