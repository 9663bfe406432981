using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun {
    [XmlRoot("lun-create-clone")]
    public partial class LunCreateClone : NaApi<LunCreateCloneResult> {
        private string ParentLunPathField;
        private string ParentSnapField;
        private string PathField;
        private bool? SpaceReservationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceReservationEnabledSpecified;
        /// <summary>
        /// Parent path and snapshot name together name the source. Neither is checked here, and a
        /// null one is omitted.
        /// </summary>
        [XmlElement("parent-lun-path")]
        public string ParentLunPath {
            get {
                return ParentLunPathField;
            }
            set {
                ParentLunPathField = value;
            }
        }
        [XmlElement("parent-snap")]
        public string ParentSnap {
            get {
                return ParentSnapField;
            }
            set {
                ParentSnapField = value;
            }
        }
        [XmlElement("path")]
        public string Path {
            get {
                return PathField;
            }
            set {
                PathField = value;
            }
        }
        [XmlElement("space-reservation-enabled")]
        public bool? SpaceReservationEnabled {
            get {
                return SpaceReservationEnabledField;
            }
            set {
                SpaceReservationEnabledField = value;
                // Space reservation is sent only once this setter raises its flag. Otherwise the
                // element is absent.
                SpaceReservationEnabledSpecified = true;
            }
        }
    }

    [XmlRoot("results")]
    public class LunCreateCloneResult : ApiResult {
    }
}
