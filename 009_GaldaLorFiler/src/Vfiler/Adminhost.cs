/*
 * Maps the adminhost element to two string properties, an address and a name, for XmlSerializer.
 * Each is kept as raw text, and a null one is left out when written.
 */
namespace GaldaLor.Filer.Vfiler {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("adminhost")]
    public partial class Adminhost : NaSerializable {
        /// <summary>
        /// The address is stored as a string. It is not parsed into an IP type, so no format check
        /// takes place.
        /// </summary>
        private string IpaddressField;
        private string NameField;
        
        [System.Xml.Serialization.XmlElementAttribute("ipaddress")]
        public string Ipaddress {
            get {
                return this.IpaddressField;
            }
            set {
                this.IpaddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
}
