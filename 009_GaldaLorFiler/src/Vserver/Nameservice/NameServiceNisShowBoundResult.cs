namespace GaldaLor.Filer.Vserver.Nameservice {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="NameServiceNisShowBound"/> method.
    /// </summary>
    [XmlRoot("results")]
    public partial class NameServiceNisShowBoundResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Vserver.Nameservice.NisDomainShowBound AttributesField;
        /// <summary>
        /// Element attributes
        /// </summary>
        [XmlElement("attributes")]
        public GaldaLor.Filer.Vserver.Nameservice.NisDomainShowBound Attributes {
            // Null when the reply has no attributes element. The root name results is shared by
            // every reply here, so NaApi's type argument decides the type.
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
