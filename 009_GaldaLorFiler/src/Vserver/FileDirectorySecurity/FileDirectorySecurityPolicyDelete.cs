/*
 * Request rooted at file-directory-security-policy-delete that names one policy and pairs with
 * FileDirectorySecurityPolicyDeleteResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    [XmlRoot("file-directory-security-policy-delete")] 
    public partial class FileDirectorySecurityPolicyDelete : NaApi<FileDirectorySecurityPolicyDeleteResult>
    { 
        private string PolicyNameField;
        #region PolicyName
        /// <summary>
        /// A null PolicyName is left out of the serialized request rather than sent as an empty
        /// element.
        /// </summary>
        [XmlElementAttribute("policy-name")] 
        public string PolicyName 
        {
            get
            {
                return this.PolicyNameField;
            }
            set
            {
                this.PolicyNameField = value;
            }
        }
        #endregion
    }
}
