using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror {
    [XmlRoot("snapmirror-delete-sync-schedule")]
    public partial class SnapmirrorDeleteSyncSchedule : NaApi<SnapmirrorDeleteSyncScheduleResult> {
        private string DestinationLocationField;
        /// <summary>
        /// This is the only input. XmlSerializer leaves a null string out of the request rather
        /// than sending it empty.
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
    }

    [XmlRoot("results")]
    public class SnapmirrorDeleteSyncScheduleResult : ApiResult {
    }
}
