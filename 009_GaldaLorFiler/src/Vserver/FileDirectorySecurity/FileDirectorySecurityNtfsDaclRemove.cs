namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Removes the Access Control Entry specified by the account from specified NTFS security descriptor.
    /// <br>
    /// Performance impact: Low
    /// <br>
    /// Failure scenarios:
    /// * User requesting the changes does not have WRITE_DACL permissions on the object.
    /// * The filename does not belong to either flexible volumes.
    /// * The identified access control entry does not exist in this NTFS security descriptor.
    /// </summary>
    [XmlRoot("file-directory-security-ntfs-dacl-remove")]
    public partial class FileDirectorySecurityNtfsDaclRemove : NaApi<FileDirectorySecurityNtfsDaclRemoveResult> {
        private string AccessTypeField;
        private string AccountField;
        private string NtfsSdField;
        
        /// <summary>
        /// Type of access for the ACE.
        /// <br>
        /// Possible values:
        /// <ul>
        /// <li> access_allow </li>
        /// <li> access_deny </li>
        /// </ul>
        /// </summary>
        [XmlElement("access-type")]
        public string AccessType {
            // "access_allow" or "access_deny". Together with account this identifies the entry, so
            // an allow entry and a deny entry for one account are removed separately.
            get {
                return this.AccessTypeField;
            }
            set {
                this.AccessTypeField = value;
            }
        }
        
        /// <summary>
        /// Account for the ACE
        /// <br>
        /// </summary>
        [XmlElement("account")]
        public string Account {
            get {
                return this.AccountField;
            }
            set {
                this.AccountField = value;
            }
        }
        
        /// <summary>
        /// Name of the NTFS security descriptor.
        /// </summary>
        [XmlElement("ntfs-sd")]
        public string NtfsSd {
            // The identified entry must exist in this descriptor, and the requester needs
            // WRITE_DACL on the object, or the request fails.
            get {
                return this.NtfsSdField;
            }
            set {
                this.NtfsSdField = value;
            }
        }
    }
    
    [XmlRoot("results")]
    public class FileDirectorySecurityNtfsDaclRemoveResult : ApiResult {}
}
