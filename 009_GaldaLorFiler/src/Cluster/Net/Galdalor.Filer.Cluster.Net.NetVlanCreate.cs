/*
 * Wraps a single VlanInfo as the vlan-info element of a net-vlan-create request; its result type
 * declares no fields.
 */
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net {
    [XmlRoot("net-vlan-create")]
    public class NetVlanCreate : NaApi<NetVlanCreateResult> {
        [XmlElement("vlan-info")]
        public VlanInfo VlanInfo { get; set; }
    }

    [XmlRoot("results")]
    public class NetVlanCreateResult : ApiResult {}
}
