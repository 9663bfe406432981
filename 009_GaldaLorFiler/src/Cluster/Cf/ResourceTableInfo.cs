namespace GaldaLor.Filer.Cluster.Cf {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information about the resource table identified by &lt;name&gt;.
    /// </summary>
    [XmlRoot("resource-table-info")]
    public partial class ResourceTableInfo : NaSerializable {
        private string FailField;
        private string NameField;
        private string StateField;
        private global::System.Nullable<long> TimeDeltaField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeDeltaSpecified;
        
        /// <summary>
        /// System has failed resource table synchronization
        /// </summary>
        [XmlElement("fail")]
        public string Fail {
            // Fail is text, not a bool, so it cannot be tested directly as a flag.
            get {
                return this.FailField;
            }
            set {
                this.FailField = value;
            }
        }
        
        /// <summary>
        /// Type of resource table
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
        /// Resource table state
        /// </summary>
        [XmlElement("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        /// <summary>
        /// Time since last resource table synchronization
        /// </summary>
        [XmlElement("time-delta")]
        public global::System.Nullable<long> TimeDelta {
            get {
                return this.TimeDeltaField;
            }
            set {
                this.TimeDeltaField = value;
                // Only this field in the class raises a Specified flag. A null TimeDelta means the
                // reply did not report the interval.
                this.TimeDeltaSpecified = true;
            }
        }
    }
}
