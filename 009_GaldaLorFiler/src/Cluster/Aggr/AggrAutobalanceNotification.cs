/*
 * Serializable shape for an aggr-autobalance-notification element, holding the notifying node's
 * name as text.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("aggr-autobalance-notification")]
    public class AggrAutobalanceNotification : NaSerializable {
        [XmlElement("notifying-node")]
        public string NotifyingNode { get; set; }
    }
}
