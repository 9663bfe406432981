/*
 * Request and result shapes for listing ARP entries a page at a time. The request holds a query
 * template, a desired-attributes template, a record cap and a tag. The result holds the returned
 * entries, next-tag and num-records. These classes only map properties to XML, and nothing here
 * copies NextTag into Tag.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net {
    [XmlRoot("net-arp-active-entry-get-iter")]
    public class NetArpActiveEntryGetIter : NaApi<NetArpActiveEntryGetIterResult> {
        [XmlElement("desired-attributes")]
        public NetArpOperationalInfo DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public Nullable<long> MaxRecords { get; set; }

        [XmlIgnore]
        public bool MaxRecordsSpecified {
            get { return MaxRecords != null; }
            set { MaxRecords = value ? MaxRecords ?? default(long) : (long?)null; }
        }

        [XmlElement("query")]
        public NetArpOperationalInfo Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class NetArpActiveEntryGetIterResult : ApiResult {
        /// <summary>
        /// Written as an attributes-list wrapper that holds one net-arp-operational-info element
        /// for each entry.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("net-arp-operational-info")]
        public NetArpOperationalInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public Nullable<long> NumRecords { get; set; }
    }
}
