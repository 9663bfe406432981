/*
 * Represents a job-get-iter request as an object for XML serialization; its reply is parsed into
 * JobGetIterResult, the base class's generic argument. Query and DesiredAttributes share the
 * JobInfo type, MaxRecords is a nullable count gated by a Specified flag, and Tag is a plain
 * string. Null reference members are left out of the XML.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Returns the jobs created by a particular application.
    /// </summary>
    [XmlRoot("job-get-iter")]
    public partial class JobGetIter : GaldaLor.NaApi<JobGetIterResult> {
        private GaldaLor.Filer.Vserver.Job.JobInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer reads this flag to decide whether max-records is written. The XmlIgnore
        /// attribute stops the flag from appearing as an element.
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
                // The flag is set on every assignment, including null. A value once assigned stays
                // flagged until the field is reset by hand.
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
