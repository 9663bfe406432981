/*
 * Request body for aggr-get-iter, bound by its type argument to AggrGetIterResult; Query and
 * DesiredAttributes both use the AggrAttributes shape.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;
    using GaldaLor.Filer.Cluster.Aggr;
    
    [XmlRoot("aggr-get-iter")]
    public class AggrGetIter : NaApi<AggrGetIterResult> {
        [XmlElement("desired-attributes")]
        public AggrAttributes DesiredAttributes { get; set; }

        private long? maxRecordsField;

        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return maxRecordsField; }
            // Setting MaxRecords marks MaxRecordsSpecified, so the max-records element is sent
            // only after an explicit assignment, and an untouched request omits it.
            set {
                maxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool MaxRecordsSpecified;

        [XmlElement("query")]
        public AggrAttributes Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }
}
