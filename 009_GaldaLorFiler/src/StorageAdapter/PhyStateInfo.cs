/*
 * Maps one phy-state-info XML element onto three properties through XmlSerializer, with getters
 * and setters that store values unchanged.
 */
namespace GaldaLor.Filer.StorageAdapter {
    
    /// <summary>
    /// Each PhyInfo element is a PHY.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("phy-state-info")]
    public partial class PhyStateInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Nullable, so a reply without a phy element leaves null instead of 0; no PhySpecified
        /// member is declared.
        /// </summary>
        private int? PhyField;
        /// <summary>
        /// Holds the raw text of the phy-state element, not mapped onto any enumeration.
        /// </summary>
        private string PhyStateField;
        private string PhyWwnField;
        [global::System.Xml.Serialization.XmlElementAttribute("phy")]
        public int? Phy {
            get {
                return this.PhyField;
            }
            set {
                this.PhyField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("phy-state")]
        public string PhyState {
            get {
                return this.PhyStateField;
            }
            set {
                this.PhyStateField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("phy-wwn")]
        public string PhyWwn {
            get {
                return this.PhyWwnField;
            }
            set {
                this.PhyWwnField = value;
            }
        }
    }
}
