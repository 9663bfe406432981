using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Ems
{
    /// <summary>
    /// Gets the EMS message is snmp history.
    /// </summary>
    [XmlRoot("ems-snmp-history-get")]
    public partial class EmsSnmpHistoryGet : NaApi<EmsSnmpHistoryGetResult> {
        private EmsSnmpHistoryInfo DesiredAttributesField;
        private string NodeField;
        private decimal SeqNumField;
        /// <summary>
        /// The fields to return.
        /// </summary>
        [XmlElement("desired-attributes")]
        public EmsSnmpHistoryInfo DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        /// <summary>
        /// The node from which the EMS message was generated.
        /// </summary>
        
        [XmlElement("node")]
        public string Node {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }
        /// <summary>
        /// The EMS Message sequence number.
        /// </summary>
        
        [XmlElement("seq-num")]
        public decimal SeqNum {
            // A plain decimal, not nullable and with no Specified flag set here, so there is no
            // way to mark the sequence number as absent.
            get { return this.SeqNumField; }
            set { this.SeqNumField = value; }
        }
    }
    
    [XmlRoot("results")]
    public partial class EmsSnmpHistoryGetResult : ApiResult
    {
        private EmsSnmpHistoryInfo AttributesField;
        /// <summary>
        /// A single record, not a list. A get call yields one EmsSnmpHistoryInfo, or null when no
        /// attributes element came back.
        /// </summary>
        [XmlElement("attributes")]
        public EmsSnmpHistoryInfo Attributes {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
