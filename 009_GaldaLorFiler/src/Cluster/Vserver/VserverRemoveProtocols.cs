/*
 * Defines the vserver-remove-protocols request, which sends a vserver name and a list of protocol
 * elements. It is paired through NaApi with a result type that adds no fields.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Vserver
{
    [XmlRoot("vserver-remove-protocols")]
    public class VserverRemoveProtocols : NaApi<VserverRemoveProtocolsResult> {
        [XmlArray("protocols")]
        [XmlArrayItem("protocol")]
        public string[] Protocols { get; set; }

        [XmlElement("vserver-name")]
        public string VserverName { get; set; }
    }

    [XmlRoot("results")]
    public class VserverRemoveProtocolsResult : ApiResult {
    }
}
