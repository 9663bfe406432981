namespace GaldaLor.Filer.Cluster.Nameservice
{
    using global::GaldaLor.Filer.Cluster.Nameservice;
    
    /// <summary>
    /// Result of Nameservice Get Hostname from IPv4 Address
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NameserviceGetHostnameFromIpv4Result : ApiResult
    {
        private string CanonicalNameField;
        private string SourceField;
        /// <summary>
        /// Hostname corresponding to IP address provided in input.
        /// If fully qualified domain name is not available in resolution sources
        /// (DNS, NIS and /etc/host) then command tries to get the fully qualified domain name
        /// from root domain name servers.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("canonical-name")]
        public string CanonicalName
        {
            get
            {
                // Stays null when the reply carries no canonical-name element, so check it before
                // use.
                return this.CanonicalNameField;
            }
            set
            {
                this.CanonicalNameField = value;
            }
        }
        
        /// <summary>
        /// Name of the source which returns the result.
        /// If name can not be resolved then this field is absent from output.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("source")]
        public string Source
        {
            get
            {
                // Expect null unless the request set ShowSource to true. It is also null when the
                // name could not be resolved.
                return this.SourceField;
            }
            set
            {
                this.SourceField = value;
            }
        }
    }
}
