/*
 * Maps a <ses-generic-info> element into text fields for part numbers, serial number, product,
 * revision, vendor, logical id, contact state and config-access details, plus one numeric
 * config-access source id. Only that numeric member has a Specified flag. Every string is written
 * when non-null and left out when null.
 */
namespace GaldaLor.Filer.Cluster.Ses {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("ses-generic-info")]
    public partial class SesGenericInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Kept as raw text, so leading zeros or letters in a part number survive unchanged.
        /// </summary>
        private string SesChassisPartNumberField;
        /// <summary>
        /// A string, not a bool or enum, so any value the element carries is accepted without
        /// checking.
        /// </summary>
        private string SesConfigAccessField;
        private string SesConfigAccessControllerNameField;
        /// <summary>
        /// Held as a string, unlike the numeric source id, so no numeric range applies and the text
        /// is kept as received.
        /// </summary>
        private string SesConfigAccessShelfIdField;
        /// <summary>
        /// A nullable long paired with the flag below. A reply without
        /// &lt;ses-config-access-source-id&gt; leaves the value null and the flag false.
        /// </summary>
        private global::System.Nullable<long> SesConfigAccessSourceIdField;
        /// <summary>
        /// Raised by the SesConfigAccessSourceId setter. XmlSerializer also sets it when the
        /// element is read, and checks it before writing.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SesConfigAccessSourceIdSpecified;
        /// <summary>
        /// Text state. A null value leaves &lt;ses-contact-state&gt; unwritten.
        /// </summary>
        private string SesContactStateField;
        /// <summary>
        /// Kept as text, so an identifier of any length fits without overflow.
        /// </summary>
        private string SesLogicalIdField;
        private string SesMidplanePartNumberField;
        /// <summary>
        /// Serial numbers stay as strings, which keeps any leading zeros.
        /// </summary>
        private string SesMidplaneSerialNumberField;
        /// <summary>
        /// The product id is plain text. A null value omits its element.
        /// </summary>
        private string SesProductIdField;
        /// <summary>
        /// Revision text is stored as given, not parsed into a version type.
        /// </summary>
        private string SesProductRevisionField;
        /// <summary>
        /// A null value leaves &lt;ses-vendor-id&gt; out when the object is serialized.
        /// </summary>
        private string SesVendorIdField;
        
        [System.Xml.Serialization.XmlElementAttribute("ses-chassis-part-number")]
        public string SesChassisPartNumber {
            get {
                return this.SesChassisPartNumberField;
            }
            set {
                this.SesChassisPartNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ses-config-access")]
        public string SesConfigAccess {
            get {
                return this.SesConfigAccessField;
            }
            set {
                this.SesConfigAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ses-config-access-controller-name")]
        public string SesConfigAccessControllerName {
            get {
                return this.SesConfigAccessControllerNameField;
            }
            set {
                this.SesConfigAccessControllerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ses-config-access-shelf-id")]
        public string SesConfigAccessShelfId {
            get {
                return this.SesConfigAccessShelfIdField;
            }
            set {
                this.SesConfigAccessShelfIdField = value;
            }
        }
        
        /// <summary>
        /// Assigning 12 stores 12 and raises the flag, producing
        /// &lt;ses-config-access-source-id&gt;12&lt;/ses-config-access-source-id&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ses-config-access-source-id")]
        public System.Nullable<long> SesConfigAccessSourceId {
            get {
                return this.SesConfigAccessSourceIdField;
            }
            set {
                this.SesConfigAccessSourceIdField = value;
                this.SesConfigAccessSourceIdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ses-contact-state")]
        public string SesContactState {
            get {
                return this.SesContactStateField;
            }
            set {
                this.SesContactStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ses-logical-id")]
        public string SesLogicalId {
            get {
                return this.SesLogicalIdField;
            }
            set {
                this.SesLogicalIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ses-midplane-part-number")]
        public string SesMidplanePartNumber {
            get {
                return this.SesMidplanePartNumberField;
            }
            set {
                this.SesMidplanePartNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ses-midplane-serial-number")]
        public string SesMidplaneSerialNumber {
            get {
                return this.SesMidplaneSerialNumberField;
            }
            set {
                this.SesMidplaneSerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ses-product-id")]
        public string SesProductId {
            get {
                return this.SesProductIdField;
            }
            set {
                this.SesProductIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ses-product-revision")]
        public string SesProductRevision {
            get {
                return this.SesProductRevisionField;
            }
            set {
                this.SesProductRevisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ses-vendor-id")]
        public string SesVendorId {
            get {
                return this.SesVendorIdField;
            }
            set {
                this.SesVendorIdField = value;
            }
        }
    }
}
