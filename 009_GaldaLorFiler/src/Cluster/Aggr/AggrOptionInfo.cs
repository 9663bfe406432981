namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Option for the aggregate.
    /// </summary>
    [XmlRoot("aggr-option-info")]
    public partial class AggrOptionInfo : NaSerializable {
        private string NameField;
        private string ValueField;
        
        /// <summary>
        /// Name of the aggr option.
        /// </summary>
        [XmlElement("name")]
        public string Name {
            // A name and value pair, both text, like the option-name and option-value pair
            // AggrSetOption sends, for example "lost_write_protect" and "on".
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Value of the aggr option.
        /// </summary>
        [XmlElement("value")]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}
