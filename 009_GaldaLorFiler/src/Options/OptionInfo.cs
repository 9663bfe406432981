/*
 * Holds one option record as three strings, cluster-constraint, name and value, with no conversion
 * or checks, so value stays text whatever it represents.
 */
namespace GaldaLor.Filer.Options {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The option-info root name applies only when this object is serialized on its own; as a
    /// property of another class, that property's element name is used instead.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("option-info")]
    public class OptionInfo : NaSerializable {
        
        private string clusterConstraintField;
        
        private string nameField;

        /// <summary>
        /// Kept as a string, so the caller parses any number or flag it contains.
        /// </summary>
        private string valueField;

        [System.Xml.Serialization.XmlElementAttribute("cluster-constraint")]
        public string ClusterConstraint {
            get {
                return this.clusterConstraintField;
            }
            set {
                this.clusterConstraintField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("value")]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
