namespace GaldaLor.Filer.Vserver.Igroup {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Sets an attribute name-value pair for the specified initiator group. This list is for internal processing and is not returned out of Data ONTAP.
    /// </summary>
    [XmlRoot("igroup-set-attribute")]
    public partial class IgroupSetAttribute : GaldaLor.NaApi<IgroupSetAttributeResult> {
        private string AttributeField;
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string InitiatorGroupNameField;
        private string ValueField;
        /// <summary>
        /// Element attribute
        /// </summary>
        [XmlElement("attribute")]
        public string Attribute {
            // Attribute and Value go out as two separate elements, and each is left out on its own
            // when null.
            get {
                return this.AttributeField;
            }
            set {
                this.AttributeField = value;
            }
        }
        
        /// <summary>
        /// Element force
        /// </summary>
        [XmlElement("force")]
        public bool? Force {
            get {
                return this.ForceField;
            }
            set {
                // Marks force for output on any assignment, null included.
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }
        
        /// <summary>
        /// Element initiator-group-name
        /// </summary>
        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName {
            // Names the target initiator group and is sent unchecked.
            get {
                return this.InitiatorGroupNameField;
            }
            set {
                this.InitiatorGroupNameField = value;
            }
        }
        
        /// <summary>
        /// Element value
        /// </summary>
        [XmlElement("value")]
        public string Value {
            // Free-form string paired with Attribute.
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}
