/*
 * Holds three strings describing a dongle, disable-reason, dongle-firmware-revision and
 * dongle-type, passed through without parsing or checks.
 */
namespace GaldaLor.Filer.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("dongle-info")]
    public class DongleInfo : NaSerializable {
        
        private string disableReasonField;
        
        /// <summary>
        /// Stored as text, so revisions aren't compared or ordered numerically here; comparing two
        /// needs parsing of its own.
        /// </summary>
        private string dongleFirmwareRevisionField;

        private string dongleTypeField;

        [System.Xml.Serialization.XmlElementAttribute("disable-reason")]
        public string DisableReason {
            get {
                return this.disableReasonField;
            }
            set {
                this.disableReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dongle-firmware-revision")]
        public string DongleFirmwareRevision {
            get {
                return this.dongleFirmwareRevisionField;
            }
            set {
                this.dongleFirmwareRevisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dongle-type")]
        public string DongleType {
            get {
                return this.dongleTypeField;
            }
            set {
                this.dongleTypeField = value;
            }
        }
    }
}
