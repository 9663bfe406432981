/*
 * Holds one string, the on-access-policy value, written as the only child of
 * volume-antivirus-attributes. A null value leaves that child out.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRootAttribute("volume-antivirus-attributes", Namespace="", IsNullable=false)]
    public partial class VolumeAntivirusAttributes : NaSerializable
    {
    
        private string OnAccessPolicyField;
    
        [XmlElementAttribute("on-access-policy", Order=0)]
        public string OnAccessPolicy {
            get {
                return this.OnAccessPolicyField;
            }
            set {
                this.OnAccessPolicyField = value;
            }
        }
    }
}
