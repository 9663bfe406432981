using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun {
    [XmlRoot("lun-clone-start")]
    public partial class LunCloneStart : NaApi<LunCloneStartResult> {
        private string PathField;
        /// <summary>
        /// This is the single argument. A null Path leaves the request element with no children.
        /// </summary>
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
    public class LunCloneStartResult : ApiResult {
    }
}
