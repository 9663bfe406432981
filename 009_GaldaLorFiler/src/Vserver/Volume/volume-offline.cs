using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Volume {
    /// <summary>
    /// Take a volume offline. If there are active LUNs contained by the
    /// volume, they will also be taken offline.
    /// </summary>
    [XmlRootAttribute("volume-offline")]
    public partial class VolumeOffline : NaApi<VolumeOfflineResult> {
        // Volume name.
        //      This field is required.
private string NameField;
        /// <summary>
        /// Required. A null name leaves the element out. Any active LUNs in the volume go offline
        /// with it.
        /// </summary>
        [XmlElementAttribute("name")]
        public string Name {
            get {
                return NameField;
            }
            set {
                NameField = value;
            }
        }
    }

    [XmlRootAttribute("results")]
    public partial class VolumeOfflineResult : ApiResult {}
}
