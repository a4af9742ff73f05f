/*
 * CanConvertTo advertises InstanceDescriptor so the serializer asks ConvertTo for one, which pairs
 * the (string, int) constructor with the group's GroupText and GroupIndex; other target types, and
 * values that are not groups, go to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace PrinoVex.UIFramework
{
    /// <summary>
    /// Lets the designer write an XPListViewGroup into code as a call to its (text, index)
    /// constructor.
    /// </summary>
    public class XPListViewGroupConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            XPListViewGroup group = value as XPListViewGroup;
            // A null or non-group value falls through to the base conversion even when a
            // descriptor is requested.
            if (destinationType == typeof(InstanceDescriptor) && group != null)
            {
                // The argument order has to match the constructor's parameter types: the text
                // first, then the index.
                return new InstanceDescriptor(typeof(XPListViewGroup).GetConstructor(new Type[] { typeof(string), typeof(int) }),
                    new object[] { group.GroupText, group.GroupIndex });
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
