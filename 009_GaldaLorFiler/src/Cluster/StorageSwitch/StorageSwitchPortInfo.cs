/*
 * Describes one storage switch port as the storage-switch-port-info XML element. Text fields map
 * straight to their elements. The three value-typed fields (BbCredit, IsSfpPresent,
 * OperationalSpeed) are nullable, and each is paired with a public Specified flag. XmlSerializer
 * reads that flag to decide whether to write the element and sets it when the element is read.
 */
namespace GaldaLor.Filer.Cluster.StorageSwitch {
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Information about a storage switch port.
    /// </summary>
    [XmlRoot("storage-switch-port-info")]
    public partial class StorageSwitchPortInfo : NaSerializable {
        private string AdministrativeStatusField;
        private long? BbCreditField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML itself; it only controls whether bb-credit is
        /// emitted. A caller can suppress the element by setting the flag to false even while a
        /// value is held.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BbCreditSpecified;
        /// <summary>
        /// A nullable bool keeps three states: true, false and not reported. While
        /// IsSfpPresentSpecified is false, the is-sfp-present element is left out rather than
        /// written as false.
        /// </summary>
        private bool? IsSfpPresentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSfpPresentSpecified;
        private string ModeField;
        private string NameField;
        /// <summary>
        /// OperationalSpeed is a 64-bit value with no unit stated here. Like BbCredit, its setter
        /// raises OperationalSpeedSpecified on every assignment.
        /// </summary>
        private long? OperationalSpeedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OperationalSpeedSpecified;
        private string OperationalStatusField;
        /// <summary>
        /// PeerPortWwn and Wwn are kept as text, so any WWN formatting or case-insensitive matching
        /// is left to the caller.
        /// </summary>
        private string PeerPortWwnField;
        private string WwnField;
        /// <summary>
        /// Administrative status
        /// </summary>
        [XmlElement("administrative-status")]
        public string AdministrativeStatus {
            get {
                return this.AdministrativeStatusField;
            }
            set {
                this.AdministrativeStatusField = value;
            }
        }
        
        /// <summary>
        /// Buffer-to-buffer credit
        /// </summary>
        [XmlElement("bb-credit")]
        public long? BbCredit {
            get {
                return this.BbCreditField;
            }
            set {
                // The value is stored before the flag is raised, and the setter never clears the
                // flag. Assigning null therefore still leaves BbCreditSpecified true, and the
                // element is dropped again only by setting the flag to false directly.
                this.BbCreditField = value;
                this.BbCreditSpecified = true;
            }
        }
        
        /// <summary>
        /// Whether SFP (Small Form Factor
        ///                                 Pluggable) port is present.
        /// </summary>
        [XmlElement("is-sfp-present")]
        public bool? IsSfpPresent {
            get {
                return this.IsSfpPresentField;
            }
            set {
                this.IsSfpPresentField = value;
                this.IsSfpPresentSpecified = true;
            }
        }
        
        /// <summary>
        /// Mode
        /// </summary>
        [XmlElement("mode")]
        public string Mode {
            get {
                return this.ModeField;
            }
            set {
                this.ModeField = value;
            }
        }
        
        /// <summary>
        /// Name of the switch port
        /// </summary>
        [XmlElement("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Operational speed
        /// </summary>
        [XmlElement("operational-speed")]
        public long? OperationalSpeed {
            get {
                return this.OperationalSpeedField;
            }
            set {
                this.OperationalSpeedField = value;
                this.OperationalSpeedSpecified = true;
            }
        }
        
        /// <summary>
        /// Operational status
        /// </summary>
        [XmlElement("operational-status")]
        public string OperationalStatus {
            get {
                return this.OperationalStatusField;
            }
            set {
                this.OperationalStatusField = value;
            }
        }
        
        /// <summary>
        /// World-wide name of the peer port
        /// </summary>
        [XmlElement("peer-port-wwn")]
        public string PeerPortWwn {
            get {
                return this.PeerPortWwnField;
            }
            set {
                this.PeerPortWwnField = value;
            }
        }
        
        /// <summary>
        /// World-wide name
        /// </summary>
        [XmlElement("wwn")]
        public string Wwn {
            get {
                return this.WwnField;
            }
            set {
                this.WwnField = value;
            }
        }
    }
}
