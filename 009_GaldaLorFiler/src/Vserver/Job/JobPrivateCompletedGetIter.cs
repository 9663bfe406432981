/*
 * Builds a job-private-completed-get-iter request for XML serialization, paired through the
 * generic base with JobPrivateCompletedGetIterResult. Like JobGetIter, it uses JobInfo for both
 * the query and the desired-attributes template. The two request classes therefore have the same
 * members and differ only in their root element and result type.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Returns the list of completed jobs.
    /// </summary>
    [XmlRoot("job-private-completed-get-iter")]
    public partial class JobPrivateCompletedGetIter : GaldaLor.NaApi<JobPrivateCompletedGetIterResult> {
        private GaldaLor.Filer.Vserver.Job.JobInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// Gates max-records output under XmlSerializer's Specified convention. The flag itself is
        /// excluded from the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Vserver.Job.JobInfo QueryField;
        private string TagField;
        /// <summary>
        /// Element desired-attributes
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Vserver.Job.JobInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Element max-records
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // The setter turns the flag on every time, so assigning null still leaves
                // max-records marked as present.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Element query
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Vserver.Job.JobInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Element tag
        /// </summary>
        [XmlElement("tag")]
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
