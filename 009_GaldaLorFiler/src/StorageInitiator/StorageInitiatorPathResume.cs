namespace GaldaLor.Filer.StorageInitiator
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The storage-initatior-path-resume API is used to resume I/O over a path that was formerly suspended.
    /// </summary>
    [XmlRoot("storage-initiator-path-resume")]
    public partial class StorageInitiatorPathResume : GaldaLor.NaApi<GaldaLor.Filer.StorageInitiator.StorageInitiatorPathResumeResult>
    {
        private string InitiatorField;
        private int? LunNumberField;
        private string TargetWwpnField;
        /// <summary>
        /// Resume I/O on the paths of the initiator with adapter name.
        /// </summary>
        [XmlElement("initiator")]
        public string Initiator
        {
            // The initiator, LUN number and target WWPN are separate elements that together
            // identify the path to resume.
            get
            {
                return this.InitiatorField;
            }
            set
            {
                this.InitiatorField = value;
            }
        }
        
        /// <summary>
        /// The Logical Unit Number (LUN) of the path.
        /// </summary>
        [XmlElement("lun-number")]
        public int? LunNumber
        {
            // The LUN number is an int?. Since 0 is a valid LUN, only null means the value is
            // unset.
            get
            {
                return this.LunNumberField;
            }
            set
            {
                this.LunNumberField = value;
            }
        }
        
        /// <summary>
        /// WWPN (World Wide Port Name) of the port on the target adapter.
        /// </summary>
        [XmlElement("target-wwpn")]
        public string TargetWwpn
        {
            // The WWPN is passed as text. Its 16 hex digit form is not checked here.
            get
            {
                return this.TargetWwpnField;
            }
            set
            {
                this.TargetWwpnField = value;
            }
        }
    }
}
