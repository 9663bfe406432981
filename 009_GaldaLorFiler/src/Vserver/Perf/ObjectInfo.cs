/*
 * Maps one object-info XML element onto strings plus a single optional IsDeprecated flag. Its
 * setter raises IsDeprecatedSpecified, so the element is serialized only after it has been
 * assigned in code or read from input.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Perf {
    [XmlRoot("object-info")]
    public partial class ObjectInfo : NaSerializable {
        private Nullable<bool> IsDeprecatedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDeprecatedSpecified;
        [XmlElement("description")]
        public string Description {
            get;
            set;
        }

        [XmlElement("get-instances-preferred-counter")]
        public string GetInstancesPreferredCounter {
            get;
            set;
        }

        [XmlElement("is-deprecated")]
        public Nullable<bool> IsDeprecated {
            get {
                return IsDeprecatedField;
            }
            set {
                IsDeprecatedField = value;
                IsDeprecatedSpecified = true;
            }
        }

        [XmlElement("name")]
        public string Name {
            get;
            set;
        }

        [XmlElement("privilege-level")]
        public string PrivilegeLevel {
            get;
            set;
        }

        /// <summary>
        /// ReplacedBy is stored as a plain string; nothing here links it to IsDeprecated or checks
        /// that the two agree.
        /// </summary>
        [XmlElement("replaced-by")]
        public string ReplacedBy {
            get;
            set;
        }

    }
}
