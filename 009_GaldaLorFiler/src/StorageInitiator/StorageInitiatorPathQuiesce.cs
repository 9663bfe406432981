/*
 * Defines a path quiesce request paired with a reply type that adds no members. The request
 * carries an initiator string, a target string and a numeric element. None of the three has a
 * Specified flag, and a null one is left out when written.
 */
namespace GaldaLor.Filer.StorageInitiator {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-initiator-path-quiesce")]
    public partial class StorageInitiatorPathQuiesce : NaApi<StorageInitiatorPathQuiesceResult> {
        private string InitiatorField;
        /// <summary>
        /// This nullable int has no Specified flag. Zero is a real value that is written, while
        /// null is left out.
        /// </summary>
        private global::System.Nullable<int> LunNumberField;
        /// <summary>
        /// The target string is sent verbatim. Its format is not checked here.
        /// </summary>
        private string TargetWwpnField;
        
        [System.Xml.Serialization.XmlElementAttribute("initiator")]
        public string Initiator {
            get {
                return this.InitiatorField;
            }
            set {
                this.InitiatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lun-number")]
        public System.Nullable<int> LunNumber {
            get {
                return this.LunNumberField;
            }
            set {
                this.LunNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("target-wwpn")]
        public string TargetWwpn {
            get {
                return this.TargetWwpnField;
            }
            set {
                this.TargetWwpnField = value;
            }
        }
    }
    
    /// <summary>
    /// The reply class declares nothing beyond ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class StorageInitiatorPathQuiesceResult : ApiResult {
    }
}
