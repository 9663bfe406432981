/*
 * Holds one shelf connection record read from or written to XML, with one property per child
 * element. Every member is a plain get/set pair except ErrorId, whose setter also raises
 * ErrorIdSpecified; XmlSerializer checks that flag before writing error-id. The XmlRoot name
 * applies only when this type is the document root. When the type is nested in another, the
 * element name comes from the enclosing member's attribute.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
	[XmlRoot("storage-shelf-acp-connection")]
    public partial class StorageShelfAcpConnection : NaSerializable {
        private string AddressField;
        private string ConnectionStatusField;
        private string CorrectiveActionField;
        private long? ErrorIdField;
        /// <summary>
        /// Public and marked XmlIgnore, so it never becomes an element itself. Under
        /// XmlSerializer's Specified convention, error-id is written only while this flag is true.
        /// It starts false, so a new instance writes no error-id until ErrorId is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorIdSpecified;
        private string ErrorSeverityField;
        private string ErrorTextField;
        private string ErrorTypeField;
        /// <summary>
        /// A plain bool with no Specified flag, so is-enabled is always written; an instance that
        /// never set it sends false.
        /// </summary>
        private bool IsEnabledField;
        private string NetmaskField;
        private string NodeNameField;
        private string PortField;
        private string StatusField;
        private string SubnetField;
        /// <summary>
        /// String members left null are omitted from serialized output, and a missing element
        /// leaves its field null on read.
        /// </summary>
        [XmlElement("address")]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }

        [XmlElement("connection-status")]
        public string ConnectionStatus {
            get {
                return this.ConnectionStatusField;
            }
            set {
                this.ConnectionStatusField = value;
            }
        }

        [XmlElement("corrective-action")]
        public string CorrectiveAction {
            get {
                return this.CorrectiveActionField;
            }
            set {
                this.CorrectiveActionField = value;
            }
        }

        [XmlElement("error-id")]
        public long? ErrorId {
            get {
                return this.ErrorIdField;
            }
            set {
                this.ErrorIdField = value;
                // Assigning null still leaves the flag true. To drop error-id from output after
                // setting it, reset ErrorIdSpecified to false afterwards.
                this.ErrorIdSpecified = true;
            }
        }

        [XmlElement("error-severity")]
        public string ErrorSeverity {
            get {
                return this.ErrorSeverityField;
            }
            set {
                this.ErrorSeverityField = value;
            }
        }

        [XmlElement("error-text")]
        public string ErrorText {
            get {
                return this.ErrorTextField;
            }
            set {
                this.ErrorTextField = value;
            }
        }

        [XmlElement("error-type")]
        public string ErrorType {
            get {
                return this.ErrorTypeField;
            }
            set {
                this.ErrorTypeField = value;
            }
        }

        [XmlElement("is-enabled")]
        public bool IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
            }
        }

        [XmlElement("netmask")]
        public string Netmask {
            get {
                return this.NetmaskField;
            }
            set {
                this.NetmaskField = value;
            }
        }

        [XmlElement("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }

        [XmlElement("port")]
        public string Port {
            get {
                return this.PortField;
            }
            set {
                this.PortField = value;
            }
        }

        [XmlElement("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }

        [XmlElement("subnet")]
        public string Subnet {
            get {
                return this.SubnetField;
            }
            set {
                this.SubnetField = value;
            }
        }
    }
}
