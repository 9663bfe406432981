/*
 * Pairs a request for a volume's supported guarantees with its reply for XmlSerializer. The
 * request names one volume. The reply holds an array of guarantee entries.
 */
namespace GaldaLor.Filer.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("volume-get-supported-guarantees")]
    public partial class VolumeGetSupportedGuarantees : NaApi<VolumeGetSupportedGuaranteesResult> {
        private string VolumeField;
        
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeGetSupportedGuaranteesResult : ApiResult {
        private Guarantee[] GuaranteeTypesField;
        
        /// <summary>
        /// The reply wraps the entries in guarantee-types, one guarantee child per entry. The array
        /// is null when the wrapper is absent and empty when it has no children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("guarantee-types")]
        [System.Xml.Serialization.XmlArrayItemAttribute("guarantee")]
        public Guarantee[] GuaranteeTypes {
            get {
                return this.GuaranteeTypesField;
            }
            set {
                this.GuaranteeTypesField = value;
            }
        }
    }
}
