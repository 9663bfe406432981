namespace GaldaLor.Filer.Cluster.Nameservice
{
    using global::GaldaLor.Filer.Cluster.Nameservice;
    
    /// <summary>
    /// Nameservice Get Hostname from IPv4 Address
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("nameservice-get-hostname-from-ipv4")]
    public partial class NameserviceGetHostnameFromIpv4 : NaApi<NameserviceGetHostnameFromIpv4Result>
    {
        private string IpAddressField;
        private string NodeField;
        private bool? ShowSourceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShowSourceSpecified;
        private string VserverField;
        /// <summary>
        /// IPv4 address for resolution
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ip-address")]
        public string IpAddress
        {
            // The address is sent as plain element text. The setter does no parsing, so a
            // malformed address reaches the server unchanged, and any rejection comes back in the
            // reply.
            get
            {
                return this.IpAddressField;
            }
            set
            {
                this.IpAddressField = value;
            }
        }
        
        /// <summary>
        /// Name of the node where the program should be run
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node
        {
            // A null Node or Vserver leaves that element out of the request entirely.
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// If True, the hostname source that returned the result is displayed as part of the output.
        /// The hostname source can return the following values:
        /// 1- DNS
        /// 2- STATIC-HOST-TABLE
        /// 3- NIS
        /// If False, the hostname source is not displayed as part of the output.
        /// The default is False.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("show-source")]
        public bool? ShowSource
        {
            get
            {
                return this.ShowSourceField;
            }
            set
            {
                this.ShowSourceField = value;
                // Any assignment sets ShowSourceSpecified, which marks show-source to be written.
                // If the property is never assigned, the element is left out of the request.
                this.ShowSourceSpecified = true;
            }
        }
        
        /// <summary>
        /// Vserver context name
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
