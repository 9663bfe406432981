/*
 * Pairs a volume-charmap-get request, which carries one volume name, with VolumeCharmapGetResult,
 * which reads a single charmap string from the results root. That string stays null when the reply
 * has no charmap element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("volume-charmap-get")]
    public partial class VolumeCharmapGet: NaApi<VolumeCharmapGetResult> {
        private string VolumeField;
        [XmlElement("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }

	[XmlRoot("results")]
    public partial class VolumeCharmapGetResult : ApiResult {
        private string CharmapField;
        [XmlElement("charmap")]
        public string Charmap {
            get {
                return this.CharmapField;
            }
            set {
                this.CharmapField = value;
            }
        }
    }
}
