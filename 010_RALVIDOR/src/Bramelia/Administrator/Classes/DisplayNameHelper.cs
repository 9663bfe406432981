/*
 * Resolves a readable name for a property and tries three sources in turn: a DisplayName attribute
 * on the property, then a DisplayName attribute on the same-named property of the class given by
 * the declaring type's MetadataType attribute, then the property's own name. The object and Type
 * overloads only find the PropertyInfo, and they return null for a null object or when no public
 * property has that name.
 */
using System;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class DisplayNameHelper
    {

        public string GetDisplayName(object obj, string propertyName)
        {
            if (obj == null)
            {
                return null;
            }
            return GetDisplayName(obj.GetType(), propertyName);
        }

        public string GetDisplayName(Type type, string propertyName)
        {
            var property = type.GetProperty(propertyName);
            if (property == null)
            {
                return null;
            }
            return GetDisplayName(property);
        }

        public string GetDisplayName(PropertyInfo property)
        {
            // First look into attributes on the original type
            string attName = GetAttributeDisplayName(property);
            if (!string.IsNullOrEmpty(attName))
            {
                return attName;
            }

            // Then into those of the metadata class
            string metaName = GetMetaDisplayName(property);
            if (!string.IsNullOrEmpty(metaName))
            {
                return metaName;
            }

            // If nothing was found, return the original name.
            return property.Name.ToString();
        }

        private string GetAttributeDisplayName(PropertyInfo property)
        {
            // Inherited attributes count. The first attribute returned is used, and an empty or
            // null DisplayName falls through to the next source.
            var atts = property.GetCustomAttributes(typeof(DisplayNameAttribute), true);
            if (atts.Length == 0)
            {
                return null;
            }
            return (atts[0] as DisplayNameAttribute).DisplayName;
        }

        private string GetMetaDisplayName(PropertyInfo property)
        {
            // Only the first MetadataType attribute on the declaring type is read, and the
            // metadata property is matched by name alone.
            var atts = property.DeclaringType.GetCustomAttributes(
                typeof(MetadataTypeAttribute), true);
            if (atts.Length == 0)
            {
                return null;
            }

            var metaAttr = (atts[0] as MetadataTypeAttribute);

            var metaProperty = metaAttr.MetadataClassType.GetProperty(property.Name);
            if (metaProperty == null)
            {
                return null;
            }

            return GetAttributeDisplayName(metaProperty);
        }
    }

}
