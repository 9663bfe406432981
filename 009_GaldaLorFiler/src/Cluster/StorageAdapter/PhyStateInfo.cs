/*
 * Maps a <phy-state-info> element to a nullable phy number, a state string and a WWN string.
 */
namespace GaldaLor.Filer.Cluster.StorageAdapter {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("phy-state-info")]
    public partial class PhyStateInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// A nullable int with no Specified flag, so a missing &lt;phy&gt; element leaves it null
        /// rather than 0.
        /// </summary>
        private global::System.Nullable<int> PhyField;
        /// <summary>
        /// The state is free text, so any value in the element is accepted as is.
        /// </summary>
        private string PhyStateField;
        /// <summary>
        /// Kept as a string, so the WWN's text form is preserved.
        /// </summary>
        private string PhyWwnField;
        
        [System.Xml.Serialization.XmlElementAttribute("phy")]
        public System.Nullable<int> Phy {
            get {
                return this.PhyField;
            }
            set {
                this.PhyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-state")]
        public string PhyState {
            get {
                return this.PhyStateField;
            }
            set {
                this.PhyStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-wwn")]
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
