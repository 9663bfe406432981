/*
 * Builds the request that creates a Kerberos realm configuration, serialized by XmlSerializer into
 * a kerberos-realm-create element. The base type's generic argument pairs it with
 * KerberosRealmCreateResult, which has no fields, so only the call's outcome matters. Server
 * addresses, names, vendor, comment and realm are strings written only when non-null. The four
 * numeric settings are nullable longs: the admin server, KDC and password server ports, and the
 * clock skew. Each has a public Specified field that decides whether its element is written, and
 * the matching property setter turns it on.
 */
namespace GaldaLor.Filer.Cluster.Kerberos {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Create a Kerberos realm configuration.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("kerberos-realm-create")]
    public partial class KerberosRealmCreate : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Kerberos.KerberosRealmCreateResult> {
        private string AdServerIpField;
        private string AdServerNameField;
        private string AdminServerIpField;
        /// <summary>
        /// Backing value for AdminServerPort; an unset port stays null and, with
        /// AdminServerPortSpecified false, produces no admin-server-port element.
        /// </summary>
        private global::System.Nullable<long> AdminServerPortField;
        /// <summary>
        /// XmlSerializer reads this through the Name plus Specified convention, and XmlIgnore keeps
        /// it out of the XML; being public, callers can clear it directly.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AdminServerPortSpecified;
        private global::System.Nullable<long> ClockSkewField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClockSkewSpecified;
        private string CommentField;
        private string ConfigNameField;
        private string KdcIpField;
        private global::System.Nullable<long> KdcPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KdcPortSpecified;
        private string KdcVendorField;
        private string PasswordServerIpField;
        private global::System.Nullable<long> PasswordServerPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PasswordServerPortSpecified;
        private string RealmField;
        
        [System.Xml.Serialization.XmlElementAttribute("ad-server-ip")]
        public string AdServerIp {
            get {
                return this.AdServerIpField;
            }
            set {
                this.AdServerIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ad-server-name")]
        public string AdServerName {
            get {
                return this.AdServerNameField;
            }
            set {
                this.AdServerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("admin-server-ip")]
        public string AdminServerIp {
            get {
                return this.AdminServerIpField;
            }
            set {
                this.AdminServerIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("admin-server-port")]
        public System.Nullable<long> AdminServerPort {
            get {
                return this.AdminServerPortField;
            }
            set {
                this.AdminServerPortField = value;
                // The flag is set on every assignment, so AdminServerPort = null still leaves it
                // true; clear the flag itself to drop the element.
                this.AdminServerPortSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("clock-skew")]
        public System.Nullable<long> ClockSkew {
            get {
                return this.ClockSkewField;
            }
            set {
                this.ClockSkewField = value;
                // Same pattern: assigning ClockSkew = 300 turns ClockSkewSpecified on and yields a
                // clock-skew element holding 300.
                this.ClockSkewSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("config-name")]
        public string ConfigName {
            get {
                return this.ConfigNameField;
            }
            set {
                this.ConfigNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("kdc-ip")]
        public string KdcIp {
            get {
                return this.KdcIpField;
            }
            set {
                this.KdcIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("kdc-port")]
        public System.Nullable<long> KdcPort {
            get {
                return this.KdcPortField;
            }
            set {
                this.KdcPortField = value;
                // KdcPort follows the same rule; the long type carries no range check, so any
                // assigned value is written as is.
                this.KdcPortSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("kdc-vendor")]
        public string KdcVendor {
            get {
                return this.KdcVendorField;
            }
            set {
                this.KdcVendorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("password-server-ip")]
        public string PasswordServerIp {
            get {
                return this.PasswordServerIpField;
            }
            set {
                this.PasswordServerIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("password-server-port")]
        public System.Nullable<long> PasswordServerPort {
            get {
                return this.PasswordServerPortField;
            }
            set {
                this.PasswordServerPortField = value;
                // PasswordServerPort also sets its flag on assignment; within this class, the four
                // setters are the only code that sets a Specified flag.
                this.PasswordServerPortSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("realm")]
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
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///&lt;/results&gt;
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class KerberosRealmCreateResult : GaldaLor.ApiResult {
    }
}
