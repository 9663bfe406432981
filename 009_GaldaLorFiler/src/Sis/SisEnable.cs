using System.Xml.Serialization;

namespace GaldaLor.Filer.Sis {
    [XmlRoot("sis-enable")]
    public partial class SisEnable : NaApi<SisEnableResult> {
        private string PathField;
        /// <summary>
        /// This is the only argument. A null Path is left out of the request rather than sent
        /// empty.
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
    public class SisEnableResult : ApiResult {
    }
}
