/*
 * Models a bulk update request that applies to the replication relationships matched by a query,
 * and a reply that splits the outcome into succeeded and failed relationships. The request sends a
 * SnapmirrorInfo template under query, along with optional limits, transfer settings and a tag,
 * all under a snapmirror-update-iter root. Each nullable bool or long is paired with a Specified
 * flag set by its property setter, so only options the caller touched are written. The result
 * reads counts, optional success and failure lists of SnapmirrorUpdateIterInfo items, and a
 * next-tag string from the results element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.Snapmirror {
    [XmlRoot("snapmirror-update-iter")]
    public partial class SnapmirrorUpdateIter : NaApi<SnapmirrorUpdateIterResult>
    {
        /// <summary>
        /// Seven options use the nullable-plus-flag pattern. XmlSerializer writes each one only
        /// while its Specified field is true, so an untouched option is absent instead of being
        /// sent as false or 0.
        /// </summary>
        private global::System.Nullable<bool> ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private global::System.Nullable<bool> EnableStorageEfficiencyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableStorageEfficiencySpecified;
        /// <summary>
        /// Failure count and record limit are longs with no bounds check here, so a negative or
        /// zero value is sent as given.
        /// </summary>
        private global::System.Nullable<long> MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::System.Nullable<long> MaxTransferRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        /// <summary>
        /// Query has no flag: a null reference leaves the query element out. When it is set, the
        /// SnapmirrorInfo's public members are written inside an element named query, since
        /// XmlElement on the member overrides the type's own root name.
        /// </summary>
        private SnapmirrorInfo QueryField;
        private global::System.Nullable<bool> ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private global::System.Nullable<bool> ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        /// <summary>
        /// Snapshot, tag and priority are free-form strings sent verbatim; null drops the element,
        /// while an empty string writes an empty one.
        /// </summary>
        private string SourceSnapshotField;
        private string TagField;
        private string TransferPriorityField;
        /// <summary>
        /// If specified, <continue-on-failure> specifies wh
        /// </summary>
        [XmlElement("continue-on-failure")]
        
        
        public global::System.Nullable<bool> ContinueOnFailure {
            get {
                return this.ContinueOnFailureField;
            }
            // Assigning any value here, including null, sets ContinueOnFailureSpecified, and no
            // code in this class turns it back off.
            set {
                this.ContinueOnFailureField = value;
                this.ContinueOnFailureSpecified = true;
            }
        }
        
        /// <summary>
        /// If this is set to true, storage efficiency will 
        /// </summary>
        [XmlElement("enable-storage-efficiency")]
        
        
        public global::System.Nullable<bool> EnableStorageEfficiency {
            get {
                return this.EnableStorageEfficiencyField;
            }
            set {
                this.EnableStorageEfficiencyField = value;
                this.EnableStorageEfficiencySpecified = true;
            }
        }
        
        /// <summary>
        /// If specified, <max-failure-count> specifies the 
        /// </summary>
        [XmlElement("max-failure-count")]
        
        
        public global::System.Nullable<long> MaxFailureCount {
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }
        
        /// <summary>
        /// If specified, <max-records> specifies the maximu
        /// </summary>
        [XmlElement("max-records")]
        
        
        public global::System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// If specified, <max-transfer-rate> specifies the 
        /// </summary>
        [XmlElement("max-transfer-rate")]
        
        
        public global::System.Nullable<long> MaxTransferRate {
            get {
                return this.MaxTransferRateField;
            }
            set {
                this.MaxTransferRateField = value;
                this.MaxTransferRateSpecified = true;
            }
        }
        
        /// <summary>
        /// The query selects the relationships for the whole operation. This class does not check
        /// that it is set, so leaving it null sends a request with no query element at all.
        /// </summary>
        [XmlElement("query")]
        
        
        public SnapmirrorInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// If specified and is set to true, the list of the
        /// </summary>
        [XmlElement("return-failure-list")]
        
        
        public global::System.Nullable<bool> ReturnFailureList {
            get {
                return this.ReturnFailureListField;
            }
            // Setting ReturnFailureList = true writes return-failure-list with true. FailureList
            // on the reply is filled only if the reply actually contains failure-list items.
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }
        
        /// <summary>
        /// If specified and is set to true, the list of the
        /// </summary>
        [XmlElement("return-success-list")]
        
        
        public global::System.Nullable<bool> ReturnSuccessList {
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        /// <summary>
        /// If specified, <source-snapshot> specifies the sp
        /// </summary>
        [XmlElement("source-snapshot")]
        
        
        public string SourceSnapshot {
            get {
                return this.SourceSnapshotField;
            }
            set {
                this.SourceSnapshotField = value;
            }
        }
        
        /// <summary>
        /// If specified, <tag> strictly specifies the tag v
        /// </summary>
        [XmlElement("tag")]
        
        
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
        
        /// <summary>
        /// If specified, <transfer-priority> specifies the 
        /// </summary>
        [XmlElement("transfer-priority")]
        
        
        public string TransferPriority {
            get {
                return this.TransferPriorityField;
            }
            set {
                this.TransferPriorityField = value;
            }
        }
    }
    
    [XmlRoot("results")]
    public partial class SnapmirrorUpdateIterResult : ApiResult
    {
        /// <summary>
        /// Both lists use a wrapper element with one snapmirror-update-iter-info child per
        /// relationship. If the reply has no wrapper the array stays null, so a null list is not
        /// the same as an empty one.
        /// </summary>
        private SnapmirrorUpdateIterInfo[] FailureListField;
        /// <summary>
        /// The next tag is kept as opaque text. Nothing in this result interprets it, and it is
        /// null whenever the reply omits next-tag.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// Counts are nullable with flags, so a reply without num-failed or num-succeeded leaves
        /// them null. For example, num-succeeded 3 and num-failed 1 give NumSucceeded 3 and
        /// NumFailed 1, with both flags true.
        /// </summary>
        private global::System.Nullable<long> NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private global::System.Nullable<long> NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// No code here ties the counts to the list lengths, so SuccessList may be null even when
        /// NumSucceeded is positive.
        /// </summary>
        private SnapmirrorUpdateIterInfo[] SuccessListField;
        /// <summary>
        /// For those SnapMirror relationships (qualified by
        /// </summary>
        [XmlArrayItem("snapmirror-update-iter-info")]
        [XmlArray("failure-list")]
        
        
        public SnapmirrorUpdateIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }
        
        /// <summary>
        /// This element, if it appears, should be used for 
        /// </summary>
        [XmlElement("next-tag")]
        
        
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Specifies the number of SnapMirror relationships
        /// </summary>
        [XmlElement("num-failed")]
        
        
        public global::System.Nullable<long> NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                // Setting the count marks NumFailedSpecified true, so a result built in code and
                // serialized again includes num-failed.
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the number of SnapMirror relationships
        /// </summary>
        [XmlElement("num-succeeded")]
        
        
        public global::System.Nullable<long> NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// For those SnapMirror relationships (qualified by
        /// </summary>
        [XmlArrayItem("snapmirror-update-iter-info")]
        [XmlArray("success-list")]
        
        
        public SnapmirrorUpdateIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
