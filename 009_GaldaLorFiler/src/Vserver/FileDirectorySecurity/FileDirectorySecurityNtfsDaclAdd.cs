/*
 * Request that adds one ACE to an NTFS DACL, answered with an empty
 * FileDirectorySecurityNtfsDaclAddResult. It names the security descriptor, account and access
 * type. It carries rights as a Rights string, a RightsRaw number and an AdvancedRights list, plus
 * an ApplyTo list of inheritance levels. Only RightsRaw has a Specified flag; the string and array
 * members are omitted while they are null.
 */
using GaldaLor;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    /// <summary>
    /// This API adds a NTFS DACL (Discretionary Access Control List) ACE (Access
    /// Control Element).
    /// </summary>
    [XmlRoot("file-directory-security-ntfs-dacl-add")]
    public partial class FileDirectorySecurityNtfsDaclAdd : NaApi<FileDirectorySecurityNtfsDaclAddResult>
    {
        private string AccessTypeField;
        private string AccountField;
        private string[] AdvancedRightsField;
        private string[] ApplyToField;
        private string NtfsSdField;
        private string RightsField;
        private long? RightsRawField;
        /// <summary>
        /// Raised by the RightsRaw setter, so rights-raw is sent only after a value has been
        /// assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RightsRawSpecified;
        [XmlElement("access-type")]
        public string AccessType
        {
            get
            {
                return this.AccessTypeField;
            }
            set
            {
                this.AccessTypeField = value;
            }
        }

        [XmlElement("account")]
        public string Account
        {
            get
            {
                return this.AccountField;
            }
            set
            {
                this.AccountField = value;
            }
        }

        /// <summary>
        /// Each string becomes one advanced-access-rights child of the advanced-rights wrapper. For
        /// example, {"a", "b"} writes two children in array order, and an empty array writes an
        /// empty wrapper.
        /// </summary>
        [XmlArray("advanced-rights")]
        [XmlArrayItem("advanced-access-rights")]
        public string[] AdvancedRights
        {
            get
            {
                return this.AdvancedRightsField;
            }
            set
            {
                this.AdvancedRightsField = value;
            }
        }

        /// <summary>
        /// Uses the same wrapper layout as AdvancedRights, with each entry in its own
        /// inheritance-level element inside apply-to.
        /// </summary>
        [XmlArray("apply-to")]
        [XmlArrayItem("inheritance-level")]
        public string[] ApplyTo
        {
            get
            {
                return this.ApplyToField;
            }
            set
            {
                this.ApplyToField = value;
            }
        }

        [XmlElement("ntfs-sd")]
        public string NtfsSd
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

        [XmlElement("rights")]
        public string Rights
        {
            get
            {
                return this.RightsField;
            }
            set
            {
                this.RightsField = value;
            }
        }

        [XmlElement("rights-raw")]
        public long? RightsRaw
        {
            get
            {
                return this.RightsRawField;
            }
            set
            {
                this.RightsRawField = value;
                this.RightsRawSpecified = true;
            }
        }
    }
}
