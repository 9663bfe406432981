/*
 * Describes a qos-policy-group-get request for XML serialization, and NaApi binds
 * QosPolicyGroupGetResult to it as the response type. It takes a policy group name and a
 * QosPolicyGroupInfo desired-attributes template.
 */
namespace GaldaLor.Filer.Cluster.Qos
{
    using global::System.Xml.Serialization;

    [XmlRoot("qos-policy-group-get")]

    public partial class QosPolicyGroupGet : NaApi<QosPolicyGroupGetResult>
    {
        private QosPolicyGroupInfo DesiredAttributesField;
        /// <summary>
        /// The class does not require this name, and a null value leaves out the policy-group
        /// element.
        /// </summary>
        private string PolicyGroupField;
        /// <summary>
        /// Attributes of type QosPolicyGroupInfo returned by this method
        /// </summary>
        [XmlElement("desired-attributes")]
        public QosPolicyGroupInfo DesiredAttributes
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField=value;}
        }
        
        /// <summary>
        /// string Element policyGroup
        /// </summary>
        [XmlElement("policy-group")]
        public string PolicyGroup
        {
            get { return PolicyGroupField; }
            set { PolicyGroupField=value;}
        }
    }
}
