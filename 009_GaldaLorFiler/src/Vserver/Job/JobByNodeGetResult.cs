/*
 * Results shape for job-by-node-get: ApiResult plus the JobInfo read from attributes, or null when
 * that element is absent.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class JobByNodeGetResult : ApiResult {
        
        private JobInfo attributesField;
        
        public JobByNodeGetResult() {
        }
        
        [XmlElement("attributes")]
        public JobInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}
