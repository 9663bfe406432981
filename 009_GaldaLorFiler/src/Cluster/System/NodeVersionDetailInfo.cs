/*
 * Holds one node's version details as a node-version-detail-info element, with the build
 * timestamp, node name, node UUID and version text each mapped to a child element of the same
 * hyphenated name. Only the build timestamp is a nullable number with a Specified flag, which its
 * setter raises. The three strings are written only when not null, and after reading they stay
 * null if their element is missing.
 */
namespace GaldaLor.Filer.Cluster.System
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("node-version-detail-info")]
    public partial class NodeVersionDetailInfo : global::GaldaLor.NaSerializable
    {
        private global::System.Nullable<long> BuildTimestampField;
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus Specified as the switch for
        /// writing that member, and sets it when it reads the element; XmlIgnore keeps the flag
        /// itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BuildTimestampSpecified;
        private string NodeNameField;
        private string NodeUuidField;
        private string VersionField;
        [global::System.Xml.Serialization.XmlElementAttribute("build-timestamp")]
        public global::System.Nullable<long> BuildTimestamp {
            get {
                return this.BuildTimestampField;
            }
            set {
                this.BuildTimestampField = value;
                // Because every assignment raises the flag, even setting null leaves it true;
                // reset BuildTimestampSpecified to false to drop build-timestamp again.
                this.BuildTimestampSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node-uuid")]
        public string NodeUuid {
            get {
                return this.NodeUuidField;
            }
            set {
                this.NodeUuidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
}
