namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Removes an Access Control Entry specified by the account and AuditAccessType arguments from the
    /// file or directory's NTFS SACL.
    /// <br>
    /// Changes to NTFS Security Descriptors require additional downstream processing.  If downstream
    /// processing produces an ACL that is too large to be serialized by Data ONTAP, an error is returned:
    /// EPERMINTERNAL "NTFS Security Descriptors are too large due to permissions inheritance or other reasons.
    /// Reduce the number of changes made to the inherited file or directory."
    /// Reduce the generated NTFS Security Descriptor by splitting large numbers of unique acls on the parent
    /// or removing merged acls.
    /// <br>
    /// Performance impact: Low
    /// <br>
    /// Failure scenarios:
    /// * User requesting the changes does not have WRITE_DACL permissions on the object.
    /// * The filename does not belong to either flexible volumes.
    /// * Identified access control entry does not exist in this file or directory's ntfs SACL.
    /// </summary>
    [XmlRoot("file-directory-security-ntfs-sacl-remove")]
    public partial class FileDirectorySecurityNtfsSaclRemove : NaApi<FileDirectorySecurityNtfsSaclRemoveResult> {
        private string AccountField;
        private string AuditAccessTypeField;
        private string NtfsSdField;
        
        /// <summary>
        /// Account for the ACE to be removed
        /// <br>
        /// </summary>
        [XmlElement("account")]
        public string Account {
            // Account and audit-access-type together pick the entry to remove; if no entry matches
            // both, the request fails.
            get {
                return this.AccountField;
            }
            set {
                this.AccountField = value;
            }
        }
        
        /// <summary>
        /// Type of access for which auditing is ot be configured.
        /// <br>
        /// Possible values:
        /// <ul>
        /// <li> "SUCCESS" </li>
        /// <li> "FAILURE" </li>
        /// </ul>
        /// </summary>
        [XmlElement("audit-access-type")]
        public string AuditAccessType {
            // Only "SUCCESS" or "FAILURE". An account audited for both types needs one call per
            // type.
            get {
                return this.AuditAccessTypeField;
            }
            set {
                this.AuditAccessTypeField = value;
            }
        }
        
        /// <summary>
        /// Name of the NTFS security descriptor.
        /// </summary>
        [XmlElement("ntfs-sd")]
        public string NtfsSd {
            // The requester needs WRITE_DACL on the object. A change that makes the resulting
            // descriptor too large to serialize returns EPERMINTERNAL.
            get {
                return this.NtfsSdField;
            }
            set {
                this.NtfsSdField = value;
            }
        }
    }
    
    [XmlRoot("results")]
    public class FileDirectorySecurityNtfsSaclRemoveResult : ApiResult {}
}
