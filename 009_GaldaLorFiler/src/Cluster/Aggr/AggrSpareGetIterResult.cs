/*
 * Reply to aggr-spare-get-iter: a wrapped list of spare-disk records, a next-tag string and a
 * record count.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;
    using GaldaLor.Filer.Cluster.Aggr;
    
    [XmlRoot("results")]
    public class AggrSpareGetIterResult : ApiResult {
        /// <summary>
        /// Each record is one aggr-spare-disk-info element inside the attributes-list wrapper.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("aggr-spare-disk-info")]
        public AggrSpareDiskInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
