using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.Qos
{
    /// <summary>
    /// QosPolicyGroupModifyIterInfo
    /// Information on the modification of a QoS policy group.
    /// </summary>
    [XmlRootAttribute("qos-policy-group-modify-iter-info")]
    public partial class QosPolicyGroupModifyIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private global::GaldaLor.Filer.Cluster.Qos.QosPolicyGroupInfo QosPolicyGroupKeyField;
        /// <summary>
        /// Constructors for QosPolicyGroupModifyIterInfo
        /// </summary>
        public QosPolicyGroupModifyIterInfo()
        {
        }

        /// <summary>
        /// element: error-code
        /// Error code, if the modify operation caused an error.
        /// type: long
        /// </summary>
        [XmlElementAttribute("error-code")]
        public long? ErrorCode
        {
            // Each entry reports the outcome for one QoS policy group. A missing error-code leaves
            // this null, and any assignment also sets ErrorCodeSpecified.
            get { return ErrorCodeField; }
            set { ErrorCodeField = value; ErrorCodeSpecified = true; }
        }

        /// <summary>
        /// element: error-message
        /// Error description, if the modify operation caused an error.
        /// type: string
        /// </summary>
        [XmlElementAttribute("error-message")]
        public string ErrorMessage
        {
            // Null when the response carries no error-message for this entry.
            get { return ErrorMessageField; }
            set { ErrorMessageField = value; }
        }

        /// <summary>
        /// element: qos-policy-group-key
        /// Information required to unequivocally identify a QoS policy group.
        /// type: QosPolicyGroupInfo
        /// </summary>
        [XmlElementAttribute("qos-policy-group-key")]
        public global::GaldaLor.Filer.Cluster.Qos.QosPolicyGroupInfo QosPolicyGroupKey
        {
            // This key tells which policy group the error fields of the same entry refer to.
            get { return QosPolicyGroupKeyField; }
            set { QosPolicyGroupKeyField = value; }
        }
    }
}
