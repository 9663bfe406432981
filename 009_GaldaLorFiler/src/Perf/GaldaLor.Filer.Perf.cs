/*
 * Describes one performance object as plain data: five string elements plus an is-deprecated flag
 * that uses the XmlSerializer Specified pattern. It derives from NaSerializable and is not a
 * request.
 */
namespace GaldaLor.Filer.Perf {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.Xml.Serialization.XmlRootAttribute("object-info")]
    public partial class ObjectInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. The IsDeprecated setter raises it, and the
        /// serializer writes is-deprecated only while it is true, so false and absent stay
        /// distinct.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDeprecatedSpecified;
        private string descriptionField;

        /// <summary>
        /// A plain string with no flag, so a null value keeps get-instances-preferred-counter out
        /// of the output.
        /// </summary>
        private string getInstancesPreferredCounterField;

        private System.Nullable<bool> isDeprecatedField;

        private string nameField;

        private string privilegeLevelField;
        
        /// <summary>
        /// ReplacedBy is read as given, and a missing element leaves null. Nothing here checks that
        /// it names another object or that it is set only when IsDeprecated is true.
        /// </summary>
        private string replacedByField;
        
        [System.Xml.Serialization.XmlElementAttribute("description")]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("get-instances-preferred-counter")]
        public string GetInstancesPreferredCounter {
            get {
                return this.getInstancesPreferredCounterField;
            }
            set {
                this.getInstancesPreferredCounterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("is-deprecated")]
        public System.Nullable<bool> IsDeprecated {
            get {
                return this.isDeprecatedField;
            }
            set {
                this.isDeprecatedField = value;
                this.IsDeprecatedSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privilege-level")]
        public string PrivilegeLevel {
            get {
                return this.privilegeLevelField;
            }
            set {
                this.privilegeLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("replaced-by")]
        public string ReplacedBy {
            get {
                return this.replacedByField;
            }
            set {
                this.replacedByField = value;
            }
        }
    }
}
