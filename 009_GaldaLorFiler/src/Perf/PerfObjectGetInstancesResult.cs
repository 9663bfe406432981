/*
 * Reply to a performance instance query: a timestamp kept as an unparsed string, and one
 * InstanceData per <instance-data> item under <instances>.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Perf {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class PerfObjectGetInstancesResult : ApiResult {
        
        
        private string TimestampField;
        
        /// <remarks/>
        [XmlElement("timestamp")]
        public string Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
            }
        }

        /// <summary>
        /// The request's Instances uses the same &lt;instances&gt; wrapper name but holds plain
        /// name strings. Here the items are &lt;instance-data&gt; objects.
        /// </summary>
        private InstanceData[] InstancesField;
        
        /// <remarks/>
        [XmlArray("instances")]
        [XmlArrayItem("instance-data")]
        public InstanceData[] Instances {
            get {
                return this.InstancesField;
            }
            set {
                this.InstancesField = value;
            }
        }
    }
}
