/*
 * Represents a kerberos-realm-modify request, paired through the generic base with the memberless
 * KerberosRealmModifyResult. It carries the realm and config name, addresses for the KDC, admin,
 * password and Active Directory servers, ports for three of those servers, a clock-skew value, a
 * vendor string and a comment. Four nullable longs (admin-server-port, clock-skew, kdc-port,
 * password-server-port) each have a Specified flag that their setters turn on, so only assigned
 * numbers are written. String members are left out when null, and no value is checked here.
 */
namespace GaldaLor.Filer.Vserver.Kerberos {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Modify an existing Kerberos realm.
    /// </summary>
    [XmlRoot("kerberos-realm-modify")]
    public partial class KerberosRealmModify : GaldaLor.NaApi<KerberosRealmModifyResult> {
        private string AdServerIpField;
        private string AdServerNameField;
        private string AdminServerIpField;
        /// <summary>
        /// Ports are nullable longs, so this class accepts values outside the 0–65535 port range
        /// and writes them to the XML unchanged.
        /// </summary>
        private long? AdminServerPortField;
        /// <summary>
        /// XmlSerializer reads this flag to decide whether admin-server-port is emitted. It is
        /// marked XmlIgnore, so the flag never becomes an element itself.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AdminServerPortSpecified;
        /// <summary>
        /// This class does not fix the unit of clock-skew; it stores whatever number is assigned.
        /// </summary>
        private long? ClockSkewField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClockSkewSpecified;
        private string CommentField;
        private string ConfigNameField;
        /// <summary>
        /// Addresses are held as text with no parsing, so an IPv4 string, an IPv6 string or any
        /// other text passes through unchanged.
        /// </summary>
        private string KdcIpField;
        private long? KdcPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KdcPortSpecified;
        private string KdcVendorField;
        private string PasswordServerIpField;
        private long? PasswordServerPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PasswordServerPortSpecified;
        /// <summary>
        /// Nothing here requires the realm to be set; a null realm is simply omitted from the
        /// request.
        /// </summary>
        private string RealmField;
        /// <summary>
        /// Element ad-server-ip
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
        /// Element ad-server-name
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
        /// Element admin-server-ip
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
        /// Element admin-server-port
        /// </summary>
        [XmlElement("admin-server-port")]
        public long? AdminServerPort {
            get {
                return this.AdminServerPortField;
            }
            set {
                this.AdminServerPortField = value;
                // The flag is set on every assignment, so setting AdminServerPort = null still
                // marks it present. Reset AdminServerPortSpecified to false to leave it out.
                this.AdminServerPortSpecified = true;
            }
        }
        
        /// <summary>
        /// Element clock-skew
        /// </summary>
        [XmlElement("clock-skew")]
        public long? ClockSkew {
            get {
                return this.ClockSkewField;
            }
            set {
                this.ClockSkewField = value;
                // The same rule applies here: any assignment to ClockSkew marks clock-skew for
                // output.
                this.ClockSkewSpecified = true;
            }
        }
        
        /// <summary>
        /// Element comment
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
        /// Element config-name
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
        /// Element kdc-ip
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
        /// Element kdc-port
        /// </summary>
        [XmlElement("kdc-port")]
        public long? KdcPort {
            get {
                return this.KdcPortField;
            }
            set {
                this.KdcPortField = value;
                // Assigning KdcPort sets KdcPortSpecified whether or not the KDC address is set.
                // The class does not require the two together.
                this.KdcPortSpecified = true;
            }
        }
        
        /// <summary>
        /// Element kdc-vendor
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
        /// Element password-server-ip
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
        /// Element password-server-port
        /// </summary>
        [XmlElement("password-server-port")]
        public long? PasswordServerPort {
            get {
                return this.PasswordServerPortField;
            }
            set {
                this.PasswordServerPortField = value;
                // Marks password-server-port for output on each assignment; this is the last of
                // the four Specified-gated numbers in this request.
                this.PasswordServerPortSpecified = true;
            }
        }
        
        /// <summary>
        /// Element realm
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
}
