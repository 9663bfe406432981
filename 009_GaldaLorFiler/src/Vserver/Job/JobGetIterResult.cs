/*
 * Receives the reply to JobGetIter from a results root element: an array of JobInfo records, a
 * next-tag string and a num-records count. All three are plain stored values. Nothing here
 * compares NumRecords with the array length or uses NextTag.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="JobGetIter"/> method.
    /// </summary>
    [XmlRoot("results")]
    public partial class JobGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Bound to the attributes-list wrapper, with one job-info element per entry. The array is
        /// null if the wrapper is missing and empty if the wrapper has no children.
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
