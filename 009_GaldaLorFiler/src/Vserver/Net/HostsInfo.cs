namespace GaldaLor.Filer.Vserver.Net
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Net;

    /// <summary>
    /// The HostsInfo type.</summary>
    [XmlRoot("hosts-info")]
    public partial class HostsInfo : NaSerializable
    {
        private string[] AliasesField;
        private string HostIpAddressField;
        private string HostnameField;
        private string VserverNameField;
        
        /// <summary>
        /// Alternate names for a host. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlArray("aliases")]
        [XmlArrayItem("string")]
        public string[] Aliases
        {
            get
            {
                // Each alias is serialized as its own string element inside aliases. The property
                // is null when no aliases element is present.
                return AliasesField;
            }
            set
            {
                AliasesField = value;
            }
        }

        /// <summary>
        /// IP address of the host. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("host-ip-address")]
        public string HostIpAddress
        {
            get
            {
                // The address is kept as text and not parsed, so callers must parse it themselves.
                return HostIpAddressField;
            }
            set
            {
                HostIpAddressField = value;
            }
        }
        
        /// <summary>
        /// Host's fully qualified domain name. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("hostname")]
        public string Hostname
        {
            get
            {
                return HostnameField;
            }
            set
            {
                HostnameField = value;
            }
        }
        
        /// <summary>
        /// The name of the vserver. <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("vserver-name")]
        public string VserverName
        {
            get
            {
                // VserverName is marked non-creatable, so it is filled in by the server rather
                // than taken from input.
                return VserverNameField;
            }
            set
            {
                VserverNameField = value;
            }
        }
    }
}
