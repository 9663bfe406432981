/*
 * Maps one quota-policy-delete-iter-info entry, which reports a quota policy key alongside an
 * error code and message. ErrorCode carries a Specified flag raised by its setter, while the
 * message and key are omitted from output when null.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Quota;

namespace GaldaLor.Filer.Vserver.Quota
{
    [XmlRoot("quota-policy-delete-iter-info")]
    public partial class QuotaPolicyDeleteIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// The nested QuotaPolicyInfo is serialized as a child element under quota-policy-key.
        /// </summary>
        private QuotaPolicyInfo QuotaPolicyKeyField;
        [XmlElement("error-code")]
        public long? ErrorCode
        {
            get { return this.ErrorCodeField; }
            set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; }
        }

        [XmlElement("error-message")]
        public string ErrorMessage
        {
            get { return this.ErrorMessageField; }
            set { this.ErrorMessageField = value; }
        }

        [XmlElement("quota-policy-key")]
        public QuotaPolicyInfo QuotaPolicyKey
        {
            get { return this.QuotaPolicyKeyField; }
            set { this.QuotaPolicyKeyField = value; }
        }
    }
}
