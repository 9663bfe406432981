/*
 * Three string properties serialized as children of <dongle-info>. PhyExpanderInfo embeds this
 * type under <dongle-data>.
 */
namespace GaldaLor.Filer.Cluster.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("dongle-info")]
    public partial class DongleInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Null when not reported; a null value writes no &lt;disable-reason&gt; element.
        /// </summary>
        private string DisableReasonField;
        /// <summary>
        /// Held as text; it is not parsed into a version number.
        /// </summary>
        private string DongleFirmwareRevisionField;
        /// <summary>
        /// Free text under &lt;dongle-type&gt;; no set of allowed values is enforced here.
        /// </summary>
        private string DongleTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("disable-reason")]
        public string DisableReason {
            get {
                return DisableReasonField;
            }
            set {
                DisableReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dongle-firmware-revision")]
        public string DongleFirmwareRevision {
            get {
                return DongleFirmwareRevisionField;
            }
            set {
                DongleFirmwareRevisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dongle-type")]
        public string DongleType {
            get {
                return DongleTypeField;
            }
            set {
                DongleTypeField = value;
            }
        }
    }
}
