/*
 * Receives the job-get-iter reply: an array of JobInfo records, a next-tag string and a
 * num-records count. All are stored exactly as XmlSerializer reads them under the shared results
 * root.
 */
namespace GaldaLor.Filer.Cluster.Job {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Job.JobInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// NumRecords is never derived from AttributesList here. The two come from separate
        /// elements, so a reply could state a count that differs from the array length.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        [System.Xml.Serialization.XmlArrayItemAttribute("job-info")]
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        public GaldaLor.Filer.Cluster.Job.JobInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
