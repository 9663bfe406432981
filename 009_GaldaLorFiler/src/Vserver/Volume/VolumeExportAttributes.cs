/*
 * Wraps a single export policy name as the policy child of volume-export-attributes. The class
 * only stores it, and a null value is left out when serialized.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRootAttribute("volume-export-attributes", Namespace="", IsNullable=false)]
    public partial class VolumeExportAttributes : NaSerializable
    {
    
        private string PolicyField;
    
        [XmlElementAttribute("policy", Order=0)]
        public string Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
            }
        }
    }
}
