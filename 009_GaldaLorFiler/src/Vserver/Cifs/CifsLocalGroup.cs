namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// The CIFS local-group serialized
    /// </summary>
    [XmlRoot("cifs-local-group")]
    public partial class CifsLocalGroup : NaSerializable {
        private string DescriptionField;
        private string GroupNameField;
        private string VserverField;
        /// <summary>
        /// Group's description.
        ///                     Cluster mode equivalent for 7-mode
        ///                     'group description'.
        /// </summary>
        [XmlElement("description")]
        public string Description {
            // Each value maps to one child element of "cifs-local-group". A null string is left
            // out of the serialized XML rather than written as an empty element.
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// Fully qualified group name.
        /// </summary>
        [XmlElement("group-name")]
        public string GroupName {
            // The name is stored and sent exactly as given. Nothing here checks that it is fully
            // qualified.
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        /// <summary>
        /// Vserver name.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
