/*
 * Defines an attribute, usable only on classes, that carries a name and a parent-container string.
 */
using System;

namespace GalneVan.Tools.AlvaVan
{
    [AttributeUsage(AttributeTargets.Class)]
    public class NavigationInfoAttribute:Attribute
    {
        public string Name { get; set; }
        public string ParentContainer { get; set; }
        /// <summary>
        /// Both arguments are stored exactly as given, with no null or empty checks.
        /// </summary>
        public NavigationInfoAttribute(string name,string parentcontainer)
        {
            Name = name;
            ParentContainer = parentcontainer;
        }
    }
}
