using System;
using System.ComponentModel;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    /// <summary>
    /// Describes one CustomProperty of a CustomPropertyGridClass to a PropertyGrid: its name,
    /// category, description, visibility and read-only flag, with its value read and written
    /// through the property itself.
    /// </summary>
    public class CustomPropertyDescriptor : PropertyDescriptor
    {
        private CustomProperty m_Property;

        public CustomPropertyDescriptor(ref CustomProperty myProperty, Attribute[] attrs)
            : base(myProperty.Name, attrs)
        {
            m_Property = myProperty;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(CustomPropertyGridClass); }
        }

        public override object GetValue(object component)
        {
            return m_Property.Value;
        }

        public override string Description
        {
            get { return m_Property.Description; }
        }

        public override string Category
        {
            get { return m_Property.Category; }
        }

        public override string DisplayName
        {
            get { return m_Property.Name; }
        }

        public override bool IsBrowsable
        {
            get { return m_Property.Visible; }
        }

        public override bool IsReadOnly
        {
            get { return m_Property.ReadOnly; }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override void SetValue(object component, object value)
        {
            m_Property.Value = value;
        }

        /// <summary>
        /// The type of the value held; a property with no value reads as a string.
        /// </summary>
        public override Type PropertyType
        {
            get { return null == m_Property.Value ? typeof(string) : m_Property.Value.GetType(); }
        }
    }
}
