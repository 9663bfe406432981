/*
 * Maps config-backup-create, whose request carries three optional strings for the backup name,
 * backup type and node. The reply is read as ConfigBackupCreateResult, which holds a status, an
 * error code, an error message and a job id.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ConfigBackup
{
    [XmlRoot(ElementName = "config-backup-create")]
    public class ConfigBackupCreate : NaApi<ConfigBackupCreateResult>
    {
        [XmlElement(ElementName = "backup-name")]
        public string BackupName { get; set; }

        [XmlElement(ElementName = "backup-type")]
        public string BackupType { get; set; }

        [XmlElement(ElementName = "node")]
        public string Node { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public partial class ConfigBackupCreateResult : ApiResult
    {
        /// <summary>
        /// Each nullable value has a public Specified twin. Reading the element runs the setter and
        /// raises the twin, so after parsing a false flag means the element was absent from the
        /// reply.
        /// </summary>
        private long? ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private decimal? ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        [XmlElement(ElementName = "result-error-code")]
        public long? ResultErrorCode
        {
            get { return ResultErrorCodeField; }
            set
            {
                ResultErrorCodeField = value;
                ResultErrorCodeSpecified = true;
            }
        }

        [XmlElement(ElementName = "result-error-message")]
        public string ResultErrorMessage { get; set; }

        /// <summary>
        /// As with ResultErrorCode, the setter raises ResultJobidSpecified even when null is
        /// assigned, and only a direct write of false to that field lowers it again.
        /// </summary>
        [XmlElement(ElementName = "result-jobid")]
        public decimal? ResultJobid
        {
            get { return ResultJobidField; }
            set
            {
                ResultJobidField = value;
                ResultJobidSpecified = true;
            }
        }

        [XmlElement(ElementName = "result-status")]
        public string ResultStatus { get; set; }
    }
}
