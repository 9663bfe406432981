/*
 * Request that adds a task to a file and directory security policy, paired with an empty
 * FileDirectorySecurityPolicyTaskAddResult. It carries the policy name, path, security type, NTFS
 * mode, access control, a list of NTFS security descriptors and a task index number. Only
 * TaskIndexNumber has a Specified flag; every other member is written when it is non-null.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    /// <summary>
    /// This API adds a security policy task.
    /// </summary>
    [XmlRoot("file-directory-security-policy-task-add")]
    public partial class FileDirectorySecurityPolicyTaskAdd : NaApi<FileDirectorySecurityPolicyTaskAddResult>
    {
        private string AccessControlField;
        private string NtfsModeField;
        private string[] NtfsSdField;
        private string PathField;
        private string PolicyNameField;
        private string SecurityTypeField;
        /// <summary>
        /// Declared as int?, so the index is limited to 2,147,483,647.
        /// </summary>
        private int? TaskIndexNumberField;
        /// <summary>
        /// Stays false until TaskIndexNumber is assigned, which keeps task-index-number out of the
        /// XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TaskIndexNumberSpecified;
        [XmlElement("access-control")]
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

        [XmlElement("ntfs-mode")]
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
        /// Unlike the single ntfs-sd string of the DACL add request, this is an array. Each entry
        /// becomes a file-security-ntfs-sd child inside one ntfs-sd wrapper, so two names yield two
        /// children.
        /// </summary>
        [XmlArray("ntfs-sd")]
        [XmlArrayItem("file-security-ntfs-sd")]
        public string[] NtfsSd
        {
            get
            {
                return this.NtfsSdField;
            }
            set
            {
                this.NtfsSdField = value;
            }
        }

        [XmlElement("path")]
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

        [XmlElement("policy-name")]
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

        [XmlElement("security-type")]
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

        [XmlElement("task-index-number")]
        public int? TaskIndexNumber
        {
            get
            {
                return this.TaskIndexNumberField;
            }
            set
            {
                // Assigning null still raises the flag here.
                this.TaskIndexNumberField = value;
                this.TaskIndexNumberSpecified = true;
            }
        }
    }
}
