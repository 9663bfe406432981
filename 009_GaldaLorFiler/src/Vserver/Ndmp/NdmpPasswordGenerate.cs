namespace GaldaLor.Filer.Vserver.Ndmp
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Ndmp;

    /// <summary>
    /// Generates a new password for the specified vserver and account. If the account doesn't exist, it will be created. 
    /// If account doesn't exist and no account is provided then root will be used as the default account. If account is 
    /// provided then only that account username will be shown in the output, or else root will be shown in the output. In 
    /// cluster mode, this API can only be invoked with a vserver-tunnel. 
    /// <p> Implements WSDL: 8.3P1.filer/vserver.summary creation version of: ndmp-password-generate</summary>
    [XmlRoot("ndmp-password-generate")]
    public partial class NdmpPasswordGenerate : NaApi<NdmpPasswordGenerateResult>
    {
        private NdmpPasswordInfo DesiredAttributesField;
        private string UserNameField;
        
        /// <summary>
        /// The desired attributes element controls which attributes are returned. The API fills in the child elements of this 
        /// element and a values of the attributes are not used. <p>Attributes: optional-for-create, abstract, 
        /// non-modifiable</summary>
        [XmlElement("desired-attributes")]
        public NdmpPasswordInfo DesiredAttributes
        {
            get
            {
                // Only the presence of child elements selects the returned attributes. Their
                // values are ignored.
                return DesiredAttributesField;
            }
            set
            {
                DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// User name to access the vserver. <p>Attributes: required-for-create, modifiable</summary>
        [XmlElement("user-name")]
        public string UserName
        {
            get
            {
                // A null UserName omits the element, and root is then used. A name that does not
                // exist creates a new account, so a misspelt name produces an account rather than
                // an error.
                return UserNameField;
            }
            set
            {
                UserNameField = value;
            }
        }
    }
}
