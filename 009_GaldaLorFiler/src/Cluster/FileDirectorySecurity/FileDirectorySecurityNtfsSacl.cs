// ReSharper disable ClassNeverInstantiated.Global
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.FileDirectorySecurity
{
    [XmlRoot(ElementName = "file-directory-security-ntfs-sacl")]
    public partial class FileDirectorySecurityNtfsSacl : NaSerializable
    {
        /// <summary>
        /// RightsRaw keeps a Specified flag raised by its setter, so rights-raw is written only
        /// after a value has been assigned; on reading, the flag records whether the element was
        /// present.
        /// </summary>
        private long? RightsRawField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RightsRawSpecified;

        [XmlElement(ElementName = "account")]
        public string Account { get; set; }

        /// <summary>
        /// advanced-rights and apply-to are wrapper elements, and each of their
        /// advanced-access-rights or inheritance-level children becomes one string; a missing
        /// wrapper leaves the array null.
        /// </summary>
        [XmlArray("advanced-rights")]
        [XmlArrayItem("advanced-access-rights")]
        public string[] AdvancedRights { get; set; }

        [XmlArray("apply-to")]
        [XmlArrayItem("inheritance-level")]
        public string[] ApplyTo { get; set; }

        [XmlElement(ElementName = "audit-access-type")]
        public string AuditAccessType { get; set; }

        [XmlElement(ElementName = "ntfs-sd")]
        public string NtfsSd { get; set; }

        [XmlElement(ElementName = "readable-access-rights")]
        public string ReadableAccessRights { get; set; }

        /// <summary>
        /// Rights, ReadableAccessRights and RightsRaw map to three separate elements; nothing here
        /// derives one from another.
        /// </summary>
        [XmlElement(ElementName = "rights")]
        public string Rights { get; set; }

        [XmlElement(ElementName = "rights-raw")]
        public long? RightsRaw
        {
            get { return RightsRawField; }
            set
            {
                RightsRawField = value;
                RightsRawSpecified = true;
            }
        }

        [XmlElement(ElementName = "vserver")]
        public string Vserver { get; set; }
    }
}
