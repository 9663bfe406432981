using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ConfigBackup {
    using System = global::System;
    /// <summary>
    /// Use this API to configure the settings of automatic config backup.
    /// This API re-create the autosupport backup data needed for automatic
    /// config backup.
    /// </summary>
    [XmlRoot("config-backup-settings-modify")]
    public partial class ConfigBackupSettingsModify : NaApi<ConfigBackupSettingsModifyResult>
    {
        private global::System.Nullable<int> BackupCount1Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BackupCount1Specified;
        private global::System.Nullable<int> BackupCount2Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BackupCount2Specified;
        private global::System.Nullable<int> BackupCount3Field;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BackupCount3Specified;
        private string DestinationUrlField;
        private string UsernameForDestinationUrlField;

        #region Properties
        /// <summary>
        /// <para>
        /// Number of config backups for each node that business hours scheduler
        /// completes.
        /// The value should be in the range [1 - 3]
        /// </para>
        /// </summary>
        [XmlElement("backup-count1")]
        public System.Nullable<int> BackupCount1
        {
            // The setter passes any int through, so 0 or 4 is sent as given even though the stated
            // range is 1 to 3. Assigning also raises BackupCount1Specified.
            get { return BackupCount1Field; }
            set
            {
                BackupCount1Field = value;
                BackupCount1Specified = true;
            }
        }

        /// <summary>
        /// <para>
        /// Number of config backups for each node that off business hours
        /// scheduler completes.
        /// The value should be in the range [1 - 3]
        /// </para>
        /// </summary>
        [XmlElement("backup-count2")]
        public System.Nullable<int> BackupCount2
        {
            // Same range and flag behavior as BackupCount1, but for the off business hours
            // schedule.
            get { return BackupCount2Field; }
            set
            {
                BackupCount2Field = value;
                BackupCount2Specified = true;
            }
        }

        /// <summary>
        /// <para>
        /// Number of config backups for each node that odd periodic scheduler
        /// completes.
        /// The value should be in the range [1 - 3]
        /// </para>
        /// </summary>
        [XmlElement("backup-count3")]
        public System.Nullable<int> BackupCount3
        {
            // Same range and flag behavior again, for the odd periodic schedule.
            get { return BackupCount3Field; }
            set
            {
                BackupCount3Field = value;
                BackupCount3Specified = true;
            }
        }

        /// <summary>
        /// <para>
        /// Destination URL of the recipient to whom automatic config backups
        /// copy to.
        /// Valid protocol schemes are 'http','https' and 'ftp'.
        /// </para>
        /// </summary>
        [XmlElement("destination-url")]
        public string DestinationUrl
        {
            // The URL is kept as a plain string, and its scheme is not checked here against http,
            // https or ftp.
            get { return DestinationUrlField; }
            set { DestinationUrlField = value; }
        }

        /// <summary>
        /// <para>
        /// Username for the destination url.
        /// </para>
        /// </summary>
        [XmlElement("username-for-destination-url")]
        public string UsernameForDestinationUrl
        {
            get { return UsernameForDestinationUrlField; }
            set { UsernameForDestinationUrlField = value; }
        }
        #endregion

    }

    /// <summary>
    /// This reply adds nothing beyond ApiResult. A successful modify carries no data.
    /// </summary>
    [XmlRoot("results")]
    public class ConfigBackupSettingsModifyResult : ApiResult
    {

    }
}
