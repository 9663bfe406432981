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
    [XmlRoot("nameservice-nsswitch-get")]
    public partial class NameserviceNsswitchGet : NaApi<NameserviceNsswitchGetResult>
    {
        private NamserviceNsswitchConfigInfo DesiredAttributesField;
        private string NameserviceDatabaseField;
        
        /// <summary>
        /// The desired attributes element controls which attributes are returned. The API fills in the child elements of this 
        /// element and a values of the attributes are not used. <p>Attributes: optional-for-create, abstract, 
        /// non-modifiable</summary>
        [XmlElement("desired-attributes")]
        public NamserviceNsswitchConfigInfo DesiredAttributes
        {
            get
            {
                // Only which child elements are present affects the result. Their values are
                // ignored.
                return DesiredAttributesField;
            }
            set
            {
                DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The name service switch type. Possible values are: <ul> <li>passwd - passwd file <li>hosts - hostname file <li>group 
        /// - group file <li>netgroup - netgroup file <li>namemap - name-mapping file <li>publickey - NIS public key file 
        /// <li>securitycert - beta release - do not use <li>services - services file </ul> 
        /// <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("nameservice-database")]
        public string NameserviceDatabase
        {
            get
            {
                // The value is sent as free text. Nothing here limits it to the listed database
                // names, so a misspelt value reaches the server.
                return NameserviceDatabaseField;
            }
            set
            {
                NameserviceDatabaseField = value;
            }
        }
    }
}
