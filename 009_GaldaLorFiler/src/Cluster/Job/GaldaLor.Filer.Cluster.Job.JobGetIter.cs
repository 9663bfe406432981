/*
 * Describes the job-get-iter request as an object for XmlSerializer, and names JobGetIterResult as
 * the reply type through NaApi. Query and DesiredAttributes both hold JobInfo instances under
 * different element names. MaxRecords and Tag are scalar options, and each member is plain
 * storage.
 */
namespace GaldaLor.Filer.Cluster.Job {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("job-get-iter")]
    public partial class JobGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Job.JobGetIterResult> {
        private GaldaLor.Filer.Cluster.Job.JobInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Controls whether max-records is serialized. The MaxRecords setter sets this to true even
        /// for null, so once MaxRecords has been assigned, only resetting this field to false keeps
        /// the element out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Job.JobInfo QueryField;
        /// <summary>
        /// Tag is a free-form string with no flag; null omits the tag element.
        /// </summary>
        private string TagField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Job.JobInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Job.JobInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
