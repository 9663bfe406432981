/*
 * Data element describing a snapvault primary snapshot schedule. It derives from NaSerializable
 * rather than NaApi, so it has no reply type argument. It nests SnapvaultScheduleOptions and
 * SnapvaultScheduleInfo objects alongside plain strings. Two fields, is-auto-update and
 * warn-at-count, are gated by Specified flags that their setters raise.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "snapvault-primary-snapshot-schedule-info")]
    [Serializable]
    public class SnapvaultPrimarySnapshotScheduleInfo : GaldaLor.NaSerializable
    {
        [XmlIgnore()]
        public bool IsAutoUpdateSpecified { get; set; }

        private bool? _isAutoUpdate;

        [XmlElement("is-auto-update")]
        public bool? IsAutoUpdate
        {
            get { return _isAutoUpdate; }
            set { _isAutoUpdate = value; IsAutoUpdateSpecified = true; }
        }

        [XmlElement("options")]
        public GaldaLor.Filer.Snapvault.SnapvaultScheduleOptions Options { get; set; }

        [XmlElement("preserve-snapshots")]
        public string PreserveSnapshots { get; set; }

        /// <summary>
        /// Unlike IsAutoUpdate and WarnAtCount, this nullable has no Specified companion, so
        /// whether it is written depends only on how the serializer handles a null value.
        /// </summary>
        [XmlElement("retention-count")]
        public int? RetentionCount { get; set; }

        [XmlElement("schedule")]
        public GaldaLor.Filer.Snapvault.SnapvaultScheduleInfo Schedule { get; set; }

        [XmlElement("schedule-name")]
        public string ScheduleName { get; set; }

        [XmlElement("volume-name")]
        public string VolumeName { get; set; }

        [XmlIgnore()]
        public bool WarnAtCountSpecified { get; set; }

        private int? _warnAtCount;

        [XmlElement("warn-at-count")]
        public int? WarnAtCount
        {
            get { return _warnAtCount; }
            set { _warnAtCount = value; WarnAtCountSpecified = true; }
        }
    }
}
