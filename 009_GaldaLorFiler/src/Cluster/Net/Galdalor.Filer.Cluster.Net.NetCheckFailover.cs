/*
 * Defines the XML request and paged result for a failover check over LifCapacityInfo records.
 * LifCapacityInfo serves as the query, the desired-attributes template and the type of the
 * returned items. SourceNodes is written as a source-nodes wrapper with one filer-id element per
 * string. A null array writes no wrapper.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net {
    [XmlRoot("net-check-failover")]
    public class NetCheckFailover : NaApi<NetCheckFailoverResult> {
        [XmlElement("desired-attributes")]
        public LifCapacityInfo DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public Nullable<long> MaxRecords { get; set; }

        [XmlIgnore]
        public bool MaxRecordsSpecified {
            get { return MaxRecords != null; }
            // Setting this true leaves an existing cap unchanged, or sets it to 0 if there is
            // none. Setting it false drops max-records from the request.
            set { MaxRecords = value ? MaxRecords ?? default(long) : (long?)null; }
        }

        [XmlElement("query")]
        public LifCapacityInfo Query { get; set; }

        [XmlArrayItem("filer-id")]
        [XmlArray("source-nodes")]
        public string[] SourceNodes { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class NetCheckFailoverResult : ApiResult {
        [XmlArrayItem("lif-capacity-info")]
        [XmlArray("attributes-list")]
        public LifCapacityInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public Nullable<long> NumRecords { get; set; }
    }
}
