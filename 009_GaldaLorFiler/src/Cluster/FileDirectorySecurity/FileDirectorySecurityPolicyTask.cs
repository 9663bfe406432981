namespace GaldaLor.Filer.Cluster.FileDirectorySecurity
{
    /// <summary>
    /// Information about a security task, a combination of a security policy
    /// and a file or directory object name.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("file-directory-security-policy-task")]
    public partial class FileDirectorySecurityPolicyTask : GaldaLor.NaSerializable
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TaskIndexNumberSpecified;

        /// <summary>
        /// Only TaskIndexNumber carries a Specified flag. The string fields and NtfsSd are left out
        /// of the XML whenever they are null.
        /// </summary>
        private string AccessControlField;

        private string NtfsModeField;

        private string[] NtfsSdField;

        private string PathField;

        private string PolicyNameField;

        private string SecurityTypeField;

        /// <summary>
        /// Nullable so that an unset index is left out rather than sent as 0.
        /// </summary>
        private int? TaskIndexNumberField;

        private string VserverField;

        /// <summary>
        /// Access control for the security task.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("access-control")]
        public string AccessControl
        {
            get
            {
                return this.AccessControlField;
            }
            set
            {
                this.AccessControlField = value;
            }
        }

        /// <summary>
        /// NTFS mode of the security task take into account by
        /// UNIX and NTFS security descriptor.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ntfs-mode")]
        public string NtfsMode
        {
            get
            {
                return this.NtfsModeField;
            }
            set
            {
                this.NtfsModeField = value;
            }
        }

        /// <summary>
        /// View of the NTFS Security Descriptor on the Security style volume.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("ntfs-sd")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("file-security-ntfs-sd")]
        public string[] NtfsSd
        {
            get
            {
                return this.NtfsSdField;
            }
            set
            {
                // Written as an ntfs-sd wrapper with one file-security-ntfs-sd element per string.
                // A null array writes no wrapper; an empty array writes an empty one.
                this.NtfsSdField = value;
            }
        }

        /// <summary>
        /// Directory or file path for which security task will
        /// be associated.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path
        {
            get
            {
                return this.PathField;
            }
            set
            {
                this.PathField = value;
            }
        }

        /// <summary>
        /// Name of the security policy.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("policy-name")]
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

        /// <summary>
        /// Type of the security descriptor present on the security
        /// style volume of the file or directory.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("security-type")]
        public string SecurityType
        {
            get
            {
                return this.SecurityTypeField;
            }
            set
            {
                this.SecurityTypeField = value;
            }
        }

        /// <summary>
        /// Display the task identified by this index number.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("task-index-number")]
        public int? TaskIndexNumber
        {
            get
            {
                return this.TaskIndexNumberField;
            }
            set
            {
                this.TaskIndexNumberField = value;
                // Any assignment, null included, sets the Specified flag that decides whether
                // task-index-number is written. The setter never clears it.
                this.TaskIndexNumberSpecified = true;
            }
        }

        /// <summary>
        /// Name of the vserver for which security task will
        /// be associated.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
