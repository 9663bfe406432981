/*
 * Serializable entry describing one API type by name, with its members read as
 * system-api-element-info items inside a type-elements wrapper; the array stays null if the
 * wrapper is missing.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.System
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="system-api-type-entry-info")]
    [Serializable()]
    public class SystemApiTypeEntryInfo : GaldaLor.NaSerializable
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlArray("type-elements")]
        [XmlArrayItem("system-api-element-info", IsNullable=false)]
        public GaldaLor.Filer.System.SystemApiElementInfo[] TypeElements { get; set; }
    }
}
