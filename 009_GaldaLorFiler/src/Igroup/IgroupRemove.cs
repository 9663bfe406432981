namespace GaldaLor.Filer.Igroup
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Remove an initiator group from access to LUNs.
    ///</summary>
    
    [XmlRoot("igroup-remove")]
    public partial class IgroupRemove: NaApi<IgroupRemoveResult>
    {
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string InitiatorField;
        private string InitiatorGroupNameField;
        /// <summary>
        ///Force unmapping for LUNs in group.
        ///</summary>
        
        [XmlElement("force")]
        public bool? Force
        {
            get { return ForceField; }
            set
            {
                // Assigning Force, even to false, marks it specified, so an explicit false reaches
                // the controller as an element.
                ForceField = value;
                ForceSpecified = true;
            }
        }
        /// <summary>
        ///Name of the initiator to remove from the group.
        ///</summary>
        
        [XmlElement("initiator")]
        public string Initiator
        {
            // This names the single initiator taken out of the group given by InitiatorGroupName.
            // It is not a group name.
            get { return InitiatorField; }
            set { InitiatorField = value; }
        }
        /// <summary>
        ///The name of initiator group.
        ///</summary>
        
        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName
        {
            get { return InitiatorGroupNameField; }
            set { InitiatorGroupNameField = value; }
        }
    }
}
