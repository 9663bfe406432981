/*
 * Request and response pair for snapshot-volume-info: the request sends one volume name, and the
 * result exposes size-available as decimal?.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapshot
{
    [XmlRoot("snapshot-volume-info", Namespace = "")]
    public partial class SnapshotVolumeInfo : NaApi<SnapshotVolumeInfoResult>
    {
        private string VolumeField;
        [XmlElement("volume", Namespace = "")]
        public string Volume
        {
            get { return VolumeField; }
            set { VolumeField = value;  }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public partial class SnapshotVolumeInfoResult : ApiResult
    {
        /// <summary>
        /// decimal? keeps integers beyond long.MaxValue parseable; null means the element was
        /// absent.
        /// </summary>
        private decimal? SizeAvailableField;
        [XmlElement("size-available", Namespace = "")]
        public decimal? SizeAvailable
        {
            get { return SizeAvailableField; }
            set { SizeAvailableField = value;  }
        }
    }
}
