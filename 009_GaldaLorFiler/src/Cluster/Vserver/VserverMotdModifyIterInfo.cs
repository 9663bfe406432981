/*
 * Holds one per-item result of a vserver motd modify operation as vserver-motd-modify-iter-info.
 * It carries a flagged error-code, an error-message string, and the affected entry as a nested
 * VserverMotdInfo under vserver-motd-key.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Vserver
{
	[XmlRoot("vserver-motd-modify-iter-info")]
    public partial class VserverMotdModifyIterInfo : NaSerializable {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// The nested key object is written under vserver-motd-key. A null reference leaves that
        /// element out, and a missing element leaves this field null on read.
        /// </summary>
        private VserverMotdInfo VserverMotdKeyField;
        /// <summary>
        /// This class sits in GaldaLor.Filer.Cluster.Vserver, not in the Vserver namespace of the
        /// classes around it. ErrorCode flags itself when assigned.
        /// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        [XmlElement("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
        
        [XmlElement("vserver-motd-key")]
        public VserverMotdInfo VserverMotdKey {
            get {
                return this.VserverMotdKeyField;
            }
            set {
                this.VserverMotdKeyField = value;
            }
        }
    }
}
