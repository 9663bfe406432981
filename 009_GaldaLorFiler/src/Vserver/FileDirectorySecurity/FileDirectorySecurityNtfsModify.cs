namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Modify the complete NTFS security descriptor or its individual owner, group and control fields.
    ///This API is applicable to files as well as directory.
    ///</summary>
    [XmlRoot("file-directory-security-ntfs-modify")]
    public partial class FileDirectorySecurityNtfsModify : NaApi<FileDirectorySecurityNtfsModifyResult> {
        private long? ControlFlagsRawField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ControlFlagsRawSpecified;
        private string GroupField;
        private string NtfsSdField;
        private string OwnerField;
        
        /// <summary>
        ///State of the NTFS-style ACL attached to the given directory.
        ///</summary>
        [XmlElement("control-flags-raw")]
        public long? ControlFlagsRaw {
            // The control flags travel as a raw number, not as parsed flags.
            get {
                return this.ControlFlagsRawField;
            }
            set {
                this.ControlFlagsRawField = value;
                // A nullable type lets the element be left out. Any assignment, including null,
                // marks it specified.
                this.ControlFlagsRawSpecified = true;
            }
        }
        
        /// <summary>
        ///Entity detail having accessing rights of this security descriptor.
        ///one of the fields can be optional.
        ///If this is missing we will keep existing one.
        ///</summary>
        [XmlElement("group")]
        public string Group {
            // Leave this null to keep the existing group. With XmlSerializer a null string omits
            // the element.
            get {
                return this.GroupField;
            }
            set {
                this.GroupField = value;
            }
        }
        
        /// <summary>
        ///Security descriptor, in the human-readable format.
        ///For a description of this format, please refer
        ///to the section <a href="#ntfsacl"><b>NTFS Access Control List</b></a>.
        ///</summary>
        [XmlElement("ntfs-sd")]
        public string NtfsSd {
            // The descriptor text is sent unparsed, so format errors are reported by the
            // interface's response, not here.
            get {
                return this.NtfsSdField;
            }
            set {
                this.NtfsSdField = value;
            }
        }
        
        /// <summary>
        ///Entity detail having accessing rights of this security descriptor.
        ///one of the fields can be optional.
        ///If this is missing we will keep existing one.
        ///</summary>
        [XmlElement("owner")]
        public string Owner {
            // The same rule as Group applies: null keeps the current owner.
            get {
                return this.OwnerField;
            }
            set {
                this.OwnerField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>file-directory-security-ntfs-modify</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class FileDirectorySecurityNtfsModifyResult : ApiResult {
    }
}
