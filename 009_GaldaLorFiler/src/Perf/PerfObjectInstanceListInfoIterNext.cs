/*
 * Maps one step of a tag-based listing. The request sends a tag and an optional maximum, and the
 * result returns a batch of InstanceInfo items with a records count. The tag is a plain string
 * passed through unchanged.
 */
namespace GaldaLor.Filer.Perf {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("perf-object-instance-list-info-iter-next")]
    public class PerfObjectInstanceListInfoIterNext : NaApi<PerfObjectInstanceListInfoIterNextResult> {
        
        /// <summary>
        /// Nullable so the limit can be left unset; no range is enforced here, so zero or a
        /// negative value reaches the request as given.
        /// </summary>
        private int? maximumField;

        private string tagField;

        [System.Xml.Serialization.XmlElementAttribute("maximum")]
        public int? Maximum {
            get {
                return this.maximumField;
            }
            set {
                this.maximumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class PerfObjectInstanceListInfoIterNextResult : ApiResult {
        
        /// <summary>
        /// Read from an instances wrapper holding instance-info items; stays null when the wrapper
        /// is missing from the reply.
        /// </summary>
        private InstanceInfo[] instancesField;

        /// <summary>
        /// Kept separately from Instances and never checked against the array's length.
        /// </summary>
        private int? recordsField;

        [System.Xml.Serialization.XmlArrayItemAttribute("instance-info")]
        [System.Xml.Serialization.XmlArrayAttribute("instances")]
        public InstanceInfo[] Instances {
            get {
                return this.instancesField;
            }
            set {
                this.instancesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("records")]
        public int? Records {
            get {
                return this.recordsField;
            }
            set {
                this.recordsField = value;
            }
        }
    }
}
