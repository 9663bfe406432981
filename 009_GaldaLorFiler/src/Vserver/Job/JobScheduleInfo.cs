/*
 * Describes one job schedule as a job-schedule-info XML element holding three strings: a
 * description, a name and a type. It is a NaSerializable payload, not a request. The class does
 * not parse the type string or check that the name is set, and a null string is left out of the
 * serialized XML.
 */
namespace GaldaLor.Filer.Vserver.Job {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Citrought in from UngroupedJob and the child elements of job schedule.
    /// </summary>
    [XmlRoot("job-schedule-info")]
    public partial class JobScheduleInfo : GaldaLor.NaSerializable {
        private string JobScheduleDescriptionField;
        private string JobScheduleNameField;
        /// <summary>
        /// The type is kept as free text, so this class does not limit which values are accepted.
        /// </summary>
        private string JobScheduleTypeField;
        /// <summary>
        /// Element job-schedule-description
        /// </summary>
        [XmlElement("job-schedule-description")]
        public string JobScheduleDescription {
            get {
                return this.JobScheduleDescriptionField;
            }
            set {
                this.JobScheduleDescriptionField = value;
            }
        }
        
        /// <summary>
        /// Element job-schedule-name
        /// </summary>
        [XmlElement("job-schedule-name")]
        public string JobScheduleName {
            get {
                return this.JobScheduleNameField;
            }
            set {
                this.JobScheduleNameField = value;
            }
        }
        
        /// <summary>
        /// Element job-schedule-type
        /// </summary>
        [XmlElement("job-schedule-type")]
        public string JobScheduleType {
            get {
                return this.JobScheduleTypeField;
            }
            set {
                this.JobScheduleTypeField = value;
            }
        }
    }
}
