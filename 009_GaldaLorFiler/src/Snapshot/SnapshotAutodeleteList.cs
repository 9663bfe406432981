/*
 * Request and response pair: the request, serialized as snapshot-autodelete-list-info, carries one
 * volume name. The options wrapper of the results element is read into an array of
 * SnapshotAutodeleteInfo entries, one per snapshot-autodelete-info child, in document order.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapshot
{
    [XmlRoot("snapshot-autodelete-list-info", Namespace = "")]
    public partial class SnapshotAutodeleteListInfo : NaApi<SnapshotAutodeleteListInfoResult>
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
    public partial class SnapshotAutodeleteListInfoResult : ApiResult
    {
        /// <summary>
        /// Null when the response has no options wrapper.
        /// </summary>
        private SnapshotAutodeleteInfo[] OptionsField;
        [XmlArrayItem("snapshot-autodelete-info", Namespace = "")]
        [XmlArray("options", Namespace = "")]
        public SnapshotAutodeleteInfo[] Options
        {
            get { return OptionsField; }
            set { OptionsField = value;  }
        }
    }
}
