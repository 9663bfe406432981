/*
 * Holds per-vserver Kerberos configuration as one kerberos-config-info XML element, used as a
 * NaSerializable payload. It combines identity strings (vserver, interface name, IP address,
 * service principal name, organizational unit), an admin user name and password, a keytab URI, a
 * list of permitted encryption types and two nullable flags. Every member is a stored value with
 * no validation. Force and IsKerberosEnabled follow the Specified pattern, while the strings and
 * the array are omitted from the XML when null.
 */
namespace GaldaLor.Filer.Vserver.Kerberos {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The Config Information is a per SVM(PE) object. Confiuration of Kerberos realms, Kerberos NFS credentials,  DNS Domain Locations for services from Active Directory,  SSPI for CIFS, Logging level and See Also
    /// </summary>
    [XmlRoot("kerberos-config-info")]
    public partial class KerberosConfigInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// The password is an ordinary string member. Like every other string here, it is written
        /// as element text when set and omitted when null.
        /// </summary>
        private string AdminPasswordField;
        private string AdminUserNameField;
        private bool? ForceField;
        /// <summary>
        /// XmlSerializer writes force only while this flag is true. XmlIgnore keeps the flag out of
        /// the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string InterfaceNameField;
        /// <summary>
        /// Kept as text; the class does not parse or check the address format.
        /// </summary>
        private string IpAddressField;
        private bool? IsKerberosEnabledField;
        /// <summary>
        /// This flag is separate from the value itself. IsKerberosEnabled can be true, false or
        /// null, but whether is-kerberos-enabled is emitted depends only on this flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsKerberosEnabledSpecified;
        private string KeytabUriField;
        private string OrganizationalUnitField;
        /// <summary>
        /// Serialized as a permitted-enc-types wrapper with one string child per entry. An empty
        /// array still writes the empty wrapper; a null array writes nothing.
        /// </summary>
        private string[] PermittedEncTypesField;
        private string ServicePrincipalNameField;
        private string VserverField;
        /// <summary>
        /// Element admin-password
        /// </summary>
        [XmlElement("admin-password")]
        public string AdminPassword {
            get {
                return this.AdminPasswordField;
            }
            set {
                this.AdminPasswordField = value;
            }
        }
        
        /// <summary>
        /// Element admin-user-name
        /// </summary>
        [XmlElement("admin-user-name")]
        public string AdminUserName {
            get {
                return this.AdminUserNameField;
            }
            set {
                this.AdminUserNameField = value;
            }
        }
        
        /// <summary>
        /// Element force
        /// </summary>
        [XmlElement("force")]
        public bool? Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                // Any assignment, null included, sets the flag. Clearing force means setting
                // ForceSpecified back to false.
                this.ForceSpecified = true;
            }
        }
        
        /// <summary>
        /// Element interface-name
        /// </summary>
        [XmlElement("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
        
        /// <summary>
        /// Element ip-address
        /// </summary>
        [XmlElement("ip-address")]
        public string IpAddress {
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
        
        /// <summary>
        /// Element is-kerberos-enabled
        /// </summary>
        [XmlElement("is-kerberos-enabled")]
        public bool? IsKerberosEnabled {
            get {
                return this.IsKerberosEnabledField;
            }
            set {
                this.IsKerberosEnabledField = value;
                // As with Force, this setter marks the value as present whatever is assigned.
                this.IsKerberosEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Element keytab-uri
        /// </summary>
        [XmlElement("keytab-uri")]
        public string KeytabUri {
            get {
                return this.KeytabUriField;
            }
            set {
                this.KeytabUriField = value;
            }
        }
        
        /// <summary>
        /// Element organizational-unit
        /// </summary>
        [XmlElement("organizational-unit")]
        public string OrganizationalUnit {
            get {
                return this.OrganizationalUnitField;
            }
            set {
                this.OrganizationalUnitField = value;
            }
        }
        
        /// <summary>
        /// Element permitted-enc-types
        /// </summary>
        [XmlArray("permitted-enc-types")]
        [XmlArrayItem("string")]
        public string[] PermittedEncTypes {
            get {
                return this.PermittedEncTypesField;
            }
            set {
                this.PermittedEncTypesField = value;
            }
        }
        
        /// <summary>
        /// Element service-principal-name
        /// </summary>
        [XmlElement("service-principal-name")]
        public string ServicePrincipalName {
            get {
                return this.ServicePrincipalNameField;
            }
            set {
                this.ServicePrincipalNameField = value;
            }
        }
        
        /// <summary>
        /// Element vserver
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                // Vserver is a plain string that this class does not require. A null leaves the
                // element out.
                this.VserverField = value;
            }
        }
    }
}
