/*
 * Maps a <traphost-info> element to a host name and an IP address, both kept as strings.
 */
namespace GaldaLor.Filer.Cluster.Snmp {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("traphost-info")]
    public partial class TraphostInfo : GaldaLor.NaSerializable {
        private string HostNameField;
        /// <summary>
        /// Stored as text, not System.Net.IPAddress, so no parsing or format check happens here. A
        /// null value omits &lt;ip-address&gt;.
        /// </summary>
        private string IpAddressField;
        
        [System.Xml.Serialization.XmlElementAttribute("host-name")]
        public string HostName {
            get {
                return this.HostNameField;
            }
            set {
                this.HostNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ip-address")]
        public string IpAddress {
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
    }
}
