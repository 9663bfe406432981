/*
 * Request sent as volume-clone-split-stop with one volume name at Order 0. It matches
 * VolumeCloneSplitStatus field for field and differs only in its root element and result type.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRootAttribute("volume-clone-split-stop", Namespace="", IsNullable=false)]
    public partial class VolumeCloneSplitStop : NaApi<VolumeCloneSplitStopResult>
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
