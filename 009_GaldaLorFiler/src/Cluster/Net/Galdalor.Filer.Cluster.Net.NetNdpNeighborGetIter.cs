/*
 * Request and result for paged retrieval of NdpNeighborInfo records. The request carries a query
 * template, a desired-attributes template, an optional max-records and a tag. The result returns
 * the records under attributes-list, along with next-tag and num-records.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net {
    [XmlRoot("net-ndp-neighbor-get-iter")]
    public class NetNdpNeighborGetIter : NaApi<NetNdpNeighborGetIterResult> {
        [XmlElement("desired-attributes")]
        public NdpNeighborInfo DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public Nullable<long> MaxRecords { get; set; }

        /// <summary>
        /// Setting this false drops max-records from the request. Setting it true with no value
        /// sends 0.
        /// </summary>
        [XmlIgnore]
        public bool MaxRecordsSpecified {
            get { return MaxRecords != null; }
            set { MaxRecords = value ? MaxRecords ?? default(long) : (long?)null; }
        }

        [XmlElement("query")]
        public NdpNeighborInfo Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class NetNdpNeighborGetIterResult : ApiResult {
        [XmlArray("attributes-list")]
        [XmlArrayItem("ndp-neighbor-info")]
        public NdpNeighborInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public Nullable<long> NumRecords { get; set; }
    }
}
