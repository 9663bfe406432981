/*
 * Holds one QoS policy group name as the policy-group-name child, which is omitted while the
 * string is null.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Volume
{
	[XmlRoot("volume-qos-attributes")]
    public partial class VolumeQosAttributes : NaSerializable {
        private string PolicyGroupNameField;
        [XmlElement("policy-group-name")]
        public string PolicyGroupName {
            get {
                return this.PolicyGroupNameField;
            }
            set {
                this.PolicyGroupNameField = value;
            }
        }
    }
}
