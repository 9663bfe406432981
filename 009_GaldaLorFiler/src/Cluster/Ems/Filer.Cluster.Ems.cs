/*
 * Holds two calls. ems-status-get sends an optional message name, node and desired attributes and
 * reads an EmsStatusInfo back. ems-snmp-history-destroy sends a node and a sequence number and
 * reads nothing beyond ApiResult.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Ems {
    [XmlRoot("ems-status-get")]
    public class EmsStatusGet : global::GaldaLor.NaApi<EmsStatusGetResult> {
        [XmlElement("desired-attributes")]
        public EmsStatusInfo DesiredAttributes { get; set; }

        [XmlElement("message-name")]
        public string MessageName { get; set; }

        [XmlElement("node")]
        public string Node { get; set; }
    }

    [XmlRoot("results")]
    public class EmsStatusGetResult : ApiResult {
        /// <summary>
        /// Declared new, so it hides the Attributes member inherited from ApiResult. Code that
        /// holds the object as ApiResult reaches the base member, not this one.
        /// </summary>
        [XmlElement("attributes")]
        public new EmsStatusInfo Attributes { get; set; }
    }

    [XmlRoot("ems-snmp-history-destroy")]
    public class EmsSnmpHistoryDestroy : global::GaldaLor.NaApi<EmsSnmpHistoryDestroyResult> {
        [XmlElement("node")]
        public string Node { get; set; }

        /// <summary>
        /// A plain decimal with no Specified flag, so seq-num is always written, as 0 if never
        /// assigned.
        /// </summary>
        [XmlElement("seq-num")]
        public decimal SeqNum { get; set; }
    }

    [XmlRoot("results")]
    public class EmsSnmpHistoryDestroyResult : ApiResult {
    }
}
