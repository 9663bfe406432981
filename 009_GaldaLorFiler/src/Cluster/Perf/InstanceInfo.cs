/*
 * Maps an <instance-info> element to two strings, a name and a uuid, each left null when its
 * element is missing.
 */
namespace GaldaLor.Filer.Cluster.Perf {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("instance-info")]
    public partial class InstanceInfo : GaldaLor.NaSerializable {
        private string NameField;
        private string UuidField;
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// The uuid is kept as raw text, not parsed into System.Guid, so any string the XML carries
        /// is accepted unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("uuid")]
        public string Uuid {
            get {
                return this.UuidField;
            }
            set {
                this.UuidField = value;
            }
        }
    }
}
