/*
 * Describes one page of a disk encryption query for XmlSerializer. The request sends one
 * DiskEncryptInfo as query and another as desired-attributes, plus a page size and a tag. The
 * reply returns the matching DiskEncryptInfo records, a count and a next tag. NaApi's type
 * argument ties the request to DiskEncryptGetIterResult, and the NextTag from one reply is what
 * the Tag of a following call is meant to carry.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.DiskEncrypt
{
    /// <summary>
    /// Get encryption information for the specified disks.
    /// </summary>
    [XmlRoot("disk-encrypt-get-iter")]
    public partial class DiskEncryptGetIter : NaApi<DiskEncryptGetIterResult> {
        private DiskEncryptInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer reads this flag to decide whether to write max-records. It stays false, so
        /// the element is left out, until the MaxRecords setter runs.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private DiskEncryptInfo QueryField;
        private string TagField;
        /// <summary>
        /// DiskEncrypt Object
        /// </summary>
        [XmlElement("desired-attributes")]
        public DiskEncryptInfo DesiredAttributes {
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
            // Any assignment, null included, sets the flag, and assigning null after a value does
            // not clear it; reset MaxRecordsSpecified directly to drop the element.
            set { this.MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        /// <summary>
        /// DiskEncrypt Object
        /// </summary>
        [XmlElement("query")]
        public DiskEncryptInfo Query {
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
    public partial class DiskEncryptGetIterResult : ApiResult
    {
        private DiskEncryptInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Each record sits in its own disk-encrypt-info element inside attributes-list; if the
        /// wrapper is missing from the reply, the array stays null.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("disk-encrypt-info")]
        public DiskEncryptInfo[] AttributesList {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }
        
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
