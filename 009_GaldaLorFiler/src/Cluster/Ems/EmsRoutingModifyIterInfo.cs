/*
 * Pairs an EmsRoutingInfo key with an error code and an error message for XmlSerializer, using
 * pass-through properties.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ems {

    [XmlRoot("ems-routing-modify-iter-info")]
    public partial class EmsRoutingModifyIterInfo : NaSerializable {
        private EmsRoutingInfo EmsRoutingKeyField;
        private long? ErrorCodeField;
        /// <summary>
        /// ErrorCode's setter raises this flag, and XmlSerializer writes error-code only while the
        /// flag is true. When the element is absent on read, the flag stays false and ErrorCode
        /// stays null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;

        [XmlElement("ems-routing-key")]
        public EmsRoutingInfo EmsRoutingKey {
            get {
                return this.EmsRoutingKeyField;
            }
            set {
                this.EmsRoutingKeyField = value;
            }
        }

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
    }
}
