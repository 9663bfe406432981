/*
 * Request for job-by-node-get, typed to JobByNodeGetResult, naming a job by a decimal id and a
 * node string, with a JobInfo template for desired attributes.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("job-by-node-get")]
    public class JobByNodeGet : NaApi<JobByNodeGetResult> {
        
        private JobInfo desiredAttributesField;
        
        /// <summary>
        /// JobId is a nullable decimal, so non-integer values such as 1.5 pass through to the XML
        /// as given; no check restricts it to whole numbers.
        /// </summary>
        private Nullable<decimal> jobIdField;
        
        private string jobNodeField;
        
        public JobByNodeGet() {
        }
        
        [XmlElement("desired-attributes")]
        public JobInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElement("job-id")]
        public Nullable<decimal> JobId {
            get {
                return this.jobIdField;
            }
            set {
                this.jobIdField = value;
            }
        }
        
        [XmlElement("job-node")]
        public string JobNode {
            get {
                return this.jobNodeField;
            }
            set {
                this.jobNodeField = value;
            }
        }
    }
}
