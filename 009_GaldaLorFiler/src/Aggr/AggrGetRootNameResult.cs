/*
 * Reply to aggr-get-root-name, read from a results element. RootVolume holds the root-volume text
 * and stays null when that element is absent.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Aggr {
    [XmlRoot("results")]
    public partial class AggrGetRootNameResult : ApiResult {
        private string RootVolumeField;
        [XmlElement("root-volume")]
        public string RootVolume {
            get {
                return this.RootVolumeField;
            }
            set {
                this.RootVolumeField = value;
            }
        }
    }
}
