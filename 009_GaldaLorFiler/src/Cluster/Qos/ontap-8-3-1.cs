/*
 * Declares the XML shapes for a group of cluster API calls; each namespace holds the requests,
 * replies and nested records for one area, such as QoS, performance, options, NIS, networking, DNS
 * statistics, Metrocluster, LUN, locks, Kerberos, job schedules and iSCSI. Each class deriving
 * from NaApi names its result class as the type argument, and that argument is what pairs a
 * request with its reply: every result class derives from ApiResult and uses the same root
 * element, results. Nested records derive from NaSerializable. Properties only store values, and
 * System.Xml.Serialization attributes map them to elements or wrapped arrays; most optional
 * numbers and booleans pair with an XmlIgnore'd Specified flag that their setter raises and that
 * the serializer reads to decide whether the element is written. The five GetIter requests share
 * one shape: a query and a desired-attributes template of the listed record type, plus max-records
 * and tag, answered by attributes-list, next-tag and num-records.
 */
namespace GaldaLor.Filer.Cluster.Qos {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QosPolicyGroupModifyIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Backing store for FailureList; it stays null when no failure-list element was read, so
        /// code walking the entries must guard against null before iterating.
        /// </summary>
        private QosPolicyGroupModifyIterInfo[] failureListField;
        
        /// <summary>
        /// Raw next-tag text, held exactly as received; this class neither parses nor checks it.
        /// </summary>
        private string nextTagField;
        
        /// <summary>
        /// Nullable so that a missing num-failed count stays distinguishable from a reported count
        /// of zero.
        /// </summary>
        private long? numFailedField;
        
        /// <summary>
        /// Starts false, so a newly constructed result writes no num-failed element until NumFailed
        /// is assigned or this flag is set directly.
        /// </summary>
        private bool numFailedFieldSpecified;
        
        /// <summary>
        /// Same nullable count pattern as numFailedField, here for num-succeeded.
        /// </summary>
        private long? numSucceededField;
        
        private bool numSucceededFieldSpecified;
        
        /// <summary>
        /// Shares its item type and item element name with failureListField, and like it stays null
        /// until a success-list element is read or a caller assigns an array.
        /// </summary>
        private QosPolicyGroupModifyIterInfo[] successListField;
        
        /// <summary>
        /// XmlArray names the wrapping element and XmlArrayItem names each child, so an array of
        /// two entries becomes one failure-list element holding two
        /// qos-policy-group-modify-iter-info elements. IsNullable=false keeps null entries from
        /// being written as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("qos-policy-group-modify-iter-info", IsNullable=false)]
        public QosPolicyGroupModifyIterInfo[] FailureList {
            get {
                return this.failureListField;
            }
            // Stores the caller's array reference without copying it, so later changes made
            // through that array show through this property.
            set {
                this.failureListField = value;
            }
        }
        
