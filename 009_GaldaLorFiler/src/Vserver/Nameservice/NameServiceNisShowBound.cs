/*
 * Describes a name-service-nis-show-bound request with a NIS domain string and a
 * NisDomainShowBound template for desired attributes. Its reply, NameServiceNisShowBoundResult,
 * holds a single NisDomainShowBound under attributes rather than an array. The class has no paging
 * members.
 */
namespace GaldaLor.Filer.Vserver.Nameservice {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Returns a list of NIS domains that are currently bounded to.
    /// </summary>
    [XmlRoot("name-service-nis-show-bound")]
    public partial class NameServiceNisShowBound : GaldaLor.NaApi<NameServiceNisShowBoundResult> {
        /// <summary>
        /// Uses the same type the result returns, so one NisDomainShowBound shape serves as both
        /// request template and reply.
        /// </summary>
        private GaldaLor.Filer.Vserver.Nameservice.NisDomainShowBound DesiredAttributesField;
        private string NisDomainField;
        /// <summary>
        /// Element desired-attributes
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Vserver.Nameservice.NisDomainShowBound DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Element nis-domain
        /// </summary>
        [XmlElement("nis-domain")]
        public string NisDomain {
            get {
                return this.NisDomainField;
            }
            set {
                this.NisDomainField = value;
            }
        }
    }
}
