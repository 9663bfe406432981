namespace GaldaLor.Filer.Vserver.GroupMapping {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Hold the group mapping information.
    /// </summary>
    [XmlRoot("group-mapping-info")]
    public partial class GroupMappingInfo : NaSerializable {
        private string DirectionField;
        private string PatternField;
        private int? PositionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PositionSpecified;
        private string ReplacementField;
        private string VserverField;
        
        /// <summary>
        /// The direction of the group mapping.
        /// </summary>
        [XmlElement("direction")]
        public string Direction {
            get {
                return this.DirectionField;
            }
            set {
                this.DirectionField = value;
            }
        }
        
        /// <summary>
        /// The regular expression pattern to be replaced
        /// </summary>
        [XmlElement("pattern")]
        public string Pattern {
            // A regular expression; text it matches is replaced by the replacement string.
            get {
                return this.PatternField;
            }
            set {
                this.PatternField = value;
            }
        }
        
        /// <summary>
        /// The sequence number
        /// </summary>
        [XmlElement("position")]
        public int? Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
                // Orders this mapping in the sequence. The setter marks the position as specified
                // for serialization, even when the value is null.
                this.PositionSpecified = true;
            }
        }
        
        /// <summary>
        /// The replacement string
        /// </summary>
        [XmlElement("replacement")]
        public string Replacement {
            get {
                return this.ReplacementField;
            }
            set {
                this.ReplacementField = value;
            }
        }
        
        /// <summary>
        /// The Vserver for this group mapping.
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
