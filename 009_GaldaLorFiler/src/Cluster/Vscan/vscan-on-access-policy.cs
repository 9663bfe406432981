/*
 * Defines a paged query for on-access scan policies and its reply. The request carries Query and
 * DesiredAttributes, both of type VscanOnAccessPolicyInfo, plus an optional max-records and a Tag
 * string. The reply returns the matching records wrapped in attributes-list, together with NextTag
 * and NumRecords. Query and DesiredAttributes share one type but are written under different
 * element names, so one class serves both elements.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Vscan
{
	[XmlRoot("vscan-on-access-policy-get-iter")]
    public partial class VscanOnAccessPolicyGetIter: NaApi<VscanOnAccessPolicyGetIterResult> {
        private VscanOnAccessPolicyInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// max-records is sent only after MaxRecords has been assigned. A new request leaves this
        /// flag false and omits the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private VscanOnAccessPolicyInfo QueryField;
        private string TagField;
        [XmlElement("desired-attributes")]
        public VscanOnAccessPolicyInfo DesiredAttributes {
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
        public VscanOnAccessPolicyInfo Query {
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
    public partial class VscanOnAccessPolicyGetIterResult : ApiResult {
        private VscanOnAccessPolicyInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// XmlArray and XmlArrayItem together read a wrapper element with one child per record. For
        /// example, three vscan-on-access-policy-info children give an array of length 3, and with
        /// no attributes-list element the array stays null.
        /// </summary>
        [XmlArrayItem("vscan-on-access-policy-info")]
        [XmlArray("attributes-list")]
        public VscanOnAccessPolicyInfo[] AttributesList {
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
