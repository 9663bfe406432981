/*
 * Describes the ems-snmp-history-get-iter request and its results reply for XmlSerializer. The
 * request carries EmsSnmpHistoryInfo templates for query and desired-attributes, an optional
 * record cap and a tag. The reply returns the matching records in attributes-list, along with
 * next-tag and num-records. The NaApi generic argument binds the request to this reply type.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ems {

    [XmlRoot("ems-snmp-history-get-iter")]
    public partial class EmsSnmpHistoryGetIter : NaApi<EmsSnmpHistoryGetIterResult> {
        private EmsSnmpHistoryInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML, and max-records is written only while it is
        /// true. The setter raises the flag even when null is assigned, so clear it by hand to stop
        /// sending the cap.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private EmsSnmpHistoryInfo QueryField;
        private string TagField;

        [XmlElement("desired-attributes")]
        public EmsSnmpHistoryInfo DesiredAttributes {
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
        public EmsSnmpHistoryInfo Query {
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
    public partial class EmsSnmpHistoryGetIterResult : ApiResult {
        private EmsSnmpHistoryInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

        /// <summary>
        /// Each record is an ems-snmp-history-info child of attributes-list; the attribute order
        /// here does not change the mapping. A missing wrapper leaves the array null.
        /// </summary>
        [XmlArrayItem("ems-snmp-history-info")]
        [XmlArray("attributes-list")]
        public EmsSnmpHistoryInfo[] AttributesList {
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
