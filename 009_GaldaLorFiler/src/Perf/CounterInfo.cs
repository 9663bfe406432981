/*
 * Describes one performance counter as read from a counter-info element: its name, description,
 * unit, type, privilege level, properties, labels and links to a base counter or a replacement.
 * Plain strings and the label array are mapped directly, while the two bool? flags follow the
 * Specified pattern so they are written only once set. Nothing here validates or interprets the
 * text values; they are kept as received.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Perf
{
    [XmlRoot("counter-info", Namespace = "")]
    public partial class CounterInfo : NaSerializable
    {
        private string BaseCounterField;
        private string DescField;
        private bool? IsDeprecatedField;
        /// <summary>
        /// Companion flag that XmlSerializer checks before writing is-deprecated; XmlIgnore keeps
        /// the flag itself out of the XML. The IsDeprecated setter raises it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDeprecatedSpecified;
        private bool? IsKeyField;
        /// <summary>
        /// Same role for is-key, raised by the IsKey setter.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsKeySpecified;
        private string[] LabelsField;
        private string NameField;
        private string PrivilegeLevelField;
        private string PropertiesField;
        private string ReplacedByField;
        private string TypeField;
        private string UnitField;
        [XmlElement("base-counter", Namespace = "")]
        public string BaseCounter
        {
            get { return BaseCounterField; }
            set { BaseCounterField = value;  }
        }
        [XmlElement("desc", Namespace = "")]
        public string Desc
        {
            get { return DescField; }
            set { DescField = value;  }
        }
        [XmlElement("is-deprecated", Namespace = "")]
        public bool? IsDeprecated
        {
            get { return IsDeprecatedField; }
            set
            {
                IsDeprecatedField = value;
                // Set on every assignment, so even assigning null marks is-deprecated as
                // specified.
                IsDeprecatedSpecified = true;
            }
        }
        [XmlElement("is-key", Namespace = "")]
        public bool? IsKey
        {
            get { return IsKeyField; }
            set
            {
                IsKeyField = value;
                IsKeySpecified = true;
            }
        }
        /// <summary>
        /// Labels arrive as a labels wrapper of label-info children; the text of each child becomes
        /// one string, in document order. If the wrapper is absent, the array stays null.
        /// </summary>
        [XmlArray("labels", Namespace = "")]
        [XmlArrayItem("label-info", Namespace = "")]
        public string[] Labels
        {
            get { return LabelsField; }
            set { LabelsField = value;  }
        }
        [XmlElement("name", Namespace = "")]
        public string Name
        {
            get { return NameField; }
            set { NameField = value;  }
        }
        [XmlElement("privilege-level", Namespace = "")]
        public string PrivilegeLevel
        {
            get { return PrivilegeLevelField; }
            set { PrivilegeLevelField = value;  }
        }
        [XmlElement("properties", Namespace = "")]
        public string Properties
        {
            get { return PropertiesField; }
            set { PropertiesField = value;  }
        }
        [XmlElement("replaced-by", Namespace = "")]
        public string ReplacedBy
        {
            get { return ReplacedByField; }
            set { ReplacedByField = value;  }
        }
        [XmlElement("type", Namespace = "")]
        public string Type
        {
            get { return TypeField; }
            set { TypeField = value;  }
        }
        [XmlElement("unit", Namespace = "")]
        public string Unit
        {
            get { return UnitField; }
            set { UnitField = value;  }
        }
    }
}
