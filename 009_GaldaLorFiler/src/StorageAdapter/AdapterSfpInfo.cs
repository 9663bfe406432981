/*
 * Maps the adapter-sfp-info element to four string properties for XmlSerializer. Each string is
 * kept as raw element text. None is parsed or checked, and a null one is left out when written.
 */
namespace GaldaLor.Filer.StorageAdapter {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("adapter-sfp-info")]
    public partial class AdapterSfpInfo : NaSerializable {
        private string PartNumberField;
        private string SerialNumberField;
        /// <summary>
        /// The speed capabilities are kept as one string, exactly as received. They are not split
        /// into a list or into numbers.
        /// </summary>
        private string SpeedCapabilitiesField;
        private string VendorField;
        
        [System.Xml.Serialization.XmlElementAttribute("part-number")]
        public string PartNumber {
            get {
                return this.PartNumberField;
            }
            set {
                this.PartNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("speed-capabilities")]
        public string SpeedCapabilities {
            get {
                return this.SpeedCapabilitiesField;
            }
            set {
                this.SpeedCapabilitiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vendor")]
        public string Vendor {
            get {
                return this.VendorField;
            }
            set {
                this.VendorField = value;
            }
        }
    }
}
