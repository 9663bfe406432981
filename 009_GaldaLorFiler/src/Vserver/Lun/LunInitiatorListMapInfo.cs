namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// List all LUNs mapped to a specified initiator.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("lun-initiator-list-map-info")]
    public class LunInitiatorListMapInfo : GaldaLor.NaApi<LunInitiatorListMapInfoResult> {
        
        /// <summary>
        /// The initiator must be one the system has announced; otherwise the call fails with error
        /// 13025.
        /// </summary>
        private string InitiatorField;
        
        /// <summary>
        /// Name of the initiator.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("initiator")]
        public string Initiator {
            get {
                return this.InitiatorField;
            }
            set {
                this.InitiatorField = value;
            }
        }
    }
}
