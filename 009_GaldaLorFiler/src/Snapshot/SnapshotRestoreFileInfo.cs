/*
 * Pairs a parameterless snapshot-restore-file-info request with a result that reports two long?
 * counts, max-sfsr-limit and sfsr-in-progress.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapshot
{
    /// <summary>
    /// Has no members, so the request serializes as an empty root element.
    /// </summary>
    [XmlRoot("snapshot-restore-file-info", Namespace = "")]
    public class SnapshotRestoreFileInfo : NaApi<SnapshotRestoreFileInfoResult>
    {
    }
    [XmlRoot("results", Namespace = "")]
    public partial class SnapshotRestoreFileInfoResult : ApiResult
    {
        /// <summary>
        /// Both counts stay null when their element is absent, and neither has a Specified flag.
        /// </summary>
        private long? MaxSfsrLimitField;
        private long? SfsrInProgressField;
        [XmlElement("max-sfsr-limit", Namespace = "")]
        public long? MaxSfsrLimit
        {
            get { return MaxSfsrLimitField; }
            set { MaxSfsrLimitField = value; }
        }
        [XmlElement("sfsr-in-progress", Namespace = "")]
        public long? SfsrInProgress
        {
            get { return SfsrInProgressField; }
            set { SfsrInProgressField = value; }
        }
    }
}
