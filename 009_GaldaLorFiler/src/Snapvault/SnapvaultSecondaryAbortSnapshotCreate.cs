/*
 * Request serialized as snapvault-secondary-abort-snapshot-create with schedule-name and
 * volume-name strings, each skipped when null; its reply type is
 * SnapvaultSecondaryAbortSnapshotCreateResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="snapvault-secondary-abort-snapshot-create")]
    [Serializable()]
    public class SnapvaultSecondaryAbortSnapshotCreate : GaldaLor.NaApi<GaldaLor.Filer.Snapvault.SnapvaultSecondaryAbortSnapshotCreateResult>
    {
        [XmlElement("schedule-name")]
        public string ScheduleName { get; set; }

        [XmlElement("volume-name")]
        public string VolumeName { get; set; }
    }
}
