/*
 * Holds what a JobPrivateCompletedGetIter call returns under a results root: JobInfo records, a
 * next-tag string and a record count, in the same layout JobGetIterResult uses. The class stores
 * these values and does no checking or paging itself.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="JobPrivateCompletedGetIter"/> method.
    /// </summary>
    [XmlRoot("results")]
    public partial class JobPrivateCompletedGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Each job-info child of attributes-list becomes one array entry. An absent wrapper leaves
        /// the array null, so callers should test for null before iterating.
        /// </summary>
        private GaldaLor.Filer.Vserver.Job.JobInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Element attributes-list
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("job-info")]
        public GaldaLor.Filer.Vserver.Job.JobInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Element next-tag
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Element num-records
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
