namespace GaldaLor.Filer.Net {
    
    /// <summary>
    /// Get information about the filer's ping statistics to a host.
    /// 
    /// </summary>
    /// <param name="HostNameOrIpAddress">
    /// Address of the remote host to send ICMP
    /// requests to.
    /// 
    /// </param>
    /// <param name="PingCount">
    /// Number of ping packets to send to the
    /// remote host. If 0, the command continues
    /// to ping the host until the command is
    /// killed. The value must be in the range of
    /// [0..16777216]. The default value is 1
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("net-ping-info")]
    public partial class NetPingInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.Net.NetPingInfoResult> {
        private string HostNameOrIpAddressField;
        private int? PingCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PingCountSpecified;
        /// <summary>
        /// Host name or IP address that the ICMP requests are sent to.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("host-name-or-ip-address")]
        public string HostNameOrIpAddress {
            get {
                return this.HostNameOrIpAddressField;
            }
            set {
                this.HostNameOrIpAddressField = value;
            }
        }
        
        /// <summary>
        /// Valid range is 0 to 16777216, and the default is 1. A value of 0 keeps pinging until the
        /// command is killed. Assigning raises PingCountSpecified, even for null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ping-count")]
        public int? PingCount {
            get {
                return this.PingCountField;
            }
            set {
                this.PingCountField = value;
                this.PingCountSpecified = true;
            }
        }
    }
}
