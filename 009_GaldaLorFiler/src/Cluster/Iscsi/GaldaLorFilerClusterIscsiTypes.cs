/*
 * Maps three iSCSI-related exchanges and two record shapes onto XML for XmlSerializer.
 * IscsiServiceGetIter and IscsiInitiatorAuthGetIter are requests whose generic base argument picks
 * the reply class, IscsiServiceGetIterResult or IscsiInitiatorAuthGetIterResult. Both replies
 * share the results root name, so that generic argument, not the XML, decides which one is built.
 * IscsiInitiatorListEntryInfo and IscsiCdbStatsInfo are standalone records; the entry nests igroup
 * records from another namespace. Every member is a direct field wrapper, and only the two
 * MaxRecords setters do anything more, by also raising their Specified flag.
 */
namespace GaldaLor.Filer.Cluster.Iscsi {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("iscsi-service-get-iter")]
    public partial class IscsiServiceGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Iscsi.IscsiServiceGetIterResult> {
        /// <summary>
        /// Same record type as Query: one instance filters which services come back, the other
        /// names the attributes wanted. Each is omitted from the request while null.
        /// </summary>
        private GaldaLor.Filer.Cluster.Iscsi.IscsiServiceInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Controls whether max-records is emitted. It becomes true through the MaxRecords setter
        /// or when the element is read, and stays true until this field is reset by hand.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Iscsi.IscsiServiceInfo QueryField;
        /// <summary>
        /// Sent as the tag element when non-null. No format is enforced here.
        /// </summary>
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Iscsi.IscsiServiceInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Iscsi.IscsiServiceInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IscsiServiceGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Null when the reply carries no attributes-list element, and an array otherwise,
        /// including an empty one for an empty wrapper.
        /// </summary>
        private GaldaLor.Filer.Cluster.Iscsi.IscsiServiceInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Each iscsi-service-info child inside the attributes-list wrapper becomes one array
        /// element, in document order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("iscsi-service-info")]
        public GaldaLor.Filer.Cluster.Iscsi.IscsiServiceInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Read without a Specified flag, so absence shows up only as null. Nothing here compares
        /// this count with the length of AttributesList.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("iscsi-initiator-list-entry-info")]
    public partial class IscsiInitiatorListEntryInfo : GaldaLor.NaSerializable {
        private string InitiatorAliasnameField;
        /// <summary>
        /// The array type comes from the Igroup namespace. XmlArray maps it to an
        /// initiator-group-list wrapper instead of repeated bare elements.
        /// </summary>
        private GaldaLor.Filer.Cluster.Igroup.InitiatorGroupListInfo[] InitiatorGroupListField;
        private string InitiatorNodenameField;
        private string IsidField;
        /// <summary>
        /// TargetSessionId and TpgroupTag are 32-bit ints, unlike the long counters elsewhere in
        /// these files. A value outside int range in the XML fails deserialization rather than
        /// being truncated.
        /// </summary>
        private global::System.Nullable<int> TargetSessionIdField;
        private string TpgroupNameField;
        private global::System.Nullable<int> TpgroupTagField;
        /// <summary>
        /// The vserver name is stored as text, with no lookup or validation.
        /// </summary>
        private string VserverField;
        
        [System.Xml.Serialization.XmlElementAttribute("initiator-aliasname")]
        public string InitiatorAliasname {
            get {
                return this.InitiatorAliasnameField;
            }
            set {
                this.InitiatorAliasnameField = value;
            }
        }
        
        /// <summary>
        /// For example, a wrapper with three initiator-group-list-info children yields a
        /// three-element array. When the wrapper is missing, the property keeps its null default.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("initiator-group-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("initiator-group-list-info")]
        public GaldaLor.Filer.Cluster.Igroup.InitiatorGroupListInfo[] InitiatorGroupList {
            get {
                return this.InitiatorGroupListField;
            }
            set {
                this.InitiatorGroupListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("initiator-nodename")]
        public string InitiatorNodename {
            get {
                return this.InitiatorNodenameField;
            }
            set {
                this.InitiatorNodenameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("isid")]
        public string Isid {
            get {
                return this.IsidField;
            }
            set {
                this.IsidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("target-session-id")]
        public System.Nullable<int> TargetSessionId {
            get {
                return this.TargetSessionIdField;
            }
            set {
                this.TargetSessionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tpgroup-name")]
        public string TpgroupName {
            get {
                return this.TpgroupNameField;
            }
            set {
                this.TpgroupNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tpgroup-tag")]
        public System.Nullable<int> TpgroupTag {
            get {
                return this.TpgroupTagField;
            }
            set {
                this.TpgroupTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("iscsi-initiator-auth-get-iter")]
    public partial class IscsiInitiatorAuthGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Iscsi.IscsiInitiatorAuthGetIterResult> {
        /// <summary>
        /// Both the filter and the attribute selector use IscsiSecurityEntryInfo. The reply's
        /// attributes-list holds the same type.
        /// </summary>
        private GaldaLor.Filer.Cluster.Iscsi.IscsiSecurityEntryInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Same Specified handling as the other MaxRecords members. Assigning the property sets it,
        /// and only a direct write of false clears it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Iscsi.IscsiSecurityEntryInfo QueryField;
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Iscsi.IscsiSecurityEntryInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Iscsi.IscsiSecurityEntryInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IscsiInitiatorAuthGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Filled from iscsi-security-entry-info children of attributes-list; null if the reply
        /// omits that wrapper.
        /// </summary>
        private GaldaLor.Filer.Cluster.Iscsi.IscsiSecurityEntryInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// The item name here differs from the service reply's. Swapping the two result classes
        /// would leave this array empty or null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("iscsi-security-entry-info")]
        public GaldaLor.Filer.Cluster.Iscsi.IscsiSecurityEntryInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Returned as plain text. These classes do not feed it back into a request Tag on their
        /// own.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("iscsi-cdb-stats-info")]
    public partial class IscsiCdbStatsInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// All five counters are nullable longs without Specified flags, so each one reads as null
        /// when its element is missing.
        /// </summary>
        private global::System.Nullable<long> DataInBlocksField;
        private global::System.Nullable<long> DataOutBlocksField;
        private global::System.Nullable<long> ErrorStatusField;
        private global::System.Nullable<long> SuccessStatusField;
        /// <summary>
        /// Stored as read. None of these counts is derived from or checked against another, so
        /// Total is not recomputed from SuccessStatus and ErrorStatus.
        /// </summary>
        private global::System.Nullable<long> TotalField;
        
        [System.Xml.Serialization.XmlElementAttribute("data-in-blocks")]
        public System.Nullable<long> DataInBlocks {
            get {
                return this.DataInBlocksField;
            }
            set {
                this.DataInBlocksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("data-out-blocks")]
        public System.Nullable<long> DataOutBlocks {
            get {
                return this.DataOutBlocksField;
            }
            set {
                this.DataOutBlocksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error-status")]
        public System.Nullable<long> ErrorStatus {
            get {
                return this.ErrorStatusField;
            }
            set {
                this.ErrorStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("success-status")]
        public System.Nullable<long> SuccessStatus {
            get {
                return this.SuccessStatusField;
            }
            set {
                this.SuccessStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("total")]
        public System.Nullable<long> Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
    }
}
