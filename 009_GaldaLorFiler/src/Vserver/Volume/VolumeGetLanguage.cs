/*
 * Request sent as volume-get-language naming one volume. Its result type, VolumeGetLanguageResult,
 * carries the language and character sets.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRootAttribute("volume-get-language", Namespace="", IsNullable=false)]
    public partial class VolumeGetLanguage : NaApi<VolumeGetLanguageResult>
    {
    
        private string VolumeField;
    
        [XmlElementAttribute("volume", Order=0)]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
}
