namespace GaldaLor.Filer.Vserver.Ndmp
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Ndmp;

    /// <summary>
    /// Generates a new password for the specified vserver and account. If the account
    /// doesn't exist, it will be created. If account doesn' t exist and no account is provided
    /// then root will be used as the default account. If account is provided then only
    /// that account username will be shown in the output, or else root will be shown
    /// in the output. In cluster mode, this API can only be
    /// invoked with a vserver-tunnel. <p> Implements WSDL: 8.3P1.filer/vserver.summary
    /// creation version of: ndmp-password-generate</summary>
    [XmlRoot("results")]
    public partial class NdmpPasswordGenerateResult : ApiResult
    {
        private NdmpPasswordInfo AttributesField;
        
        /// <summary>
        /// Attributes of the NDMP password  <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("attributes")]
        public NdmpPasswordInfo Attributes
        {
            get
            {
                // Attributes is null when the response has no attributes element. It describes
                // only the requested account, or root when none was given.
                return AttributesField;
            }
            set
            {
                AttributesField = value;
            }
        }
    }
}
