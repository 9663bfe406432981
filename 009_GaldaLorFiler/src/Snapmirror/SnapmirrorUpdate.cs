using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror {
    [XmlRoot("snapmirror-update")]
    public partial class SnapmirrorUpdate : NaApi<SnapmirrorUpdateResult> {
        private string DestinationLocationField;
        private string DestinationSnapshotField;
        private bool? EnableStorageEfficiencyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableStorageEfficiencySpecified;
        private long? MaxTransferRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private string SourceLocationField;
        private string SourceSnapshotField;
        /// <summary>
        /// Request for snapmirror-update. The type argument of NaApi ties it to the result class
        /// its reply is read into.
        /// </summary>
        [XmlElement("destination-location")]
        public string DestinationLocation {
            get {
                return DestinationLocationField;
            }
            set {
                DestinationLocationField = value;
            }
        }
        [XmlElement("destination-snapshot")]
        public string DestinationSnapshot {
            get {
                return DestinationSnapshotField;
            }
            set {
                DestinationSnapshotField = value;
            }
        }
        [XmlElement("enable-storage-efficiency")]
        public bool? EnableStorageEfficiency {
            get {
                return EnableStorageEfficiencyField;
            }
            set {
                EnableStorageEfficiencyField = value;
                // XmlSerializer checks the Specified flag before it writes this element. The
                // element is sent only once this setter runs, even when it is given null.
                EnableStorageEfficiencySpecified = true;
            }
        }
        [XmlElement("max-transfer-rate")]
        public long? MaxTransferRate {
            get {
                return MaxTransferRateField;
            }
            set {
                MaxTransferRateField = value;
                // Same flag rule as EnableStorageEfficiency: if this is never set, no
                // max-transfer-rate element is sent.
                MaxTransferRateSpecified = true;
            }
        }
        [XmlElement("source-location")]
        public string SourceLocation {
            get {
                return SourceLocationField;
            }
            set {
                SourceLocationField = value;
            }
        }
        [XmlElement("source-snapshot")]
        public string SourceSnapshot {
            get {
                return SourceSnapshotField;
            }
            set {
                SourceSnapshotField = value;
            }
        }
    }

    [XmlRoot("results")]
    public class SnapmirrorUpdateResult : ApiResult {
    }
}
