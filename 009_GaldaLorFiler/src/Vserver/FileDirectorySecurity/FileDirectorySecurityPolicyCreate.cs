/*
 * Request for file-directory-security-policy-create, typed to
 * FileDirectorySecurityPolicyCreateResult, with a policy name and an optional return-record flag.
 */
namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("file-directory-security-policy-create")]
    public partial class FileDirectorySecurityPolicyCreate : NaApi<FileDirectorySecurityPolicyCreateResult> {
        /// <summary>
        /// Raised by the ReturnRecord setter; until then return-record is left out, so a request
        /// whose flag is never set sends only policy-name.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        
        private string policyNameField;
        
        private bool? returnRecordField;
        
        public FileDirectorySecurityPolicyCreate() {
        }
        
        [XmlElement("policy-name")]
        public string PolicyName {
            get {
                return this.policyNameField;
            }
            set {
                this.policyNameField = value;
            }
        }
        
        /// <summary>
        /// bool? and Nullable&lt;bool&gt; are the same type, so this member follows the same
        /// Specified rule as the Nullable&lt;bool&gt; members elsewhere.
        /// </summary>
        [XmlElement("return-record")]
        public bool? ReturnRecord {
            get {
                return this.returnRecordField;
            }
            set {
                this.returnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }
    }
}
