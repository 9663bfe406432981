namespace GaldaLor.Filer.Vfiler
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Configuration Information for DNS
    /// </summary>
    [XmlRoot("dns-info")]
    public partial class DnsInfo : GaldaLor.NaSerializable
    {
        private string DnsDomainNameField;
        private GaldaLor.Filer.Vfiler.ServerAddress[] DnsServersField;
        /// <summary>
        /// The name of the Domain in which this filer exists.
        /// </summary>
        [XmlElement("dns-domain-name")]
        public string DnsDomainName
        {
            // The domain name is kept as plain text, with no check of its DNS form.
            get
            {
                return this.DnsDomainNameField;
            }
            set
            {
                this.DnsDomainNameField = value;
            }
        }
        
        /// <summary>
        /// IP addresses of the name-servers.
        /// </summary>
        [XmlArray("dns-servers")]
        [XmlArrayItem("server-address")]
        public GaldaLor.Filer.Vfiler.ServerAddress[] DnsServers
        {
            // The servers are read from a dns-servers wrapper with one server-address element
            // each, in the order listed. Duplicates are kept.
            get
            {
                return this.DnsServersField;
            }
            set
            {
                this.DnsServersField = value;
            }
        }
    }
}
