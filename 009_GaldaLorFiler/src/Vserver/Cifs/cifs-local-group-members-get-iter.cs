/*
 * Defines a paged lookup of local group memberships. CifsLocalGroupMembersGetIter sends a query
 * template, a desired-attributes template, max-records and tag. CifsLocalGroupMembersGetIterResult
 * receives the records under attributes-list, along with next-tag and num-records. Both templates
 * reuse CifsLocalGroupMembers, the same type as each returned record, and are told apart only by
 * the element name of the member holding them.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("cifs-local-group-members-get-iter")]
    public partial class CifsLocalGroupMembersGetIter: NaApi<CifsLocalGroupMembersGetIterResult> {
        private CifsLocalGroupMembers DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// MaxRecords is the only member with a Specified flag; its setter raises the flag, so
        /// max-records appears in the request only once assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsLocalGroupMembers QueryField;
        private string TagField;
        [XmlElement("desired-attributes")]
        public CifsLocalGroupMembers DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public CifsLocalGroupMembers Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

	[XmlRoot("results")]
    public partial class CifsLocalGroupMembersGetIterResult : ApiResult {
        private CifsLocalGroupMembers[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// NumRecords is a long? with no flag on the reply side. It stays null when num-records is
        /// missing, so an absent count and a count of zero are different states.
        /// </summary>
        private long? NumRecordsField;
        /// <summary>
        /// Each cifs-local-group-members child inside attributes-list becomes one array element.
        /// </summary>
        [XmlArrayItem("cifs-local-group-members")]
        [XmlArray("attributes-list")]
        public CifsLocalGroupMembers[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [XmlElement("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
