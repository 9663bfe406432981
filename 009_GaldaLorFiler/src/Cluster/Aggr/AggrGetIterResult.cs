/*
 * Reply to aggr-get-iter: a wrapped list of aggr-attributes records, a next-tag string and a
 * record count.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;
    using GaldaLor.Filer.Cluster.Aggr;
    
    [XmlRoot("results")]
    public class AggrGetIterResult : ApiResult {
        /// <summary>
        /// Items sit inside an attributes-list wrapper, one aggr-attributes element each, and keep
        /// the order they have in the reply.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("aggr-attributes")]
        public AggrAttributes[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
