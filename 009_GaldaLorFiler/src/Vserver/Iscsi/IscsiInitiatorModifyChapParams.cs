namespace GaldaLor.Filer.Vserver.Iscsi {
    using System = global::System;
    using System;
    
    /// <summary>
    /// Modifies the CHAP (Challenge Handshake Authentication Protocol) parameters related to an initiator.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("iscsi-initiator-modify-chap-params")]
    public partial class IscsiInitiatorModifyChapParams : GaldaLor.NaApi<IscsiInitiatorModifyChapParamsResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RadiusSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RemoveOutboundSpecified;
        
        /// <summary>
        /// Takes either an index or a name, both passed as a string.
        /// </summary>
        private string InitiatorField;
        
        /// <summary>
        /// Outbound credentials let the initiator verify the target, which makes CHAP mutual. The
        /// inbound UserName and Password are what the target checks.
        /// </summary>
        private string OutboundPasswordField;
        
        private string OutboundUserNameField;
        
        /// <summary>
        /// Passwords travel as plain element text in the serialized request, so any serialized copy
        /// holds them.
        /// </summary>
        private string PasswordField;
        
        private System.Nullable<bool> RadiusField;
        
        /// <summary>
        /// Any assignment sets RemoveOutboundSpecified, so the element is written even when its
        /// value is false.
        /// </summary>
        private System.Nullable<bool> RemoveOutboundField;
        
        private string UserNameField;
        
        /// <summary>
        /// Index or name of the initiator entry.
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
        
        /// <summary>
        /// Outbound password used in CHAP authentication between target and initiator.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("outbound-password")]
        public string OutboundPassword {
            get {
                return this.OutboundPasswordField;
            }
            set {
                this.OutboundPasswordField = value;
            }
        }
        
        /// <summary>
        /// Outbound user name used in CHAP authentication between target and initiator.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("outbound-user-name")]
        public string OutboundUserName {
            get {
                return this.OutboundUserNameField;
            }
            set {
                this.OutboundUserNameField = value;
            }
        }
        
        /// <summary>
        /// Password for initiator's authentication into the storage system.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("password")]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                this.PasswordField = value;
            }
        }
        
        /// <summary>
        /// indicates if the parameters belong to RADIUS.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("radius")]
        public System.Nullable<bool> Radius {
            get {
                return this.RadiusField;
            }
            set {
                this.RadiusField = value;
                // Any assignment sets RadiusSpecified, so radius is written once this is touched.
                this.RadiusSpecified = true;
            }
        }
        
        /// <summary>
        /// Remove outbound credentials.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("remove-outbound")]
        public System.Nullable<bool> RemoveOutbound {
            get {
                return this.RemoveOutboundField;
            }
            set {
                this.RemoveOutboundField = value;
                this.RemoveOutboundSpecified = true;
            }
        }
        
        /// <summary>
        /// User name to be supplied by the iSCSI initiator to the storage system for authentication.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("user-name")]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
}
