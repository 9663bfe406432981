namespace GaldaLor.Filer.Snmp {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The SNMP community information.
    /// </summary>
    [XmlRoot("community-info")]
    public partial class CommunityInfo : NaSerializable {
        private string AccessControlField;
        private string CommunityField;
        
        /// <summary>
        /// The access control informatione.g., ro for read only, rw for read
        /// write or all.
        /// </summary>
        [XmlElement("access-control", IsNullable=false)]
        public string AccessControl {
            get {
                return this.AccessControlField;
            }
            set {
                // Text such as "ro", "rw" or "all". No enum checks the value.
                this.AccessControlField = value;
            }
        }
        
        /// <summary>
        /// The SNMP community string.
        /// </summary>
        [XmlElement("community", IsNullable=false)]
        public string Community {
            get {
                return this.CommunityField;
            }
            set {
                // The community string, kept exactly as supplied or returned.
                this.CommunityField = value;
            }
        }
    }
}
