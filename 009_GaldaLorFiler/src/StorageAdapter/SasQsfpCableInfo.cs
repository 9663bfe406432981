/*
 * Maps the sas-qsfp-cable-info element to seven string properties for XmlSerializer. Every value,
 * including the length, is kept as raw text with no parsing, and a null one is left out of the
 * output. No property has a Specified flag, because strings rely on null alone to signal absence.
 */
namespace GaldaLor.Filer.StorageAdapter {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("sas-qsfp-cable-info")]
    public partial class SasQsfpCableInfo : NaSerializable {
        /// <summary>
        /// AttachedSerialNumber is an element separate from CableSerialNumber, and the two are
        /// never compared here.
        /// </summary>
        private string AttachedSerialNumberField;
        private string CableEndIdentifierField;
        /// <summary>
        /// The cable length is a string, so any unit or format in the text is kept as is. Code that
        /// needs a number must parse it itself.
        /// </summary>
        private string CableLengthField;
        private string CableManufacturerField;
        private string CablePartNumberField;
        private string CableSerialNumberField;
        private string CableTechnologyField;
        
        [System.Xml.Serialization.XmlElementAttribute("attached-serial-number")]
        public string AttachedSerialNumber {
            get {
                return this.AttachedSerialNumberField;
            }
            set {
                this.AttachedSerialNumberField = value;
            }
        }
        
        /// <summary>
        /// This identifier is kept as text. No set of allowed values is enforced.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("cable-end-identifier")]
        public string CableEndIdentifier {
            get {
                return this.CableEndIdentifierField;
            }
            set {
                this.CableEndIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cable-length")]
        public string CableLength {
            get {
                return this.CableLengthField;
            }
            set {
                this.CableLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cable-manufacturer")]
        public string CableManufacturer {
            get {
                return this.CableManufacturerField;
            }
            set {
                this.CableManufacturerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cable-part-number")]
        public string CablePartNumber {
            get {
                return this.CablePartNumberField;
            }
            set {
                this.CablePartNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cable-serial-number")]
        public string CableSerialNumber {
            get {
                return this.CableSerialNumberField;
            }
            set {
                this.CableSerialNumberField = value;
            }
        }
        
        /// <summary>
        /// The technology value is stored verbatim. Nothing maps it to an enum, so an unknown value
        /// still reads without error.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("cable-technology")]
        public string CableTechnology {
            get {
                return this.CableTechnologyField;
            }
            set {
                this.CableTechnologyField = value;
            }
        }
    }
}
