namespace GaldaLor.Filer.Cluster.Ems {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This API gets a specific EMS history entry.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("ems-mail-history-get")]
    public partial class EmsMailHistoryGet : GaldaLor.NaApi<EmsMailHistoryGetResult> {
        private EmsMailHistoryInfo DesiredAttributesField;
        private string NodeField;
        private decimal SeqNumField;
        /// <summary>
        /// Attributes for "DesiredAttributes" call.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public EmsMailHistoryInfo DesiredAttributes {
            // This is the same EmsMailHistoryInfo type as the result's Attributes. Only the
            // members set here are asked for.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Identifies the node that the event originated on. This is
        /// usually the same node that the CLUSTER/HA/MGMT SW is running on.
        /// This will also be an empty element for kernel generated
        /// log messages as the node name is not know at that
        /// level, only the kernel instance number. The Node name
        /// itself will be a string corresponding to the UUID of the node.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            // Can be empty for kernel-generated events, so use both Node and SeqNum to pick out
            // one entry.
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Sequential number assigned to event by ems.  Restarts
        /// at 0 on boot (at least for monotonically increasing
        /// kernel numbers).  should always start at 1 (0 is only used to
        /// indicate a testemsmessage message).
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("seq-num")]
        public decimal SeqNum {
            // A plain decimal, so an unset value is 0, which the comment above reserves for test
            // messages. Set the entry's number explicitly. Decimal also holds the full unsigned
            // 64-bit range, up to 18446744073709551615.
            get {
                return this.SeqNumField;
            }
            set {
                this.SeqNumField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class EmsMailHistoryGetResult : ApiResult {
        private EmsMailHistoryInfo AttributesField;
        /// <summary>
        /// Attributes for "EmsMailHistory".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public EmsMailHistoryInfo Attributes {
            // Null when the reply has no attributes element.
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
