/*
 * Carries one IP address as a string, read from or written to the ipaddress child of a
 * server-address element, with no parsing or format check.
 */
namespace GaldaLor.Filer.Vfiler {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRoot("server-address")]
    public partial class ServerAddress : GaldaLor.NaSerializable {
        private string IpaddressField;
        
        
        [System.Xml.Serialization.XmlElement("ipaddress")]
        public string Ipaddress {
            get {
                return this.IpaddressField;
            }
            set {
                this.IpaddressField = value;
            }
        }
    }
}
