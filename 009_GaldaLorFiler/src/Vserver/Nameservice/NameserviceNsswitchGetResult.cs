namespace GaldaLor.Filer.Vserver.Nameservice
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Nameservice;
    
    /// <summary>
    /// Get name service switch information for the specified vserver. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: 
    /// nameservice-nsswitch-get</summary>
    [XmlRoot("results")]
    public partial class NameserviceNsswitchGetResult : ApiResult
    {
        private NamserviceNsswitchConfigInfo AttributesField;
        
        /// <summary>
        /// Information about the name service switch type. <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("attributes")]
        public NamserviceNsswitchConfigInfo Attributes
        {
            get
            {
                // Attributes is null when the response omits the attributes element.
                return AttributesField;
            }
            set
            {
                AttributesField = value;
            }
        }
    }
}
