/*
 * Holds one Active Directory account record as five strings that XmlSerializer reads from and
 * writes to the active-directory-account-config element. Each property stores and returns its own
 * field without checks or conversion.
 */
namespace GaldaLor.Filer.Cluster.ActiveDirectory {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Active Directory account information
    /// </summary>

    [XmlRoot("active-directory-account-config")]
    public partial class ActiveDirectoryAccountConfig : global::GaldaLor.NaSerializable
    {
        /// <summary>
        /// These fields stay null until they are set or filled by deserialization, and
        /// XmlSerializer writes no element for a property whose value is null.
        /// </summary>
        private string AccountNameField;
        private string DomainField;
        private string DomainWorkgroupField;
        private string OrganizationalUnitField;
        private string VserverField;

        /// <summary>
        /// Account name
        /// </summary>
        
        [XmlElement("account-name")]
        public string AccountName {
            // The XML element name comes from the XmlElement attribute, so renaming this property
            // leaves the wire format unchanged.
            get { return AccountNameField; }
            set { AccountNameField = value; }
        }
        
        /// <summary>
        /// Account domain
        /// </summary>
        
        [XmlElement("domain")]
        public string Domain {
            get { return DomainField; }
            set { DomainField = value; }
        }
        
        /// <summary>
        /// Workgroup
        /// </summary>
        
        [XmlElement("domain-workgroup")]
        public string DomainWorkgroup {
            get { return DomainWorkgroupField; }
            set { DomainWorkgroupField = value; }
        }
        
        /// <summary>
        /// Account organizational unit
        /// </summary>
        
        [XmlElement("organizational-unit")]
        public string OrganizationalUnit {
            get { return OrganizationalUnitField; }
            set { OrganizationalUnitField = value; }
        }
        
        /// <summary>
        /// The owning Vserver
        /// </summary>
        
        [XmlElement("vserver")]
        public string Vserver {
            get { return VserverField; }
            // An empty string is still written as an empty vserver element, while null leaves the
            // element out.
            set { VserverField = value; }
        }
    }
}
