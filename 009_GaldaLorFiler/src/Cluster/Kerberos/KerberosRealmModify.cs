namespace GaldaLor.Filer.Cluster.Kerberos {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <p class="Indent-0">
    /// This API modifies realm data that are associated with a Kerberos realm name
    /// (e.g., MYSPACE.COM). \n
    /// The new data will replace the existing data of the matching Kerberos realm name.
    /// </p>
    /// <p>
    /// <br><b>Available vserver requirements:</b></br>
    /// Supported on vserver clustered.
    /// </p>
    /// </summary>
    [XmlRoot("kerberos-realm-modify")]
    public partial class KerberosRealmModify : NaApi<KerberosRealmModifyResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AdminServerPortSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClockSkewSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KdcPortSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PasswordServerPortSpecified;
        
        /// <summary>
        /// String members go out only when non-null, and nullable numbers go out once assigned. A
        /// call can therefore carry just the fields being changed.
        /// </summary>
        private string AdServerIpField;
        
        private string AdServerNameField;
        
        private string AdminServerIpField;
        
        /// <summary>
        /// Ports are long? even though the documented range is 0 to 65535. Nothing here checks the
        /// range, so 70000 would be sent as is and left to the server. The same holds for KdcPort
        /// and PasswordServerPort.
        /// </summary>
        private long? AdminServerPortField;
        
        /// <summary>
        /// ClockSkew is long? because its documented upper bound, 4294967295, exceeds int.MaxValue,
        /// 2147483647. The value is in minutes; for example, 5 lets the system and KDC clocks
        /// differ by up to 5 minutes.
        /// </summary>
        private long? ClockSkewField;
        
        private string CommentField;
        
        /// <summary>
        /// ConfigName must stay unique among configured realms.
        /// </summary>
        private string ConfigNameField;
        
        /// <summary>
        /// The IP members are plain strings with no format check here. An invalid address is sent
        /// unchanged and left to the server.
        /// </summary>
        private string KdcIpField;
        
        private long? KdcPortField;
        
        /// <summary>
        /// KdcVendor is free text, not an enum, so it must match a value the server accepts
        /// exactly.
        /// </summary>
        private string KdcVendorField;
        
        private string PasswordServerIpField;
        
        private long? PasswordServerPortField;
        
        /// <summary>
        /// Realm selects the realm whose data the new values replace.
        /// </summary>
        private string RealmField;
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the Active Directory Server IP Address, it is a dotted string
        /// such as "1.2.3.4".
        /// </p>
        /// <p>Available in Data ONTAP 8.3 and later.</p>
        /// <p>
        /// <br><b>Note:</b></br>
        /// Since this is an optional field and AD servers could sometimes be
        /// unavailable, ONTAP will attempt to do a dynamic DNS lookup if the field
        /// is empty.
        /// </p>
        /// </summary>
        [XmlElement("ad-server-ip")]
        public string AdServerIp {
            get {
                return this.AdServerIpField;
            }
            set {
                this.AdServerIpField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the Active Directory Server name, e.g., server.
        /// </p>
        /// <p>Available in Data ONTAP 8.3 and later.</p>
        /// </summary>
        [XmlElement("ad-server-name")]
        public string AdServerName {
            get {
                return this.AdServerNameField;
            }
            set {
                this.AdServerNameField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the IP Address of the KDC Administration Server, it is a dotted
        /// string such as "1.2.3.4".
        /// </p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// <p>
        /// <br><b>Note:</b></br>
        /// This is an optional field only required by the <code>passwd</code>
        /// command to change a user's password.
        /// </p>
        /// </summary>
        [XmlElement("admin-server-ip")]
        public string AdminServerIp {
            get {
                return this.AdminServerIpField;
            }
            set {
                this.AdminServerIpField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the Port number of the KDC Administration Server.
        /// </p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// <p>
        /// <br><b>Note:</b></br>
        /// This is an optional field only required by the <code>passwd</code>
        /// command to change a user's password.
        /// </p>
        /// <p>Range: [0..65535]</p>
        /// </summary>
        [XmlElement("admin-server-port")]
        public long? AdminServerPort {
            get {
                return this.AdminServerPortField;
            }
            set {
                this.AdminServerPortField = value;
                // Setting a port to null still raises its flag, so the element is sent with no
                // value.
                this.AdminServerPortSpecified = true;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the maximum allowable difference in minutes between the time on
        /// the Data ONTAP system and the KDC server for successful authentication to
        /// take place.
        /// </p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// <p>Range: [-1..4294967295]</p>
        /// </summary>
        [XmlElement("clock-skew")]
        public long? ClockSkew {
            get {
                return this.ClockSkewField;
            }
            set {
                this.ClockSkewField = value;
                this.ClockSkewSpecified = true;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">A comment that describes the Kerberos realm.</p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// <p>
        /// <br><b>Note:</b></br>
        /// This is an optional field.
        /// </p>
        /// </summary>
        [XmlElement("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Unique configuration name that identifies a newly configured Kerberos Realm.
        /// </p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// </summary>
        [XmlElement("config-name")]
        public string ConfigName {
            get {
                return this.ConfigNameField;
            }
            set {
                this.ConfigNameField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the IP Address of the Key Distribution Center, it is a dotted
        /// string such as "1.2.3.4".
        /// </p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// </summary>
        [XmlElement("kdc-ip")]
        public string KdcIp {
            get {
                return this.KdcIpField;
            }
            set {
                this.KdcIpField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">Specifies the KDC Port number.</p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// <p>Range: [0..65535]</p>
        /// </summary>
        [XmlElement("kdc-port")]
        public long? KdcPort {
            get {
                return this.KdcPortField;
            }
            set {
                this.KdcPortField = value;
                this.KdcPortSpecified = true;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">Specifies the type of KDC.</p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// </summary>
        [XmlElement("kdc-vendor")]
        public string KdcVendor {
            get {
                return this.KdcVendorField;
            }
            set {
                this.KdcVendorField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the IP Address of the Key Password Server, it is a dotted string
        /// such as "1.2.3.4".
        /// </p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// </summary>
        [XmlElement("password-server-ip")]
        public string PasswordServerIp {
            get {
                return this.PasswordServerIpField;
            }
            set {
                this.PasswordServerIpField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the Password Server Port number.
        /// </p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// <p>Range: [0..65535]</p>
        /// </summary>
        [XmlElement("password-server-port")]
        public long? PasswordServerPort {
            get {
                return this.PasswordServerPortField;
            }
            set {
                this.PasswordServerPortField = value;
                this.PasswordServerPortSpecified = true;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">Specifies the Kerberos Realm name.</p>
        /// <p>Available in Data ONTAP 8.2 and later.</p>
        /// </summary>
        [XmlElement("realm")]
        public string Realm {
            get {
                return this.RealmField;
            }
            set {
                this.RealmField = value;
            }
        }
    }
    
    /// <summary>
    /// Results returned by KerberosRealmModify API
    /// </summary>
    [XmlRoot("results")]
    public class KerberosRealmModifyResult : ApiResult {
    }
}
