/*
 * Request body for aggr-spare-get-iter, bound to AggrSpareGetIterResult by its type argument;
 * Query and DesiredAttributes both take the AggrSpareDiskInfo shape.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;
    using GaldaLor.Filer.Cluster.Aggr;
    
    [XmlRoot("aggr-spare-get-iter")]
    public class AggrSpareGetIter : NaApi<AggrSpareGetIterResult> {
        [XmlElement("desired-attributes")]
        public AggrSpareDiskInfo DesiredAttributes { get; set; }

        private long? maxRecordsField;

        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return maxRecordsField; }
            // The setter marks MaxRecordsSpecified on every assignment, so max-records is written
            // only once a caller has set it.
            set {
                maxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool MaxRecordsSpecified;

        [XmlElement("query")]
        public AggrSpareDiskInfo Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }
}
