/*
 * Results shape for file-directory-security-policy-create: ApiResult plus a
 * FileDirectorySecurityPolicy read from the result element.
 */
namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class FileDirectorySecurityPolicyCreateResult : ApiResult {
        
        private FileDirectorySecurityPolicy resultField;
        
        public FileDirectorySecurityPolicyCreateResult() {
        }
        
        /// <summary>
        /// Stays null when the reply carries no result element.
        /// </summary>
        [XmlElement("result")]
        public FileDirectorySecurityPolicy Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