        /// <summary>
        /// A null NextTag produces no next-tag element, because a null string under a plain
        /// XmlElement is skipped rather than written as nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-failed")]
        public long? NumFailed {
            get {
                return this.numFailedField;
            }
            // The setter both stores the count and raises NumFailedSpecified, so any assignment,
            // null included, marks the element as present. To hide it again, clear
            // NumFailedSpecified after assigning; clearing it first would be undone by the setter.
            set {
                this.numFailedField = value;
                this.NumFailedSpecified = true;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the flag from becoming an element of its own, but the serializer still
        /// consults it through the NameSpecified pattern. When it is false, num-failed is left out
        /// whatever NumFailed holds, and when reading, the serializer sets it once the element is
        /// found.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumFailedSpecified {
            get {
                return this.numFailedFieldSpecified;
            }
            // Clearing the flag does not reset numFailedField, so NumFailed still returns the old
            // value even though that value will no longer be written.
            set {
                this.numFailedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-succeeded")]
        public long? NumSucceeded {
            get {
                return this.numSucceededField;
            }
            // Same two-step assignment as NumFailed: the count is stored first, then
            // NumSucceededSpecified is raised.
            set {
                this.numSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// Controls num-succeeded independently of NumFailedSpecified, so either count can be
        /// present or absent on its own.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumSucceededSpecified {
            get {
                return this.numSucceededFieldSpecified;
            }
            set {
                this.numSucceededFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Both lists use the same item element name, so only the wrapper, success-list or
        /// failure-list, decides which property an entry is read into.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("success-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("qos-policy-group-modify-iter-info", IsNullable=false)]
        public QosPolicyGroupModifyIterInfo[] SuccessList {
            get {
                return this.successListField;
            }
            set {
                this.successListField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("qos-policy-group-delete-iter-info")]
    public partial class QosPolicyGroupDeleteIterInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Nullable error code paired with errorCodeFieldSpecified; a record read without an
        /// error-code element leaves it null and the flag false.
        /// </summary>
        private long? errorCodeField;
        
        private bool errorCodeFieldSpecified;
        
        private string errorMessageField;
        
        /// <summary>
        /// Key stored as a nested QosPolicyGroupInfo; because it sits in the same record as the
        /// error fields, any reported code and message belong to this key.
        /// </summary>
        private QosPolicyGroupInfo qosPolicyGroupKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute("error-code")]
        public long? ErrorCode {
            get {
                return this.errorCodeField;
            }
            // Assigning ErrorCode, even to null, raises ErrorCodeSpecified, so the element then
            // counts as present when the record is written.
            set {
                this.errorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        /// <summary>
        /// Hidden from the XML itself; it decides whether error-code is emitted, and the serializer
        /// sets it when error-code is read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified {
            get {
                return this.errorCodeFieldSpecified;
            }
            set {
                this.errorCodeFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The error text is a plain string with no link enforced to ErrorCode, so either can be
        /// present without the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <summary>
        /// The nested object is written under qos-policy-group-key. The XmlRoot on its own type
        /// applies only when that type is serialized as a document root, not when it appears as a
        /// member here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("qos-policy-group-key")]
        public QosPolicyGroupInfo QosPolicyGroupKey {
            get {
                return this.qosPolicyGroupKeyField;
            }
            set {
                this.qosPolicyGroupKeyField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("qos-policy-group-create")]
    public partial class QosPolicyGroupCreate : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Qos.QosPolicyGroupCreateResult> {
        
        /// <summary>
        /// Kept as text, so whatever units or format the caller supplies are sent unchanged;
        /// nothing here parses or range-checks the value.
        /// </summary>
        private string maxThroughputField;
        
        /// <summary>
        /// Policy group name as given; like every string member in these classes, null means the
        /// element is left out of the request.
        /// </summary>
        private string policyGroupField;
        
        /// <summary>
        /// Nullable value paired with returnRecordFieldSpecified, so the request can leave
        /// return-record out altogether.
        /// </summary>
        private bool? returnRecordField;

        private bool returnRecordFieldSpecified;

        private string vserverField;
        
        /// <summary>
        /// Element max-throughput; a null value writes no element, since null strings under a plain
        /// XmlElement are skipped.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-throughput")]
        public string MaxThroughput {
            get {
                return this.maxThroughputField;
            }
            set {
                this.maxThroughputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("policy-group")]
        public string PolicyGroup {
            get {
                return this.policyGroupField;
            }
            set {
                this.policyGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("return-record")]
        public bool? ReturnRecord {
            get {
                return this.returnRecordField;
            }
            // Assigning false still raises ReturnRecordSpecified, so the request then carries
            // return-record with the value false instead of omitting it. To omit the element,
            // never assign it, or clear the flag afterwards.
            set {
                this.returnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }
        
        /// <summary>
        /// Starts false on a new request, so return-record stays out of the XML unless ReturnRecord
        /// is assigned or this flag is set by hand.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnRecordSpecified {
            get {
                return this.returnRecordFieldSpecified;
            }
            set {
                this.returnRecordFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Element vserver, stored as given, with no check that it names anything.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.vserverField;
            }
            set {
                this.vserverField = value;
            }
        }
    }

    #region Result Objects
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QosPolicyGroupCreateResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Holds the record read from the result element; stays null if the reply has no result
        /// element.
        /// </summary>
        private QosPolicyGroupInfo resultField;
        
        /// <summary>
        /// Unlike the iterator results, this reply carries a single record rather than a wrapped
        /// list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("result")]
        public QosPolicyGroupInfo Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    #endregion
}

namespace GaldaLor.Filer.Cluster.Perf {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("preset-detail-info")]
    public partial class PresetDetailInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Counter names as plain strings, each written as the text of one counter element inside
        /// counter-set.
        /// </summary>
        private string[] counterSetField;
        
        /// <summary>
        /// Nullable number paired with generationIdFieldSpecified, so a record without
        /// generation-id stays null and unflagged.
        /// </summary>
        private long? generationIdField;
        
        private bool generationIdFieldSpecified;
        
        /// <summary>
        /// Filter strings, each written as one filter element inside instance-filters.
        /// </summary>
        private string[] instanceFiltersField;
        
        private string objectField;
        
        /// <summary>
        /// Sample period kept as text; no duration parsing happens here.
        /// </summary>
        private string samplePeriodField;
        
        /// <summary>
        /// An array of two names is written as one counter-set element with two counter children; a
        /// null array writes no counter-set at all.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("counter-set")]
        [System.Xml.Serialization.XmlArrayItemAttribute("counter", IsNullable=false)]
        public string[] CounterSet {
            get {
                return this.counterSetField;
            }
            set {
                this.counterSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("generation-id")]
        public long? GenerationId {
            get {
                return this.generationIdField;
            }
            // Storing a generation id also raises GenerationIdSpecified, which makes generation-id
            // part of the output from then on.
            set {
                this.generationIdField = value;
                this.GenerationIdSpecified = true;
            }
        }
        
        /// <summary>
        /// Not an element itself; it tells the serializer whether generation-id is written, and the
        /// serializer sets it when that element is read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GenerationIdSpecified {
            get {
                return this.generationIdFieldSpecified;
            }
            set {
                this.generationIdFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Wraps each filter string in a filter element under instance-filters; null entries are
        /// not written as nil filters.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("instance-filters")]
        [System.Xml.Serialization.XmlArrayItemAttribute("filter", IsNullable=false)]
        public string[] InstanceFilters {
            get {
                return this.instanceFiltersField;
            }
            set {
                this.instanceFiltersField = value;
            }
        }
        
        /// <summary>
        /// Element object. The member name Object is distinct from the object keyword, which C#
        /// spells in lower case.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("object")]
        public string Object {
            get {
                return this.objectField;
            }
            set {
                this.objectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sample-period")]
        public string SamplePeriod {
            get {
                return this.samplePeriodField;
            }
            set {
                this.samplePeriodField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("perf-preset-delete")]
    public partial class PerfPresetDelete : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Perf.PerfPresetDeleteResult> {
        
        /// <summary>
        /// The only member declared on this request; if it is left null, the preset element is
        /// omitted entirely.
        /// </summary>
        private string presetField;
        
        /// <summary>
        /// PerfPresetDeleteResult declares no members, so the typed reply adds nothing beyond what
        /// ApiResult provides.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("preset")]
        public string Preset {
            get {
                return this.presetField;
            }
            set {
                this.presetField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PerfPresetDeleteResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Cluster.Perf {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("enabled-preset")]
    public partial class EnabledPreset : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Single-field record whose one element is preset.
        /// </summary>
        private string presetField;
        
        [System.Xml.Serialization.XmlElementAttribute("preset")]
        public string Preset {
            get {
                return this.presetField;
            }
            set {
                this.presetField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("counter-info")]
    public partial class CounterInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Aggregation style kept as free text; no set of allowed values is enforced here.
        /// </summary>
        private string aggregationStyleField;
        
        /// <summary>
        /// Base counter name as a string; nothing here checks that it refers to another
        /// CounterInfo.
        /// </summary>
        private string baseCounterField;
        
        private string descField;
        
        /// <summary>
        /// Nullable boolean paired with a Specified flag, so absent, true and false are three
        /// distinct states after reading.
        /// </summary>
        private bool? isDeprecatedField;
        
        private bool isDeprecatedFieldSpecified;
        
        /// <summary>
        /// Same three-state pattern as isDeprecatedField, here for is-key.
        /// </summary>
        private bool? isKeyField;
        
        private bool isKeyFieldSpecified;
        
        /// <summary>
        /// Label strings, written as label-info elements inside labels.
        /// </summary>
        private string[] labelsField;
        
        private string nameField;
        
        private string privilegeLevelField;
        
        private string propertiesField;
        
        private string replacedByField;
        
        private string translationInputCounterField;
        
        private string typeField;
        
        private string unitField;
        
        [System.Xml.Serialization.XmlElementAttribute("aggregation-style")]
        public string AggregationStyle {
            get {
                return this.aggregationStyleField;
            }
            set {
                this.aggregationStyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("base-counter")]
        public string BaseCounter {
            get {
                return this.baseCounterField;
            }
            set {
                this.baseCounterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("desc")]
        public string Desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        /// <summary>
        /// Element is-deprecated, whose boolean value is written as the text true or false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-deprecated")]
        public bool? IsDeprecated {
            get {
                return this.isDeprecatedField;
            }
            // Assigning any value raises IsDeprecatedSpecified; this setter never lowers the flag.
            set {
                this.isDeprecatedField = value;
                this.IsDeprecatedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDeprecatedSpecified {
            get {
                return this.isDeprecatedFieldSpecified;
            }
            set {
                this.isDeprecatedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-key")]
        public bool? IsKey {
            get {
                return this.isKeyField;
            }
            // Same store-then-flag order as IsDeprecated: IsKeySpecified becomes true on every
            // assignment.
            set {
                this.isKeyField = value;
                this.IsKeySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsKeySpecified {
            get {
                return this.isKeyFieldSpecified;
            }
            set {
                this.isKeyFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// An array of three labels becomes one labels element with three label-info children; a
        /// null array writes no labels element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("labels")]
        [System.Xml.Serialization.XmlArrayItemAttribute("label-info", IsNullable=false)]
        public string[] Labels {
            get {
                return this.labelsField;
            }
            set {
                this.labelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privilege-level")]
        public string PrivilegeLevel {
            get {
                return this.privilegeLevelField;
            }
            set {
                this.privilegeLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("properties")]
        public string Properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
        
        /// <summary>
        /// Replacing counter name as free text; no link to another CounterInfo is resolved here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("replaced-by")]
        public string ReplacedBy {
            get {
                return this.replacedByField;
            }
            set {
                this.replacedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("translation-input-counter")]
        public string TranslationInputCounter {
            get {
                return this.translationInputCounterField;
            }
            set {
                this.translationInputCounterField = value;
            }
        }
        
        /// <summary>
        /// Element type. Inside this class the name Type refers to this property, so a framework
        /// type of that name would have to be reached through the System alias.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("unit")]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Options {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("options-get-iter")]
    public partial class OptionsGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Options.OptionsGetIterResult> {
        
        /// <summary>
        /// Template sent as desired-attributes. It uses OptionInfo, the same type as each entry
        /// returned in OptionsGetIterResult.AttributesList.
        /// </summary>
        private OptionInfo desiredAttributesField;
        
        /// <summary>
        /// Nullable limit paired with maxRecordsFieldSpecified; while it is unassigned, no
        /// max-records element is sent.
        /// </summary>
        private long? maxRecordsField;
        
        private bool maxRecordsFieldSpecified;
        
        /// <summary>
        /// Filter sent as query, also typed as OptionInfo, so it takes the same shape as the
        /// records being listed.
        /// </summary>
        private OptionInfo queryField;
        
        /// <summary>
        /// Tag string sent as tag and passed through unchanged; null omits the element.
        /// </summary>
        private string tagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public OptionInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.maxRecordsField;
            }
            // Setting a limit raises MaxRecordsSpecified, so max-records is sent from then on; for
            // example, MaxRecords = 100 writes max-records with the text 100.
            set {
                this.maxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Hidden from the XML; while it is false, max-records is omitted even if maxRecordsField
        /// holds a value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxRecordsSpecified {
            get {
                return this.maxRecordsFieldSpecified;
            }
            set {
                this.maxRecordsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public OptionInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class OptionsGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Listed records read from attributes-list; null when the reply has no such element.
        /// </summary>
        private OptionInfo[] attributesListField;
        
        private string nextTagField;
        
        /// <summary>
        /// Nullable count with no Specified companion, unlike MaxRecords in the request, so
        /// assigning it changes no flag.
        /// </summary>
        private long? numRecordsField;
        
        /// <summary>
        /// Each option-info child of attributes-list is read into one OptionInfo.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("option-info", IsNullable=false)]
        public OptionInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        /// <summary>
        /// next-tag as returned; nothing in this class ties it to the Tag of any OptionsGetIter
        /// instance.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.numRecordsField;
            }
            // Plain store. NumRecords is not derived from AttributesList, and the two values are
            // kept independently.
            set {
                this.numRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Nis {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("nis-domain-config-info")]
    public partial class NisDomainConfigInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Nullable active flag with a Specified companion, so absent, true and false are separate
        /// states.
        /// </summary>
        private bool? isActiveField;
        
        private bool isActiveFieldSpecified;
        
        /// <summary>
        /// NIS domain name as given; no format check is made.
        /// </summary>
        private string nisDomainField;
        
        /// <summary>
        /// Server addresses stored as strings; nothing here parses them as IP addresses.
        /// </summary>
        private string[] nisServersField;
        
        private string vserverField;
        
        [System.Xml.Serialization.XmlElementAttribute("is-active")]
        public bool? IsActive {
            get {
                return this.isActiveField;
            }
            // Stores the value and then raises IsActiveSpecified, so assigning false still writes
            // is-active.
            set {
                this.isActiveField = value;
                this.IsActiveSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsActiveSpecified {
            get {
                return this.isActiveFieldSpecified;
            }
            set {
                this.isActiveFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("nis-domain")]
        public string NisDomain {
            get {
                return this.nisDomainField;
            }
            set {
                this.nisDomainField = value;
            }
        }
        
        /// <summary>
        /// Each address is written as an ip-address element inside nis-servers; a null array writes
        /// no nis-servers element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("nis-servers")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ip-address", IsNullable=false)]
        public string[] NisServers {
            get {
                return this.nisServersField;
            }
            set {
                this.nisServersField = value;
            }
        }
        
        /// <summary>
        /// Element vserver, stored without checks.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.vserverField;
            }
            set {
                this.vserverField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-vlan-get-iter")]
    public partial class NetVlanGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetVlanGetIterResult> {
        
        /// <summary>
        /// Template of the listed VLAN record type, sent as desired-attributes.
        /// </summary>
        private VlanInfo desiredAttributesField;
        
        /// <summary>
        /// Limit paired with maxRecordsFieldSpecified, which the MaxRecords setter raises.
        /// </summary>
        private long? maxRecordsField;
        
        private bool maxRecordsFieldSpecified;
        
        /// <summary>
        /// Filter typed as VlanInfo and sent as query.
        /// </summary>
        private VlanInfo queryField;
        
        private string tagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public VlanInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.maxRecordsField;
            }
            // Stores the limit before raising MaxRecordsSpecified. Clearing the flag later
            // suppresses max-records without erasing the stored number.
            set {
                this.maxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Presence switch for max-records that only the serializer reads; XmlIgnore keeps it out
        /// of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxRecordsSpecified {
            get {
                return this.maxRecordsFieldSpecified;
            }
            set {
                this.maxRecordsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public VlanInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        /// <summary>
        /// A null Tag leaves the tag element out of the request; any other value is written as
        /// given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetVlanGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// VLAN records read from attributes-list; null when that element is absent.
        /// </summary>
        private VlanInfo[] attributesListField;
        
        private string nextTagField;
        
        /// <summary>
        /// Record count without a Specified flag; its value is not derived from
        /// attributesListField.
        /// </summary>
        private long? numRecordsField;
        
        /// <summary>
        /// Each vlan-info child of attributes-list becomes one VlanInfo.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("vlan-info", IsNullable=false)]
        public VlanInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-ndp-active-neighbor-get")]
    public partial class NetNdpActiveNeighborGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetNdpActiveNeighborGetResult> {
        
        /// <summary>
        /// Template typed as NetNdpNeighborCacheInfo, the same type the reply returns in
        /// Attributes.
        /// </summary>
        private NetNdpNeighborCacheInfo desiredAttributesField;
        
        /// <summary>
        /// Neighbor value as a string; nothing here parses it.
        /// </summary>
        private string neighborField;
        
        /// <summary>
        /// Node, port, subnet-group and vserver are plain strings, each omitted from the request
        /// while null.
        /// </summary>
        private string nodeField;
        
        private string portField;
        
        private string subnetGroupField;
        
        private string vserverField;
        
        /// <summary>
        /// Element desired-attributes, written only when a template is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public NetNdpNeighborCacheInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("neighbor")]
        public string Neighbor {
            get {
                return this.neighborField;
            }
            set {
                this.neighborField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.nodeField;
            }
            set {
                this.nodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port")]
        public string Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("subnet-group")]
        public string SubnetGroup {
            get {
                return this.subnetGroupField;
            }
            set {
                this.subnetGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.vserverField;
            }
            set {
                this.vserverField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetNdpActiveNeighborGetResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// A single record rather than a list: this reply's attributes element is read into one
        /// object.
        /// </summary>
        private NetNdpNeighborCacheInfo attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public NetNdpNeighborCacheInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-arp-create")]
    public partial class NetArpCreate : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetArpCreateResult> {
        
        /// <summary>
        /// MAC address as a string; no format check is made here.
        /// </summary>
        private string macField;
        
        /// <summary>
        /// Remote host kept as text; the element name is remotehost, written as one word.
        /// </summary>
        private string remotehostField;
        
        private string vserverField;
        
        /// <summary>
        /// A request built without assigning Mac sends no mac element, because null strings are
        /// skipped.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mac")]
        public string Mac {
            get {
                return this.macField;
            }
            set {
                this.macField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("remotehost")]
        public string Remotehost {
            get {
                return this.remotehostField;
            }
            set {
                this.remotehostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.vserverField;
            }
            set {
                this.vserverField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetArpCreateResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Cluster.Nameservice {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("name-service-dns-statistics-get-iter")]
    public partial class NameServiceDnsStatisticsGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Nameservice.NameServiceDnsStatisticsGetIterResult> {
        
        /// <summary>
        /// Template of NameserviceDnsStatistics, sent as desired-attributes; the result lists the
        /// same type.
        /// </summary>
        private NameserviceDnsStatistics desiredAttributesField;
        
        /// <summary>
        /// Limit with a presence flag, the same pattern as the other iterator requests here.
        /// </summary>
        private long? maxRecordsField;
        
        private bool maxRecordsFieldSpecified;
        
        private NameserviceDnsStatistics queryField;
        
        private string tagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public NameserviceDnsStatistics DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.maxRecordsField;
            }
            // Assigning MaxRecords raises MaxRecordsSpecified right after storing the value.
            set {
                this.maxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Switch read only by the serializer; false leaves max-records out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxRecordsSpecified {
            get {
                return this.maxRecordsFieldSpecified;
            }
            set {
                this.maxRecordsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public NameserviceDnsStatistics Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NameServiceDnsStatisticsGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Statistics records read from attributes-list; null when that element is absent.
        /// </summary>
        private NameserviceDnsStatistics[] attributesListField;
        
        private string nextTagField;
        
        private long? numRecordsField;
        
        /// <summary>
        /// The item element is nameservice-dns-statistics, spelled without the hyphen used in the
        /// root name name-service-dns-statistics-get-iter.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("nameservice-dns-statistics", IsNullable=false)]
        public NameserviceDnsStatistics[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        /// <summary>
        /// Count stored as read, with no Specified flag and no relation enforced to AttributesList.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Metrocluster {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("metrocluster-show-lif-placement-failures")]
    public partial class MetroclusterShowLifPlacementFailures : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Protocol strings, each written as an element literally named string inside
        /// data-protocol.
        /// </summary>
        private string[] dataProtocolField;
        
        /// <summary>
        /// Failure description as free text.
        /// </summary>
        private string lifPlacementFailureField;
        
        /// <summary>
        /// The source vserver and its LIF are kept as two separate plain strings.
        /// </summary>
        private string syncSourceVserverField;
        
        private string syncSourceVserverLifField;
        
        /// <summary>
        /// An array of two protocols becomes data-protocol with two string children; a null array
        /// writes no data-protocol element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("data-protocol")]
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] DataProtocol {
            get {
                return this.dataProtocolField;
            }
            set {
                this.dataProtocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lif-placement-failure")]
        public string LifPlacementFailure {
            get {
                return this.lifPlacementFailureField;
            }
            set {
                this.lifPlacementFailureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sync-source-vserver")]
        public string SyncSourceVserver {
            get {
                return this.syncSourceVserverField;
            }
            set {
                this.syncSourceVserverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sync-source-vserver-lif")]
        public string SyncSourceVserverLif {
            get {
                return this.syncSourceVserverLifField;
            }
            set {
                this.syncSourceVserverLifField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("metrocluster-config-diff-get")]
    public partial class MetroclusterConfigDiffGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Metrocluster.MetroclusterConfigDiffGetResult> {
        
        /// <summary>
        /// Template typed as ConfigClusterDiffInfo, the same type the reply holds in Attributes.
        /// </summary>
        private ConfigClusterDiffInfo desiredAttributesField;
        
        /// <summary>
        /// Cluster identifiers are kept as strings; nothing here checks their form.
        /// </summary>
        private string destinationClusterUuidField;
        
        /// <summary>
        /// Nullable instance number without a Specified companion, so assigning it sets no flag.
        /// </summary>
        private long? instanceField;

        /// <summary>
        /// Key strings written as key-value-pair elements. Each entry is one opaque string and is
        /// not split into a key and a value here.
        /// </summary>
        private string[] keysField;
        
        private string objectField;
        
        private string sourceClusterUuidField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ConfigClusterDiffInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("destination-cluster-uuid")]
        public string DestinationClusterUuid {
            get {
                return this.destinationClusterUuidField;
            }
            set {
                this.destinationClusterUuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("instance")]
        public long? Instance {
            get {
                return this.instanceField;
            }
            // Plain store; unlike MaxRecords in the iterator requests, no presence flag is raised.
            set {
                this.instanceField = value;
            }
        }

        /// <summary>
        /// An array of two keys becomes a keys element with two key-value-pair children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("keys")]
        [System.Xml.Serialization.XmlArrayItemAttribute("key-value-pair", IsNullable=false)]
        public string[] Keys {
            get {
                return this.keysField;
            }
            set {
                this.keysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("object")]
        public string Object {
            get {
                return this.objectField;
            }
            set {
                this.objectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-cluster-uuid")]
        public string SourceClusterUuid {
            get {
                return this.sourceClusterUuidField;
            }
            set {
                this.sourceClusterUuidField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class MetroclusterConfigDiffGetResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Single difference record read from attributes.
        /// </summary>
        private ConfigClusterDiffInfo attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public ConfigClusterDiffInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Metrocluster {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("metrocluster-check-config-replication-get")]
    public partial class MetroclusterCheckConfigReplicationGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Metrocluster.MetroclusterCheckConfigReplicationGetResult> {
        
        /// <summary>
        /// The only member declared on this request: a template of
        /// MetroclusterCheckConfigReplicationInfo, which is also the reply's record type.
        /// </summary>
        private MetroclusterCheckConfigReplicationInfo desiredAttributesField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public MetroclusterCheckConfigReplicationInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class MetroclusterCheckConfigReplicationGetResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// One record read from attributes; null if the reply lacks that element.
        /// </summary>
        private MetroclusterCheckConfigReplicationInfo attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public MetroclusterCheckConfigReplicationInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("lun-import-stop")]
    public partial class LunImportStop : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Lun.LunImportStopResult> {
        
        private string pathField;
        
        private string vserverField;
        
        /// <summary>
        /// Path is sent unchanged; no path syntax is checked here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <summary>
        /// Element vserver. LunImportStopResult declares no members, so the reply adds nothing
        /// typed beyond ApiResult.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.vserverField;
            }
            set {
                this.vserverField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunImportStopResult : GaldaLor.ApiResult {
    }
}

namespace GaldaLor.Filer.Cluster.Lock {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("lock-break-iter-info")]
    public partial class LockBreakIterInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Error code with a Specified companion; error-code, error-message and lock-key together
        /// make up one record per key.
        /// </summary>
        private long? errorCodeField;
        
        private bool errorCodeFieldSpecified;
        
        private string errorMessageField;
        
        /// <summary>
        /// Key of the lock this record refers to, nested as LockInfo under lock-key.
        /// </summary>
        private LockInfo lockKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute("error-code")]
        public long? ErrorCode {
            get {
                return this.errorCodeField;
            }
            // Stores the value, then raises ErrorCodeSpecified; a null assignment still marks
            // error-code as present.
            set {
                this.errorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified {
            get {
                return this.errorCodeFieldSpecified;
            }
            set {
                this.errorCodeFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Free-text message; it is not required to accompany ErrorCode.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lock-key")]
        public LockInfo LockKey {
            get {
                return this.lockKeyField;
            }
            set {
                this.lockKeyField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Kerberos {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("kerberos-config-get-iter")]
    public partial class KerberosConfigGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Kerberos.KerberosConfigGetIterResult> {
        
        /// <summary>
        /// Template typed as KerberosConfigInfo, the record type listed in the result.
        /// </summary>
        private KerberosConfigInfo desiredAttributesField;
        
        /// <summary>
        /// Limit with a presence flag; while it is unassigned, no max-records element is sent.
        /// </summary>
        private long? maxRecordsField;
        
        private bool maxRecordsFieldSpecified;
        
        private KerberosConfigInfo queryField;
        
        private string tagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public KerberosConfigInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.maxRecordsField;
            }
            // Raises MaxRecordsSpecified after storing the value; for example, MaxRecords = 50
            // puts max-records containing 50 into the request.
            set {
                this.maxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxRecordsSpecified {
            get {
                return this.maxRecordsFieldSpecified;
            }
            set {
                this.maxRecordsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public KerberosConfigInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class KerberosConfigGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Kerberos configuration records read from attributes-list; null if that element is
        /// absent.
        /// </summary>
        private KerberosConfigInfo[] attributesListField;
        
        private string nextTagField;
        
        private long? numRecordsField;
        
        /// <summary>
        /// Each kerberos-config-info child becomes one KerberosConfigInfo.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("kerberos-config-info", IsNullable=false)]
        public KerberosConfigInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        /// <summary>
        /// num-records count, stored independently of the length of AttributesList.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Job {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("job-schedule-cron-destroy-iter-info")]
    public partial class JobScheduleCronDestroyIterInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Per-key error fields with the same layout as the QoS delete and lock-break records.
        /// </summary>
        private long? errorCodeField;
        
        private bool errorCodeFieldSpecified;
        
        private string errorMessageField;
        
        /// <summary>
        /// Key nested as JobScheduleCronInfo under job-schedule-cron-key.
        /// </summary>
        private JobScheduleCronInfo jobScheduleCronKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute("error-code")]
        public long? ErrorCode {
            get {
                return this.errorCodeField;
            }
            // Stores the value, then raises ErrorCodeSpecified, so any assignment marks error-code
            // as present.
            set {
                this.errorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        /// <summary>
        /// Presence switch for error-code that only the serializer reads.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified {
            get {
                return this.errorCodeFieldSpecified;
            }
            set {
                this.errorCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("job-schedule-cron-key")]
        public JobScheduleCronInfo JobScheduleCronKey {
            get {
                return this.jobScheduleCronKeyField;
            }
            set {
                this.jobScheduleCronKeyField = value;
            }
        }
    }
}

namespace GaldaLor.Filer.Cluster.Iscsi {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("iscsi-tpgroup-get-iter")]
    public partial class IscsiTpgroupGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Iscsi.IscsiTpgroupGetIterResult> {
        
        /// <summary>
        /// Template of IscsiTpgroupListEntryInfo, the same type returned for each entry.
        /// </summary>
        private IscsiTpgroupListEntryInfo desiredAttributesField;
        
        private long? maxRecordsField;
        
        private bool maxRecordsFieldSpecified;
        
        private IscsiTpgroupListEntryInfo queryField;
        
        /// <summary>
        /// Tag sent unchanged as tag; null omits it.
        /// </summary>
        private string tagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public IscsiTpgroupListEntryInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.maxRecordsField;
            }
            // Raises MaxRecordsSpecified on every assignment; the flag must be cleared afterwards
            // to omit max-records again.
            set {
                this.maxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxRecordsSpecified {
            get {
                return this.maxRecordsFieldSpecified;
            }
            set {
                this.maxRecordsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public IscsiTpgroupListEntryInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IscsiTpgroupGetIterResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Target portal group entries read from attributes-list; null when that element is absent.
        /// </summary>
        private IscsiTpgroupListEntryInfo[] attributesListField;
        
        private string nextTagField;
        
        private long? numRecordsField;
        
        /// <summary>
        /// Each iscsi-tpgroup-list-entry-info child becomes one IscsiTpgroupListEntryInfo.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("iscsi-tpgroup-list-entry-info", IsNullable=false)]
        public IscsiTpgroupListEntryInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.numRecordsField;
            }
            // Plain store with no flag and no check against AttributesList.
            set {
                this.numRecordsField = value;
            }
        }
    }
}
