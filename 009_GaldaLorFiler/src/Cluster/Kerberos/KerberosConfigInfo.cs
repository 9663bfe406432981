/*
 * Holds the Kerberos settings of one interface as a record that XmlSerializer maps to and from a
 * kerberos-config-info element, with one child element per property. String and array properties
 * are written only when non-null. The two nullable flags, Force and IsKerberosEnabled, each have a
 * public Specified field. XmlSerializer reads that field to decide whether to write the element
 * and sets it when it reads one. Assigning through either property sets its Specified field to
 * true, so the same object serves for building requests and for reading replies.
 */
namespace GaldaLor.Filer.Cluster.Kerberos {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Kerberos configuration of an interface.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("kerberos-config-info")]
    public partial class KerberosConfigInfo : GaldaLor.NaSerializable {
        private string AdminPasswordField;
        private string AdminUserNameField;
        /// <summary>
        /// Backing value for Force; whether it reaches the XML depends on ForceSpecified, not on
        /// whether the value is null.
        /// </summary>
        private global::System.Nullable<bool> ForceField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML itself, and XmlSerializer matches it to Force
        /// through the Name plus Specified pattern. It starts false, so a fresh object omits the
        /// force element until Force is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string InterfaceNameField;
        private string IpAddressField;
        private global::System.Nullable<bool> IsKerberosEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsKerberosEnabledSpecified;
        private string KeytabUriField;
        private string OrganizationalUnitField;
        /// <summary>
        /// Serialized as a permitted-enc-types wrapper holding one string element per entry, so two
        /// entries give two string children; a null array omits the wrapper entirely.
        /// </summary>
        private string[] PermittedEncTypesField;
        private string ServicePrincipalNameField;
        private string VserverField;
        
        [System.Xml.Serialization.XmlElementAttribute("admin-password")]
        public string AdminPassword {
            get {
                return this.AdminPasswordField;
            }
            set {
                this.AdminPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("admin-user-name")]
        public string AdminUserName {
            get {
                return this.AdminUserNameField;
            }
            set {
                this.AdminUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("force")]
        public System.Nullable<bool> Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                // Any assignment, null included, marks the element as present; to omit it again,
                // set ForceSpecified back to false.
                this.ForceSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ip-address")]
        public string IpAddress {
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-kerberos-enabled")]
        public System.Nullable<bool> IsKerberosEnabled {
            get {
                return this.IsKerberosEnabledField;
            }
            set {
                this.IsKerberosEnabledField = value;
                // Same rule as Force: setting the property, even to null, flips
                // IsKerberosEnabledSpecified to true.
                this.IsKerberosEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("keytab-uri")]
        public string KeytabUri {
            get {
                return this.KeytabUriField;
            }
            set {
                this.KeytabUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("organizational-unit")]
        public string OrganizationalUnit {
            get {
                return this.OrganizationalUnitField;
            }
            set {
                this.OrganizationalUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("permitted-enc-types")]
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] PermittedEncTypes {
            get {
                return this.PermittedEncTypesField;
            }
            set {
                this.PermittedEncTypesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("service-principal-name")]
        public string ServicePrincipalName {
            get {
                return this.ServicePrincipalNameField;
            }
            set {
                this.ServicePrincipalNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
