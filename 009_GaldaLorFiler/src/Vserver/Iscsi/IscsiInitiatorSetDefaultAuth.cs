namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Sets the iSCSI authentication configuration to be used for all
    /// iSCSI initiators not configured with initiator-specific authentication
    /// configuration information. The existing default authentication
    /// configuration, if one has been set previously, is replaced with
    /// this setting.
    /// <br>
    /// In clustered ONTAP, the default authentication
    /// configuration settings are applicable only on the
    /// vserver. The name of the vserver on which the request is being executed can
    /// be included in the XML for this request or through an XML Tag &lt;vfiler&gt;
    /// in the header of the SOAP message.
    /// <br>
    /// Performance impact: Negligible
    /// <br>
    /// Possible error codes include:
    /// <br>
    /// * The user name parameter is missing or empty.
    /// <br>
    /// * 'radius' parameter is set and RADIUS is not configured for
    /// SCSI authentication.
    /// <br>
    /// * The passwords are too short or too long.
    /// </summary>
    [XmlRoot("iscsi-initiator-set-default-auth")]
    public partial class IscsiInitiatorSetDefaultAuth : NaApi<IscsiInitiatorSetDefaultAuthResult> {
        private string AuthTypeField;
        private string OutboundPasswordField;
        private string OutboundUserNameField;
        private string PasswordField;
        private bool? RadiusField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RadiusSpecified;
        private string UserNameField;
        
        /// <summary>
        /// The type of authentication to use. Possible values and 
        /// their meanings are:
        /// * 'none': iSCSI session establishment happens without authentication.
        /// * 'CHAP': The Challenge-Handshake Authentication Protocol (CHAP)
        /// is used for initiator authentication.
        /// </summary>
        [XmlElement("auth-type")]
        public string AuthType {
            // Each call replaces any earlier default configuration as a whole, so send every value
            // wanted, not only the changed ones. Accepted values are 'none' and 'CHAP'.
            get {
                return this.AuthTypeField;
            }
            set {
                this.AuthTypeField = value;
            }
        }
        
        /// <summary>
        /// The password to be used for Mutual CHAP in iSCSI authentication,
        /// if Mutual CHAP is to be used. This parameter should only be
        /// included in the request if the 'CHAP' value is used
        /// for "auth-type". Leaving this field empty indicates
        /// Mutual CHAP should not be used.
        /// </summary>
        [XmlElement("outbound-password")]
        public string OutboundPassword {
            // Leaving this empty turns Mutual CHAP off. Send it only with auth-type 'CHAP'; a
            // password that is too short or too long is rejected.
            get {
                return this.OutboundPasswordField;
            }
            set {
                this.OutboundPasswordField = value;
            }
        }
        
        /// <summary>
        /// The user name to be used for Mutual CHAP in iSCSI authentication,
        /// if Mutual CHAP information is to be used.  This parameter should only be
        /// included in the request if a value of 'CHAP' is used for
        /// "auth-type" and an "outbound-password" is specified.
        /// </summary>
        [XmlElement("outbound-user-name")]
        public string OutboundUserName {
            // Send only when auth-type is 'CHAP' and outbound-password is also set.
            get {
                return this.OutboundUserNameField;
            }
            set {
                this.OutboundUserNameField = value;
            }
        }
        
        /// <summary>
        /// The password used for authentication.  This parameter should only be
        /// included in the request if the 'CHAP' value is used
        /// for "auth-type".
        /// </summary>
        [XmlElement("password")]
        public string Password {
            // Send only for 'CHAP'. The system checks the length, and a value that is too short or
            // too long returns an error.
            get {
                return this.PasswordField;
            }
            set {
                this.PasswordField = value;
            }
        }
        
        /// <summary>
        /// Whether or not RADIUS iSCSI security protocol should be used
        /// along with the existing iSCSI security protocol for the
        /// connection. If set to 'true', the 'auth-type' will specify
        /// the protocol used to identify the initiator to the target, and
        /// the credentials used to identify the target to the initiator
        /// will be retrieved from the RADIUS server. If set to 'false',
        /// the 'user-name', 'password', and, if 'auth-type' is 'CHAP',
        /// optionally 'outbound-password' and 'outbound-user-name'
        /// parameters will be used for authentication. The default value for
        /// this setting is 'false'.
        /// </summary>
        [XmlElement("radius")]
        public bool? Radius {
            get {
                return this.RadiusField;
            }
            set {
                this.RadiusField = value;
                // Assigning, even null, marks the element as specified under XmlSerializer's
                // NameSpecified convention, and nothing here clears the flag. If it is never
                // assigned, the system default of false applies. With true, the target's
                // credentials come from the RADIUS server, and the request fails if RADIUS is not
                // configured for iSCSI.
                this.RadiusSpecified = true;
            }
        }
        
        /// <summary>
        /// The user name used for authentication.  This parameter should only be
        /// included in the request if the 'CHAP' value is used
        /// for "auth-type".
        /// </summary>
        [XmlElement("user-name")]
        public string UserName {
            // Needed for 'CHAP'; a missing or empty user name is one of the listed errors.
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
    
    [XmlRoot("results")]
    public class IscsiInitiatorSetDefaultAuthResult : ApiResult {}
}
