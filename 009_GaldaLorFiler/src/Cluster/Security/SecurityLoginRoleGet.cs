/*
 * Carries a single login role lookup to the filer API and back as XML. The request class writes
 * its four optional elements under a security-login-role-get root, and its NaApi type argument
 * ties it to the reply class below, which reads one attributes element from a results root.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Security
{
	[XmlRootAttribute("security-login-role-get")]
    public partial class SecurityLoginRoleGet : NaApi<SecurityLoginRoleGetResult>
    {
        private string CommandDirectoryNameField;
        private SecurityLoginRoleInfo DesiredAttributesField;
        private string RoleNameField;
        private string VserverField;
        [XmlElementAttribute("command-directory-name")]
        public string CommandDirectoryName
        {
            get { return this.CommandDirectoryNameField; }
            set { this.CommandDirectoryNameField = value; }
        }

        /// <summary>
        /// DesiredAttributes takes the same SecurityLoginRoleInfo type that the reply returns in
        /// Attributes. Any of these reference properties left null is left out of the XML.
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public SecurityLoginRoleInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        [XmlElementAttribute("role-name")]
        public string RoleName
        {
            get { return this.RoleNameField; }
            set { this.RoleNameField = value; }
        }

        [XmlElementAttribute("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }

    [XmlRootAttribute("results")]
    public partial class SecurityLoginRoleGetResult : ApiResult
    {
        private SecurityLoginRoleInfo AttributesField;
        [XmlElementAttribute("attributes")]
        public SecurityLoginRoleInfo Attributes
        {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
