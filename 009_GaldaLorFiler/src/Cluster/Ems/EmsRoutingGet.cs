/*
 * Maps the ems-routing-get call, which looks up one routing rule. The request names a message and
 * a severity and sends an EmsRoutingInfo as desired-attributes. EmsRoutingGetResult carries the
 * rule back in its attributes element, and the generic argument to NaApi is what links the two
 * classes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Ems
{
    /// <summary>
    /// Returns an EMS message routing rule.
    /// </summary>
    [XmlRoot("ems-routing-get")]
    public partial class EmsRoutingGet : NaApi<EmsRoutingGetResult> {
        private EmsRoutingInfo DesiredAttributesField;
        /// <summary>
        /// The two key fields have no Specified flags; as reference types, XmlSerializer leaves
        /// them out of the XML while they are null.
        /// </summary>
        private string MessageNameField;
        private string SeverityField;
        /// <summary>
        /// The fields to return.
        /// </summary>
        [XmlElement("desired-attributes")]
        public EmsRoutingInfo DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        /// <summary>
        /// The name of the EMS message.
        /// </summary>
        
        [XmlElement("message-name")]
        public string MessageName {
            get { return this.MessageNameField; }
            set { this.MessageNameField = value; }
        }
        /// <summary>
        /// The severity of the message.
        /// </summary>
        
        [XmlElement("severity")]
        public string Severity {
            get { return this.SeverityField; }
            set { this.SeverityField = value; }
        }
    }
    
    [XmlRoot("results")]
    public partial class EmsRoutingGetResult : ApiResult
    {
        private EmsRoutingInfo AttributesField;
        /// <summary>
        /// This uses the same EmsRoutingInfo type as DesiredAttributes and is filled from the
        /// reply.
        /// </summary>
        [XmlElement("attributes")]
        public EmsRoutingInfo Attributes {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
