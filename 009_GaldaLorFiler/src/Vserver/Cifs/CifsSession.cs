namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information about a CIFS session.
    /// </summary>
    [XmlRoot("cifs-session")]
    public partial class CifsSession : NaSerializable {
        private string AddressField;
        private string AuthMechanismField;
        private string ConnectedTimeField;
        private long? ConnectionIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConnectionIdSpecified;
        private string ContinuouslyAvailableField;
        private decimal? FilesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesSpecified;
        private string IdleTimeField;
        private bool? IsSessionSignedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSessionSignedSpecified;
        private string LifAddressField;
        private string NetbiosNameField;
        private string NodeField;
        private decimal? OtherField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OtherSpecified;
        private string ProtocolVersionField;
        private decimal? SessionIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionIdSpecified;
        private long? SharesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SharesSpecified;
        private string SmbEncryptionStatusField;
        private string UnixUserField;
        private string UserTypeField;
        private string VserverField;
        private string WindowsUserField;
        
        /// <summary>
        /// Address of CIFS client session.
        /// </summary>
        [XmlElement("address")]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        /// <summary>
        /// CIFS client authentication mechanism.  Possible
        /// values are: "kerberized", "ntlmssp".
        /// </summary>
        [XmlElement("auth-mechanism")]
        public string AuthMechanism {
            // Either "kerberized" or "ntlmssp".
            get {
                return this.AuthMechanismField;
            }
            set {
                this.AuthMechanismField = value;
            }
        }
        
        /// <summary>
        /// Time when this connection was established.  
        /// This value has a time stamp format: "2011-07-22T05:08:05-07:00"
        /// </summary>
        [XmlElement("connected-time")]
        public string ConnectedTime {
            // Kept as the raw timestamp string with its UTC offset; nothing here parses it.
            get {
                return this.ConnectedTimeField;
            }
            set {
                this.ConnectedTimeField = value;
            }
        }
        
        /// <summary>
        /// CIFS session connection-id.
        /// </summary>
        [XmlElement("connection-id")]
        public long? ConnectionId {
            get {
                return this.ConnectionIdField;
            }
            set {
                this.ConnectionIdField = value;
                // A long, the same type CifsSessionFileClose.ConnectionId takes. The setter marks
                // it as specified.
                this.ConnectionIdSpecified = true;
            }
        }
        
        /// <summary>
        /// Is session continuously available.  Possible values: [true, false]
        /// </summary>
        [XmlElement("continuously-available")]
        public string ContinuouslyAvailable {
            // The text "true" or "false" rather than a bool, so compare it as a string; bool.Parse
            // throws on any other text.
            get {
                return this.ContinuouslyAvailableField;
            }
            set {
                this.ContinuouslyAvailableField = value;
            }
        }
        
        /// <summary>
        /// The amount of open files under this session on the vserver
        /// </summary>
        [XmlElement("files")]
        public decimal? Files {
            get {
                return this.FilesField;
            }
            set {
                this.FilesField = value;
                // Count of open files in this session, held as decimal; the setter marks it as
                // specified.
                this.FilesSpecified = true;
            }
        }
        
        /// <summary>
        /// Amount of time since a request was last received from
        /// this CIFS session.  This time string has a format like "0h 0m 3s"
        /// which implies 0hrs 0minutes 3seconds
        /// </summary>
        [XmlElement("idle-time")]
        public string IdleTime {
            // Text such as "1h 2m 5s", which is 3725 seconds (3600 + 120 + 5). It is not parsed
            // here.
            get {
                return this.IdleTimeField;
            }
            set {
                this.IdleTimeField = value;
            }
        }
        
        /// <summary>
        /// 
        /// Indicates whether the CIFS session is signed.
        /// </summary>
        [XmlElement("is-session-signed")]
        public bool? IsSessionSigned {
            get {
                return this.IsSessionSignedField;
            }
            set {
                this.IsSessionSignedField = value;
                // Assigning marks IsSessionSignedSpecified, even for null.
                this.IsSessionSignedSpecified = true;
            }
        }
        
        /// <summary>
        /// The address of the network interface being used for this
        /// CIFS session
        /// </summary>
        [XmlElement("lif-address")]
        public string LifAddress {
            get {
                return this.LifAddressField;
            }
            set {
                this.LifAddressField = value;
            }
        }
        
        /// <summary>
        /// NetBIOS name of the CIFS client.
        /// </summary>
        [XmlElement("netbios-name")]
        public string NetbiosName {
            get {
                return this.NetbiosNameField;
            }
            set {
                this.NetbiosNameField = value;
            }
        }
        
        /// <summary>
        /// The name of the node being used for this
        /// CIFS session
        /// </summary>
        [XmlElement("node")]
        public string Node {
            // Pass this node to CifsSessionFileClose together with session-id and a file-id.
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Amount of other information from this CIFS session.
        /// </summary>
        [XmlElement("other")]
        public decimal? Other {
            get {
                return this.OtherField;
            }
            set {
                this.OtherField = value;
                this.OtherSpecified = true;
            }
        }
        
        /// <summary>
        /// CIFS session protocol version.
        /// </summary>
        [XmlElement("protocol-version")]
        public string ProtocolVersion {
            get {
                return this.ProtocolVersionField;
            }
            set {
                this.ProtocolVersionField = value;
            }
        }
        
        /// <summary>
        /// CIFS session session-id.
        /// </summary>
        [XmlElement("session-id")]
        public decimal? SessionId {
            get {
                return this.SessionIdField;
            }
            set {
                this.SessionIdField = value;
                // A decimal, matching CifsSessionFileClose.SessionId, so ids beyond the range of
                // long still fit. The setter marks it as specified.
                this.SessionIdSpecified = true;
            }
        }
        
        /// <summary>
        /// The amount of of connected shares.
        /// </summary>
        [XmlElement("shares")]
        public long? Shares {
            get {
                return this.SharesField;
            }
            set {
                this.SharesField = value;
                // Number of shares connected in this session; the setter marks it as specified.
                this.SharesSpecified = true;
            }
        }
        
        /// <summary>
        /// SMB3.0 encryption state
        /// </summary>
        [XmlElement("smb-encryption-status")]
        public string SmbEncryptionStatus {
            // The SMB 3.0 encryption state as text; no fixed set of values is listed.
            get {
                return this.SmbEncryptionStatusField;
            }
            set {
                this.SmbEncryptionStatusField = value;
            }
        }
        
        /// <summary>
        /// The UNIX user which this CIFS session is mapped to.
        /// </summary>
        [XmlElement("unix-user")]
        public string UnixUser {
            get {
                return this.UnixUserField;
            }
            set {
                this.UnixUserField = value;
            }
        }
        
        /// <summary>
        /// CIFS session authenticated user-type.
        /// </summary>
        [XmlElement("user-type")]
        public string UserType {
            get {
                return this.UserTypeField;
            }
            set {
                this.UserTypeField = value;
            }
        }
        
        /// <summary>
        /// The Vserver on which this CIFS session resides.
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
        
        /// <summary>
        /// CIFS session windows user.
        /// </summary>
        [XmlElement("windows-user")]
        public string WindowsUser {
            get {
                return this.WindowsUserField;
            }
            set {
                this.WindowsUserField = value;
            }
        }
    }
}
