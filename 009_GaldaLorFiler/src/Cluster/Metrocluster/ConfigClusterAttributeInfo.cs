namespace GaldaLor.Filer.Cluster.Metrocluster {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Attributes of configuration mismatch record.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("config-cluster-attribute-info")]
    public partial class ConfigClusterAttributeInfo : GaldaLor.NaSerializable {
        private string AttributeField;
        private string DestinationClusterValueField;
        private string SourceClusterValueField;
        
        /// <summary>
        /// Name of the attribute on which differences in configurations were found.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attribute")]
        public string Attribute {
            // Names the attribute whose values differ. The two value properties below are read
            // against this name.
            get {
                return this.AttributeField;
            }
            set {
                this.AttributeField = value;
            }
        }
        
        /// <summary>
        /// Value recorded on the destination cluster.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("destination-cluster-value")]
        public string DestinationClusterValue {
            // Kept as text whatever the attribute's real type. Parse it only when the attribute
            // name makes the type clear.
            get {
                return this.DestinationClusterValueField;
            }
            set {
                this.DestinationClusterValueField = value;
            }
        }
        
        /// <summary>
        /// Value recorded on the source cluster.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("source-cluster-value")]
        public string SourceClusterValue {
            get {
                return this.SourceClusterValueField;
            }
            set {
                this.SourceClusterValueField = value;
            }
        }
    }
}
