/*
 * Describes the fpolicy-policy-status-get-iter request and its results reply for XmlSerializer.
 * The request sends FpolicyPolicyStatusInfo templates as query and desired-attributes, plus an
 * optional max-records and a tag. The reply brings back FpolicyPolicyStatusInfo items, a next-tag
 * string and a record count. NaApi's generic argument pairs the two classes.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Fpolicy {

    [XmlRoot("fpolicy-policy-status-get-iter")]
    public partial class FpolicyPolicyStatusGetIter : NaApi<FpolicyPolicyStatusGetIterResult> {
        private FpolicyPolicyStatusInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlIgnore hides this flag from the XML itself, and XmlSerializer emits max-records only
        /// while the flag is true. Because the setter raises it on every assignment, null included,
        /// a caller who wants no cap resets the flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FpolicyPolicyStatusInfo QueryField;
        private string TagField;

        [XmlElement("desired-attributes")]
        public FpolicyPolicyStatusInfo DesiredAttributes {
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
        public FpolicyPolicyStatusInfo Query {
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
    public partial class FpolicyPolicyStatusGetIterResult : ApiResult {
        private FpolicyPolicyStatusInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

        /// <summary>
        /// Read as an array with one entry per fpolicy-policy-status-info child of attributes-list;
        /// null when attributes-list is missing, empty when it has no children.
        /// </summary>
        [XmlArrayItem("fpolicy-policy-status-info")]
        [XmlArray("attributes-list")]
        public FpolicyPolicyStatusInfo[] AttributesList {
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
