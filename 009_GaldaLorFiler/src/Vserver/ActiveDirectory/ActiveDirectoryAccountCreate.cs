using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.ActiveDirectory {
    /// <summary>
    ///
    /// Create CIFS server's computer account in Active Directory. This operation will join the CIFS server to the Active Directory domain.
    /// </summary>
[XmlRoot("active-directory-account-create")]
    public partial class ActiveDirectoryAccountCreate : NaApi<ActiveDirectoryAccountCreateResult> {
        private bool? ForceAccountOverwriteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceAccountOverwriteSpecified;
    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// Specifies the Windows account name to use when creating the CIFS computer account. Account Name restrictions: Cannot be longer than 15 characters.  Account names created for a SVM by default have the form "CIFS_SVM_NAME-D<index>" where index is calculated based on total number of local accounts.

    /// </summary>
        [XmlElement("account-name")]
        public string AccountName { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// The account password for the account to use when creating the computer account in Active Directory.

    /// </summary>
        [XmlElement("admin-password")]
        public string AdminPassword { get; set; }

    /// <summary>
    /// Required property.
    /// <br/>
    /// The Active Directory account to use when creating the computer account in Active Directory.

    /// </summary>
        [XmlElement("admin-username")]
        public string AdminUsername { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    /// Domain to configure the CIFS server in.
/// If this is not provided, the domain configured for the
/// system SVM specifies domain to configure the CIFS server in.

    /// </summary>
        [XmlElement("domain")]
        public string Domain { get; set; }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// If set to true, the computer account for the CIFS server will overwrite the existing account for CIFS server in Active Directory.

    /// </summary>
        [XmlElement("force-account-overwrite")]
        public bool? ForceAccountOverwrite {
            // Reading ForceAccountOverwrite leaves its flag untouched, so only a set puts
            // force-account-overwrite on the wire.
            get {
                return this.ForceAccountOverwriteField;
            }
            // Per the description, true replaces an existing computer account in Active Directory,
            // so set it deliberately.
            set {
                this.ForceAccountOverwriteField = value;
                // XmlSerializer writes force-account-overwrite only while this flag is true.
                // Assigning false still raises it and sends an explicit false, so leave the
                // property unassigned to keep the element out. The string members of this class
                // have no flag and are left out whenever they are null.
                this.ForceAccountOverwriteSpecified = true;
            }
        }

    /// <summary>
    /// <i>Optional</i> property.
    /// <br/>
    ///
    /// Specifies the name of the Organizational Unit (OU) within the Windows Active Directory domain that the CIFS server's computer account will be associated with when creating a new account. The OU name string uses a slash character to separate nested OU names within the hierarchy, and the order of specifying the OU hierarchy is from the lowest level to the highest level, for example, "CN=Computers,DC=MyDomain,DC=Com". The OU CN=Computers container exists by default, and if the organization unit is not specified during the creation of the new computer account, the CIFS server will be created by default in the "CN=Computers,<domain-partition" container of the Windows Active Directory domain.

    /// </summary>
        [XmlElement("organizational-unit")]
        public string OrganizationalUnit { get; set; }

    }

    /// <summary>
    /// Result for the <see cref="ActiveDirectoryAccountCreate"/> API.
/// </summary>
/// <seealso cref="ActiveDirectoryAccountCreate"/>
    [XmlRoot("results")]
    public class ActiveDirectoryAccountCreateResult : ApiResult {
    }
}
