using System;

namespace GalneVan.Widgets.SysMessagingPreviewList
{
    /// <summary>
    /// Represents a globalized property attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited=true, AllowMultiple=false)]
    public class GlobalizedPropertyAttribute  : Attribute
    {
        /// <summary>
        /// All three values default to "" rather than null, so an attribute given only a name reads
        /// "" for Description and Table.
        /// </summary>
        private string resourceName = "";
        private string resourceDescription = "";
        private string resourceTable = "";

        /// <summary>
        /// Initializes a GlobalizedPropertyAttribute.
        /// </summary>
        /// <param name="name">Name of the Property.</param>
        public GlobalizedPropertyAttribute(string name)
        {
            // The name is stored exactly as passed, and can be replaced later through Name.
            resourceName = name;
        }

        /// <summary>
        /// Gets or sets the name property.
        /// </summary>
        public string Name
        {
            set { resourceName = value; }
            get { return resourceName; }
        }

        /// <summary>
        /// Gets or sets the Description property.
        /// </summary>
        public string Description
        {
            set { resourceDescription = value; }
            get { return resourceDescription; }
        }

        /// <summary>
        /// Gets or sets the Table name specified in the resource file for this property.
        /// </summary>
        public string Table
        {
            set { resourceTable = value; }
            get { return resourceTable; }
        }
    }
}
