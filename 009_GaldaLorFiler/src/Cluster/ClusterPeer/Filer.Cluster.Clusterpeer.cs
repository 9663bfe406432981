/*
 * Builds the cluster-peer-get-iter request. Its DesiredAttributes and Query share the
 * ClusterPeerInfo type, and null members are left out when it is serialized.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ClusterPeer {
    [XmlRoot("cluster-peer-get-iter")]
    public class ClusterPeerGetIter : global::GaldaLor.NaApi<ClusterPeerGetIterResult> {
        [XmlElement("desired-attributes")]
        public ClusterPeerInfo DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public long? MaxRecords { get; set; }

            /// <summary>
            /// False whenever MaxRecords is null, which keeps max-records out of the request.
            /// </summary>
            public bool MaxRecordsSpecified {
                get { return MaxRecords != null; }
                set { if(!value) MaxRecords = null; }
            }

        [XmlElement("query")]
        public ClusterPeerInfo Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }
}
