namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// An address of a Fibre Channel Protocol (FCP) nexus that is part of a SCSI layer persistent reservation.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("fcp-pr-nexus")]
    public class FcpPrNexus : GaldaLor.NaSerializable {
        
        /// <summary>
        /// All three ports are plain strings, and none is checked here. The target port is
        /// documented in WWPN format and the other two as FCP addresses.
        /// </summary>
        private string InitiatorPortField;
        
        /// <summary>
        /// Together, these three fields describe one nexus that takes part in a persistent
        /// reservation.
        /// </summary>
        private string TargetPortField;
        
        private string ThirdPartyInitiatorPortField;
        
        /// <summary>
        /// The FCP address of the initiator port that made the reservation.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("initiator-port")]
        public string InitiatorPort {
            get {
                return this.InitiatorPortField;
            }
            set {
                this.InitiatorPortField = value;
            }
        }
        
        /// <summary>
        /// This element specifies the FCP target port that the reservation is linked to, in WWPN format.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("target-port")]
        public string TargetPort {
            get {
                return this.TargetPortField;
            }
            set {
                this.TargetPortField = value;
            }
        }
        
        /// <summary>
        /// The FCP address of the third-party initiator port that made the reservation.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("third-party-initiator-port")]
        public string ThirdPartyInitiatorPort {
            get {
                return this.ThirdPartyInitiatorPortField;
            }
            set {
                this.ThirdPartyInitiatorPortField = value;
            }
        }
    }
}
