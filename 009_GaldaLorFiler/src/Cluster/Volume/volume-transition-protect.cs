/*
 * Models the volume-transition-protect request with a volume name, a vserver name and an
 * is-enabled switch. VolumeTransitionProtectResult is its results type and adds no members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Volume
{
	[XmlRoot("volume-transition-protect")]
    public partial class VolumeTransitionProtect: NaApi<VolumeTransitionProtectResult> {
        /// <summary>
        /// IsEnabled is a bool? without a Specified flag, so nothing records whether it was ever
        /// assigned; whether is-enabled appears depends only on the value held.
        /// </summary>
        private bool? IsEnabledField;
        private string VolumeField;
        private string VserverField;
        [XmlElement("is-enabled")]
        public bool? IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
            }
        }
        
        [XmlElement("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
        
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }

	[XmlRoot("results")]
    public partial class VolumeTransitionProtectResult : ApiResult {
    }
}
