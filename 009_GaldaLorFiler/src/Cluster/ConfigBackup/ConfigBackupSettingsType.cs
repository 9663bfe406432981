using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.ConfigBackup
{
    /// <summary>
    /// Configure settings for uploading a complete configuration backup to a remote URL.
    /// </summary>
    [XmlRoot("config-backup-settings-type")]
    public partial class ConfigBackupSettingsType : NaSerializable
    {
        private int? BackupCount1Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BackupCount1Specified;
        private int? BackupCount2Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BackupCount2Specified;
        private int? BackupCount3Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BackupCount3Specified;
        private string DestinationUrlField;
        private string JobSchedule1Field;
        private string JobSchedule2Field;
        private string JobSchedule3Field;
        private string UsernameForDestinationUrlField;
        /// <summary>
        /// Number of old configuration backup files to keep at the destination URL. When setting a backup count, a corresponding backup job schedule must be set.
        /// </summary>
        
        [XmlElement("backup-count1")]
        public int? BackupCount1 {
            get { return this.BackupCount1Field; }
            // Counts and schedules pair by digit: BackupCount1 with JobSchedule1, 2 with 2, 3 with
            // 3. Setting a count marks its Specified flag, null included, but the schedule setters
            // mark nothing.
            set { this.BackupCount1Field = value; BackupCount1Specified = true; }
        }
        /// <summary>
        /// Number of old configuration backup to keep. When setting a backup-count-2, a corresponding back-job-schedule-2 must be set.
        /// The maximum number of configurations that can be saved is 90.
        /// </summary>
        
        [XmlElement("backup-count2")]
        public int? BackupCount2 {
            get { return this.BackupCount2Field; }
            // The XML name is backup-count2, with no hyphen before the digit, matching
            // backup-count1 and backup-count3.
            set { this.BackupCount2Field = value; BackupCount2Specified = true; }
        }
        /// <summary>
        /// Number of old configuration backup to keep. When setting a backup-count-3 a corresponding back-job-schedule-3 must be set. The maximum number of configurations that can be saved is 90.
        /// </summary>
        
        [XmlElement("backup-count3")]
        public int? BackupCount3 {
            get { return this.BackupCount3Field; }
            // int? holds far more than 90, so the 90 limit above is not enforced by the type; a
            // value of 120 is written as given.
            set { this.BackupCount3Field = value; BackupCount3Specified = true; }
        }
        /// <summary>
        /// Target URL to which the configuration backup files are uploaded.
        /// </summary>
        
        [XmlElement("destination-url")]
        public string DestinationUrl {
            // The user name has its own element, UsernameForDestinationUrl, separate from this URL
            // string.
            get { return this.DestinationUrlField; }
            set { this.DestinationUrlField = value; }
        }
        /// <summary>
        /// A job schedule that used to determine the time that the automatic backup should be created according to backup count 1.
        /// </summary>
        
        [XmlElement("job-schedule1")]
        public string JobSchedule1 {
            get { return this.JobSchedule1Field; }
            set { this.JobSchedule1Field = value; }
        }
        /// <summary>
        /// A job schedule that is used to determine the time that the automatic backup should be created according to backup count 2.
        /// </summary>
        
        [XmlElement("job-schedule2")]
        public string JobSchedule2 {
            get { return this.JobSchedule2Field; }
            set { this.JobSchedule2Field = value; }
        }
        /// <summary>
        /// A job schedule that is used to determine the time that the automatic backup should be created according to backup count 3.
        /// </summary>
        
        [XmlElement("job-schedule3")]
        public string JobSchedule3 {
            get { return this.JobSchedule3Field; }
            set { this.JobSchedule3Field = value; }
        }
        /// <summary>
        /// The user name portion, if any, of the destination URL
        /// </summary>
        
        [XmlElement("username-for-destination-url")]
        public string UsernameForDestinationUrl {
            get { return this.UsernameForDestinationUrlField; }
            set { this.UsernameForDestinationUrlField = value; }
        }
    }
}
