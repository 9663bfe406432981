using System.Xml.Serialization;

namespace GaldaLor.Filer.Reallocate {
    [XmlRoot("reallocate-restart")]
    public partial class ReallocateRestart : NaApi<ReallocateRestartResult> {
        private bool? IgnoreCheckpointField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreCheckpointSpecified;
        private string PathField;
        [XmlElement("ignore-checkpoint")]
        public bool? IgnoreCheckpoint {
            get {
                return IgnoreCheckpointField;
            }
            set {
                IgnoreCheckpointField = value;
                // Raising the Specified flag means ignore-checkpoint is sent only after this
                // setter runs. If it is left alone, the element is absent rather than false.
                IgnoreCheckpointSpecified = true;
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
    }

    [XmlRoot("results")]
    public class ReallocateRestartResult : ApiResult {
    }
}
