/*
 * Describes one page of a query over file directory security policy tasks for XmlSerializer.
 * FileDirectorySecurityPolicyTask serves as the query filter, as the desired-attributes shape and
 * as the returned record, so one type carries three roles. The request adds a page size and a tag,
 * and the reply adds the count and a next tag that the Tag of the following call is meant to
 * carry.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.FileDirectorySecurity
{
    /// <summary>
    /// Get File Directory Security Policy Task.
    /// </summary>
    [XmlRoot("file-directory-security-policy-task-get-iter")]
    public partial class FileDirectorySecurityPolicyTaskGetIter : NaApi<FileDirectorySecurityPolicyTaskGetIterResult> {
        private FileDirectorySecurityPolicyTask DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// This field is public so that XmlSerializer can read it. While it is false, the
        /// max-records element is not written, so the documented default of 20 applies.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FileDirectorySecurityPolicyTask QueryField;
        private string TagField;
        /// <summary>
        /// File Directory Security Policy Task
        /// </summary>
        [XmlElement("desired-attributes")]
        public FileDirectorySecurityPolicyTask DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        ///<summary>
        /// The maximum number of records to return in this call.
        /// Default: 20
        ///</summary>
        
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return this.MaxRecordsField; }
            // Setting the value also marks it for output, and later assignments never reset the
            // flag.
            set { this.MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        /// <summary>
        /// File Directory Security Policy Task
        /// </summary>
        [XmlElement("query")]
        public FileDirectorySecurityPolicyTask Query {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
        ///<summary>
        /// Tag from a previous call.
        ///</summary>
        
        [XmlElement("tag")]
        public string Tag {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }
    
    [XmlRoot("results")]
    public partial class FileDirectorySecurityPolicyTaskGetIterResult : ApiResult
    {
        private FileDirectorySecurityPolicyTask[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Records come back as file-directory-security-policy-task children of attributes-list; an
        /// absent wrapper leaves the array null rather than empty.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("file-directory-security-policy-task")]
        public FileDirectorySecurityPolicyTask[] AttributesList {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }
        
        /// <summary>
        /// This is returned alongside the page; copy it into Tag to ask for the next page.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }
        
        [XmlElement("num-records")]
        public long? NumRecords {
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
    }
}
