using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    /// <summary>
    /// DEPRECATED
    /// Settings of security policy applied using file-directory-security-set
    /// API.
    /// </summary>
    [XmlRoot("file-directory-security-set")]
    public partial class FileDirectorySecuritySet : NaApi<FileDirectorySecuritySetResult>
    {
        private string PolicyNameField;

        /// <summary>
        /// Name of the policy which is to be applied
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get { return PolicyNameField; }
            set { PolicyNameField = value; }
        }
    }

    /// <summary>
    /// Results for the FileDirectorySecuritySet.
    /// </summary>
    [XmlRoot("results")]
    public class FileDirectorySecuritySetResult : ApiResult
    {
    }

    /// <summary>
    /// Lists information for file-directory-security-policy-task-get-iter
    /// API.
    /// </summary>
    [XmlRoot("file-directory-security-policy-task-get-iter")]
    public partial class FileDirectorySecurityPolicyTaskGetIter : NaApi<FileDirectorySecurityPolicyTaskGetIterResult>
    {
        private FileDirectorySecurityPolicyTask DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FileDirectorySecurityPolicyTask QueryField;
        private string TagField;

        /// <summary>
        /// Ioctl desired Attributes
        /// </summary>
        [XmlElement("desired-attributes")]
        public FileDirectorySecurityPolicyTask DesiredAttributes
        {
            // The fields set on this template choose which task fields come back.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// Maximum number of records to be returned
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // The setter raises MaxRecordsSpecified, so any assignment is sent.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// Ioctl Query Element to filter a subset of results.
        /// </summary>
        [XmlElement("query")]
        public FileDirectorySecurityPolicyTask Query
        {
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// Tag returned from previous API call which identifies the records
        /// returned in the last call.  When tag is not supplied, records are
        /// returned starting from the beginning.  This enables the client to
        /// request chunks or your results at a time until all results have been
        /// retrieved.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Pass the previous result's NextTag here. Null starts from the first record.
            get { return TagField; }
            set { TagField = value; }
        }
    }

    /// <summary>
    /// Results for the FileDirectorySecurityPolicyTaskGetIter.
    /// </summary>
    [XmlRoot("results")]
    public partial class FileDirectorySecurityPolicyTaskGetIterResult : ApiResult
    {
        private FileDirectorySecurityPolicyTask[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

        /// <summary>
        /// Number of records returned for file-directory-security-policy-task.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("file-directory-security-policy-task")]
        public FileDirectorySecurityPolicyTask[] AttributesList
        {
            // This holds the task records of the current page, and NumRecords carries their count.
            // It is null when the reply has no attributes-list.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// Tag to be returned in next API request in the query
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Copy this into Tag of the next request until it comes back null or empty.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// Number of records returned
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            // This counts records in this page only. Unlike MaxRecords, its setter raises no
            // Specified flag.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
    }

    /// <summary>
    /// Creates NTFS security descriptor (without storing it in LIF).
    /// </summary>
    [XmlRoot("file-directory-security-ntfs-create")]
    public partial class FileDirectorySecurityNtfsCreate : NaApi<FileDirectorySecurityNtfsCreateResult>
    {
        private long? ControlFlagsRawField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ControlFlagsRawSpecified;
        private string GroupField;
        private string NtfsSdField;
        private string OwnerField;
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;

        /// <summary>
        /// Optional NTFS SD control flags.   
        ///  
        /// Note: This Specifies raw control flags bits in NTFS security descriptor. All
        /// control flags bits defined by CIFS protocol will be used. They will
        /// overwrite control-flags-raw attribute inherited from Vserver configuration
        /// on given LIF.
        /// </summary>
        [XmlElement("control-flags-raw")]
        public long? ControlFlagsRaw
        {
            // The raw bits replace the control-flags-raw value inherited from the vserver
            // configuration on the LIF. The setter raises ControlFlagsRawSpecified.
            get { return ControlFlagsRawField; }
            set { ControlFlagsRawField = value; ControlFlagsRawSpecified = true; }
        }

        /// <summary>
        /// Optional text representation of NTFS SD group.  If SD is specified
        /// then this argument is ignored.
        /// </summary>
        [XmlElement("group")]
        public string Group
        {
            // This is ignored whenever NtfsSd is set.
            get { return GroupField; }
            set { GroupField = value; }
        }

        /// <summary>
        /// The binary representation of this NTFS security descriptor encoded in base64.  If
        /// not specified then the security descriptor will be a NULL DACL.
        /// </summary>
        [XmlElement("ntfs-sd")]
        public string NtfsSd
        {
            // This carries the binary descriptor as base64. When it is null, the descriptor is a
            // NULL DACL and Owner and Group take effect.
            get { return NtfsSdField; }
            set { NtfsSdField = value; }
        }

        /// <summary>
        /// Optional text representation of NTFS SD owner.  If SD is specified
        /// then this argument is ignored.
        /// </summary>
        [XmlElement("owner")]
        public string Owner
        {
            // This is ignored whenever NtfsSd is set.
            get { return OwnerField; }
            set { OwnerField = value; }
        }

        /// <summary>
        /// If true, return newly created security descriptor in <code>result</code>
        /// field of API results.
        ///  
        /// Default: false
        /// </summary>
        [XmlElement("return-record")]
        public bool? ReturnRecord
        {
            // The setter raises ReturnRecordSpecified. The default is false, which leaves Result
            // null.
            get { return ReturnRecordField; }
            set { ReturnRecordField = value; ReturnRecordSpecified = true; }
        }
    }

    /// <summary>
    /// Results for the FileDirectorySecurityNtfsCreate.
    /// </summary>
    [XmlRoot("results")]
    public partial class FileDirectorySecurityNtfsCreateResult : ApiResult
    {
        private FileDirectorySecurityNtfs ResultField;

        /// <summary>
        /// File directory NTFS security descriptor info
        /// </summary>
        [XmlElement("result")]
        public FileDirectorySecurityNtfs Result
        {
            // This is null unless ReturnRecord was true on the request.
            get { return ResultField; }
            set { ResultField = value; }
        }
    }
}
