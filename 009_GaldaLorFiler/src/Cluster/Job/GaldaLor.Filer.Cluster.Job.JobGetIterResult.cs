namespace GaldaLor.Filer.Cluster.Job {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Items arrive as job-info elements inside attributes-list. Without that element the array
        /// is null rather than empty, and NumRecords raises no flag and stays null when absent.
        /// </summary>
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
