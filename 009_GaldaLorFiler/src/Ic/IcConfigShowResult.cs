/*
 * Reply to the IC configuration query, holding one nested details object read from
 * <ic-config-details>. It is null when that element is absent.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Ic {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class IcConfigShowResult : ApiResult {
        
        
        private IcConfigDetails IcConfigDetailsField;
        
        /// <remarks/>
        [XmlElement("ic-config-details")]
        public IcConfigDetails IcConfigDetails {
            get {
                return this.IcConfigDetailsField;
            }
            set {
                this.IcConfigDetailsField = value;
            }
        }
    }
}
