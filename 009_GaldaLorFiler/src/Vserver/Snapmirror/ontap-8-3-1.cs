/*
 * Declares XML-mapped request and reply shapes for several snapmirror, snapmirror-policy, sis and
 * snapshot calls; the only behaviour is storing values and raising presence flags. Each request
 * class derives from NaApi<T>, where T is its matching ...Result class. Each result class derives
 * from ApiResult and maps a root element named "results", and nested records derive from
 * NaSerializable. Every property maps one element, except the two resync-iter lists, which map a
 * wrapper element holding item children. Most optional value-type members pair a Nullable backing
 * field with a public XmlIgnore ...Specified flag: the property setter raises the flag, and
 * XmlSerializer checks it before writing and sets it when reading.
 */
namespace GaldaLor.Filer.Vserver.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
    using GaldaLor.Filer.Vserver.Snapmirror;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-resync-iter")]
    public partial class SnapmirrorResyncIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorResyncIterResult> {
        /// <summary>
        /// Backing value for ContinueOnFailure. It is null until assigned or read, and whether it
        /// is sent depends on ContinueOnFailureSpecified, not on whether it holds a value.
        /// </summary>
        private global::System.Nullable<bool> ContinueOnFailureField;
        /// <summary>
        /// Presence flag that XmlSerializer checks before writing continue-on-failure and sets to
        /// true when it reads one. XmlIgnore keeps the flag itself out of the XML. The setter below
        /// only ever sets it to true, so removing the element again means assigning false to this
        /// field directly.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        /// <summary>
        /// Any Int64 is accepted and nothing here rejects zero or negative counts. For example,
        /// MaxFailureCount = -1 is written as
        /// &lt;max-failure-count&gt;-1&lt;/max-failure-count&gt;.
        /// </summary>
        private global::System.Nullable<long> MaxFailureCountField;
        /// <summary>
        /// Presence flag for max-failure-count; it follows the same write and read rule as
        /// ContinueOnFailureSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        /// <summary>
        /// Value for max-records. No upper or lower bound is applied here, so the request carries
        /// whatever long was assigned, including 0.
        /// </summary>
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Presence flag for max-records. False keeps the element out even if MaxRecordsField still
        /// holds a value from an earlier assignment.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Value for max-transfer-rate, passed through as a raw long with no unit conversion in
        /// this class.
        /// </summary>
        private global::System.Nullable<long> MaxTransferRateField;
        /// <summary>
        /// Presence flag for max-transfer-rate; false means the request has no max-transfer-rate
        /// element at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        /// <summary>
        /// Value for preserve. While PreserveSpecified is false the request has no preserve
        /// element, which is different from sending false.
        /// </summary>
        private global::System.Nullable<bool> PreserveField;
        /// <summary>
        /// Presence flag for preserve, raised by the Preserve setter.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreserveSpecified;
        /// <summary>
        /// Nested SnapmirrorInfo, written as the query element with that object's own members
        /// inside it. Reference-type members need no Specified flag, because a null reference
        /// produces no query element.
        /// </summary>
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInfo QueryField;
        /// <summary>
        /// Value for quick-resync, written only while QuickResyncSpecified is true.
        /// </summary>
        private global::System.Nullable<bool> QuickResyncField;
        /// <summary>
        /// Presence flag for quick-resync.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuickResyncSpecified;
        /// <summary>
        /// Value for return-failure-list, written only while ReturnFailureListSpecified is true.
        /// </summary>
        private global::System.Nullable<bool> ReturnFailureListField;
        /// <summary>
        /// Presence flag for return-failure-list.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        /// <summary>
        /// Value for return-success-list, written only while ReturnSuccessListSpecified is true.
        /// </summary>
        private global::System.Nullable<bool> ReturnSuccessListField;
        /// <summary>
        /// Presence flag for return-success-list.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        /// <summary>
        /// String members carry no flag. A null value omits source-snapshot, while an empty string
        /// still writes an empty &lt;source-snapshot/&gt; element.
        /// </summary>
        private string SourceSnapshotField;
        /// <summary>
        /// Tag text, written as-is. It has the same type as SnapmirrorResyncIterResult.NextTag, so
        /// a value read there can be assigned here without conversion.
        /// </summary>
        private string TagField;
        /// <summary>
        /// Transfer priority kept as free text; no set of allowed values is checked here.
        /// </summary>
        private string TransferPriorityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("continue-on-failure")]
        public System.Nullable<bool> ContinueOnFailure {
            // Returns the stored value even while the flag is false, so a non-null result does not
            // prove the element will be sent.
            get {
                return this.ContinueOnFailureField;
            }
            // Assigning through the property is the usual way to include the element, because the
            // value and its flag are set in one step.
            set {
                this.ContinueOnFailureField = value;
                this.ContinueOnFailureSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("max-failure-count")]
        public System.Nullable<long> MaxFailureCount {
            // Returns null both when the value was never assigned and when a read reply had no
            // max-failure-count element.
            get {
                return this.MaxFailureCountField;
            }
            // Raising the flag here means callers never have to touch MaxFailureCountSpecified
            // just to send a value.
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            // Returns the stored count regardless of MaxRecordsSpecified.
            get {
                return this.MaxRecordsField;
            }
            // Pairs the value with its flag, as every flagged setter in these classes does.
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("max-transfer-rate")]
        public System.Nullable<long> MaxTransferRate {
            get {
                return this.MaxTransferRateField;
            }
            // Storing the value and raising the flag together keeps the two in step for the next
            // serialization.
            set {
                this.MaxTransferRateField = value;
                this.MaxTransferRateSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("preserve")]
        public System.Nullable<bool> Preserve {
            get {
                return this.PreserveField;
            }
            // Any assignment, true or false, marks preserve for output; only the flag decides
            // whether the element is written.
            set {
                this.PreserveField = value;
                this.PreserveSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInfo Query {
            // Returns the same SnapmirrorInfo instance that was assigned, so later changes to that
            // object show up in the serialized query.
            get {
                return this.QueryField;
            }
            // There is no flag to raise here, so assigning null is enough to leave query out.
            set {
                this.QueryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("quick-resync")]
        public System.Nullable<bool> QuickResync {
            get {
                return this.QuickResyncField;
            }
            // Once assigned, quick-resync is sent until QuickResyncSpecified is cleared by hand.
            set {
                this.QuickResyncField = value;
                this.QuickResyncSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("return-failure-list")]
        public System.Nullable<bool> ReturnFailureList {
            get {
                return this.ReturnFailureListField;
            }
            // Raises ReturnFailureListSpecified so the element is written on the next
            // serialization.
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("return-success-list")]
        public System.Nullable<bool> ReturnSuccessList {
            get {
                return this.ReturnSuccessListField;
            }
            // Raises ReturnSuccessListSpecified so the element is written on the next
            // serialization.
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-snapshot")]
        public string SourceSnapshot {
            get {
                return this.SourceSnapshotField;
            }
            // A null assignment drops source-snapshot; an empty string does not.
            set {
                this.SourceSnapshotField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            // The value is stored as given, with no trimming or validation.
            set {
                this.TagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("transfer-priority")]
        public string TransferPriority {
            get {
                return this.TransferPriorityField;
            }
            // The value is stored as given, so any text reaches the transfer-priority element.
            set {
                this.TransferPriorityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapmirrorResyncIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Filled from the failure-list wrapper, with one array entry per
        /// snapmirror-resync-iter-info child in document order. It stays null when the reply has no
        /// failure-list element, so test for null before reading Length.
        /// </summary>
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorResyncIterInfo[] FailureListField;
        /// <summary>
        /// Raw next-tag text; null when the reply carries no next-tag element.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// Count read from num-failed as a long.
        /// </summary>
        private global::System.Nullable<long> NumFailedField;
        /// <summary>
        /// Set to true by the deserializer when num-failed is present. False together with a null
        /// NumFailed means the reply had no count, which is not the same as a count of 0.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        /// <summary>
        /// Count read from num-succeeded as a long.
        /// </summary>
        private global::System.Nullable<long> NumSucceededField;
        /// <summary>
        /// Presence flag for num-succeeded, read the same way as NumFailedSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// Uses the same wrapper and item mapping as FailureListField, under success-list; it is
        /// null when that wrapper is absent.
        /// </summary>
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorResyncIterInfo[] SuccessListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("snapmirror-resync-iter-info")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorResyncIterInfo[] FailureList {
            // Returns the array instance itself, so changes to its entries are visible through the
            // result object.
            get {
                return this.FailureListField;
            }
            // On write, a null array omits the failure-list wrapper, while an empty array writes
            // an empty wrapper.
            set {
                this.FailureListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            // Null when the reply had no next-tag element.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("num-failed")]
        public System.Nullable<long> NumFailed {
            // Check NumFailedSpecified or HasValue first, because calling .Value on a null
            // Nullable throws InvalidOperationException.
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("num-succeeded")]
        public System.Nullable<long> NumSucceeded {
            // Check HasValue before .Value; an absent num-succeeded reads as null, not 0.
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("success-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("snapmirror-resync-iter-info")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorResyncIterInfo[] SuccessList {
            // Null unless the reply contained a success-list wrapper.
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-resync")]
    public partial class SnapmirrorResync : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorResyncResult> {
        /// <summary>
        /// Destination given as a single location string. The volume and vserver fields below map
        /// to separate elements, and this class does not check which combination is filled; any
        /// null one is simply omitted.
        /// </summary>
        private string DestinationLocationField;
        /// <summary>
        /// Destination volume name, omitted when null.
        /// </summary>
        private string DestinationVolumeField;
        /// <summary>
        /// Destination vserver name, omitted when null.
        /// </summary>
        private string DestinationVserverField;
        /// <summary>
        /// Value for max-transfer-rate; it uses the same type and flag pattern as
        /// SnapmirrorResyncIter.MaxTransferRate.
        /// </summary>
        private global::System.Nullable<long> MaxTransferRateField;
        /// <summary>
        /// Presence flag for max-transfer-rate, raised by the setter.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        /// <summary>
        /// Value for preserve; unsent while PreserveSpecified is false.
        /// </summary>
        private global::System.Nullable<bool> PreserveField;
        /// <summary>
        /// Presence flag for preserve.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreserveSpecified;
        /// <summary>
        /// Value for quick-resync; unsent while QuickResyncSpecified is false.
        /// </summary>
        private global::System.Nullable<bool> QuickResyncField;
        /// <summary>
        /// Presence flag for quick-resync.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuickResyncSpecified;
        /// <summary>
        /// Source counterpart of DestinationLocation, omitted when null.
        /// </summary>
        private string SourceLocationField;
        /// <summary>
        /// Source snapshot name as text, omitted when null.
        /// </summary>
        private string SourceSnapshotField;
        /// <summary>
        /// Source volume name, omitted when null.
        /// </summary>
        private string SourceVolumeField;
        /// <summary>
        /// Source vserver name, omitted when null.
        /// </summary>
        private string SourceVserverField;
        /// <summary>
        /// Transfer priority as free text with no allowed-value check.
        /// </summary>
        private string TransferPriorityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destination-volume")]
        public string DestinationVolume {
            get {
                return this.DestinationVolumeField;
            }
            set {
                this.DestinationVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destination-vserver")]
        public string DestinationVserver {
            get {
                return this.DestinationVserverField;
            }
            set {
                this.DestinationVserverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("max-transfer-rate")]
        public System.Nullable<long> MaxTransferRate {
            get {
                return this.MaxTransferRateField;
            }
            set {
                // Any assignment marks max-transfer-rate for output.
                this.MaxTransferRateField = value;
                this.MaxTransferRateSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("preserve")]
        public System.Nullable<bool> Preserve {
            get {
                return this.PreserveField;
            }
            set {
                // Any assignment marks preserve for output, including false.
                this.PreserveField = value;
                this.PreserveSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("quick-resync")]
        public System.Nullable<bool> QuickResync {
            get {
                return this.QuickResyncField;
            }
            set {
                // Any assignment marks quick-resync for output.
                this.QuickResyncField = value;
                this.QuickResyncSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-location")]
        public string SourceLocation {
            get {
                return this.SourceLocationField;
            }
            set {
                this.SourceLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-snapshot")]
        public string SourceSnapshot {
            get {
                return this.SourceSnapshotField;
            }
            set {
                this.SourceSnapshotField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-volume")]
        public string SourceVolume {
            get {
                return this.SourceVolumeField;
            }
            set {
                this.SourceVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-vserver")]
        public string SourceVserver {
            get {
                return this.SourceVserverField;
            }
            set {
                this.SourceVserverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("transfer-priority")]
        public string TransferPriority {
            get {
                return this.TransferPriorityField;
            }
            set {
                this.TransferPriorityField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapmirrorResyncResult : GaldaLor.ApiResult {
        /// <summary>
        /// Error code read from result-error-code as a long.
        /// </summary>
        private global::System.Nullable<long> ResultErrorCodeField;
        /// <summary>
        /// True only when the reply contained result-error-code; test it before treating
        /// ResultErrorCode as meaningful.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        /// <summary>
        /// Message text from result-error-message; null when that element is absent.
        /// </summary>
        private string ResultErrorMessageField;
        /// <summary>
        /// Held as decimal, which stores whole numbers beyond the long range exactly. For example,
        /// 12345678901234567890 is larger than Int64.MaxValue (9223372036854775807) but still fits
        /// in decimal.
        /// </summary>
        private global::System.Nullable<decimal> ResultJobidField;
        /// <summary>
        /// Presence flag for result-jobid, set when the reply contains it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        /// <summary>
        /// Operation id kept as raw text with no parsing.
        /// </summary>
        private string ResultOperationIdField;
        /// <summary>
        /// Status kept as raw text; no enumeration of values is checked.
        /// </summary>
        private string ResultStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-error-code")]
        public System.Nullable<long> ResultErrorCode {
            get {
                // Null when result-error-code was absent.
                return this.ResultErrorCodeField;
            }
            set {
                this.ResultErrorCodeField = value;
                this.ResultErrorCodeSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.ResultErrorMessageField;
            }
            set {
                this.ResultErrorMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-jobid")]
        public System.Nullable<decimal> ResultJobid {
            get {
                // Check ResultJobidSpecified or HasValue before using .Value.
                return this.ResultJobidField;
            }
            set {
                this.ResultJobidField = value;
                this.ResultJobidSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-operation-id")]
        public string ResultOperationId {
            get {
                return this.ResultOperationIdField;
            }
            set {
                this.ResultOperationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-status")]
        public string ResultStatus {
            get {
                return this.ResultStatusField;
            }
            set {
                this.ResultStatusField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-initialize-ls-set")]
    public partial class SnapmirrorInitializeLsSet : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInitializeLsSetResult> {
        /// <summary>
        /// Source cluster name, omitted when null.
        /// </summary>
        private string SourceClusterField;
        /// <summary>
        /// Source location string, omitted when null.
        /// </summary>
        private string SourceLocationField;
        /// <summary>
        /// Source volume name, omitted when null.
        /// </summary>
        private string SourceVolumeField;
        /// <summary>
        /// Source vserver name, omitted when null. With all four strings null, the request has no
        /// child elements.
        /// </summary>
        private string SourceVserverField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-cluster")]
        public string SourceCluster {
            get {
                return this.SourceClusterField;
            }
            set {
                this.SourceClusterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-location")]
        public string SourceLocation {
            get {
                return this.SourceLocationField;
            }
            set {
                this.SourceLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-volume")]
        public string SourceVolume {
            get {
                return this.SourceVolumeField;
            }
            set {
                this.SourceVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-vserver")]
        public string SourceVserver {
            get {
                return this.SourceVserverField;
            }
            set {
                this.SourceVserverField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapmirrorInitializeLsSetResult : GaldaLor.ApiResult {
        /// <summary>
        /// Has the same members as SnapmirrorResyncResult except result-operation-id. XmlSerializer
        /// skips unknown elements by default, so an operation id in this reply would not reach any
        /// property.
        /// </summary>
        private global::System.Nullable<long> ResultErrorCodeField;
        /// <summary>
        /// True only when result-error-code was present in the reply.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        /// <summary>
        /// Error message text; null when absent.
        /// </summary>
        private string ResultErrorMessageField;
        /// <summary>
        /// Job id as decimal, so whole numbers above the long range are still read exactly.
        /// </summary>
        private global::System.Nullable<decimal> ResultJobidField;
        /// <summary>
        /// Presence flag for result-jobid.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        /// <summary>
        /// Status as raw text.
        /// </summary>
        private string ResultStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-error-code")]
        public System.Nullable<long> ResultErrorCode {
            get {
                return this.ResultErrorCodeField;
            }
            set {
                this.ResultErrorCodeField = value;
                this.ResultErrorCodeSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.ResultErrorMessageField;
            }
            set {
                this.ResultErrorMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-jobid")]
        public System.Nullable<decimal> ResultJobid {
            get {
                // Returns null when the reply carried no result-jobid.
                return this.ResultJobidField;
            }
            set {
                this.ResultJobidField = value;
                this.ResultJobidSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-status")]
        public string ResultStatus {
            get {
                return this.ResultStatusField;
            }
            set {
                this.ResultStatusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-destroy")]
    public partial class SnapmirrorDestroy : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorDestroyResult> {
        /// <summary>
        /// Destroy identifies both ends. Each side has separate cluster, location, volume and
        /// vserver strings, and each one is omitted when null.
        /// </summary>
        private string DestinationClusterField;
        /// <summary>
        /// Destination location string.
        /// </summary>
        private string DestinationLocationField;
        /// <summary>
        /// Destination volume name.
        /// </summary>
        private string DestinationVolumeField;
        /// <summary>
        /// Destination vserver name.
        /// </summary>
        private string DestinationVserverField;
        /// <summary>
        /// Source cluster name.
        /// </summary>
        private string SourceClusterField;
        /// <summary>
        /// Source location string.
        /// </summary>
        private string SourceLocationField;
        /// <summary>
        /// Source volume name.
        /// </summary>
        private string SourceVolumeField;
        /// <summary>
        /// Source vserver name. No combination of these eight strings is enforced here.
        /// </summary>
        private string SourceVserverField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destination-cluster")]
        public string DestinationCluster {
            get {
                return this.DestinationClusterField;
            }
            set {
                this.DestinationClusterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destination-volume")]
        public string DestinationVolume {
            get {
                return this.DestinationVolumeField;
            }
            set {
                this.DestinationVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destination-vserver")]
        public string DestinationVserver {
            get {
                return this.DestinationVserverField;
            }
            set {
                this.DestinationVserverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-cluster")]
        public string SourceCluster {
            get {
                return this.SourceClusterField;
            }
            set {
                this.SourceClusterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-location")]
        public string SourceLocation {
            get {
                return this.SourceLocationField;
            }
            set {
                this.SourceLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-volume")]
        public string SourceVolume {
            get {
                return this.SourceVolumeField;
            }
            set {
                this.SourceVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-vserver")]
        public string SourceVserver {
            get {
                return this.SourceVserverField;
            }
            set {
                this.SourceVserverField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapmirrorDestroyResult : GaldaLor.ApiResult {
        /// <summary>
        /// Only member of the destroy result: result-operation-id as raw text. Any other element in
        /// the reply is not mapped.
        /// </summary>
        private string ResultOperationIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-operation-id")]
        public string ResultOperationId {
            get {
                return this.ResultOperationIdField;
            }
            set {
                this.ResultOperationIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-destination-info")]
    public partial class SnapmirrorDestinationInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// This record is read from XML; each string member stays null when its element is absent.
        /// </summary>
        private string DestinationLocationField;
        /// <summary>
        /// Destination volume name as text.
        /// </summary>
        private string DestinationVolumeField;
        /// <summary>
        /// Destination vserver name as text.
        /// </summary>
        private string DestinationVserverField;
        /// <summary>
        /// Value of is-constituent.
        /// </summary>
        private global::System.Nullable<bool> IsConstituentField;
        /// <summary>
        /// Presence flag for is-constituent; false with a null value means the element was absent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConstituentSpecified;
        /// <summary>
        /// Policy type kept as text.
        /// </summary>
        private string PolicyTypeField;
        /// <summary>
        /// Held as int?, so a progress-last-updated value outside -2147483648..2147483647 makes
        /// XmlSerializer fail instead of wrapping around. For example, 3000000000 cannot be read.
        /// </summary>
        private global::System.Nullable<int> ProgressLastUpdatedField;
        /// <summary>
        /// Presence flag for progress-last-updated.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ProgressLastUpdatedSpecified;
        /// <summary>
        /// Relationship group type as text.
        /// </summary>
        private string RelationshipGroupTypeField;
        /// <summary>
        /// Relationship id kept as text with no parsing.
        /// </summary>
        private string RelationshipIdField;
        /// <summary>
        /// Relationship status as text.
        /// </summary>
        private string RelationshipStatusField;
        /// <summary>
        /// Relationship type as text.
        /// </summary>
        private string RelationshipTypeField;
        /// <summary>
        /// Source location string.
        /// </summary>
        private string SourceLocationField;
        /// <summary>
        /// Source volume name.
        /// </summary>
        private string SourceVolumeField;
        /// <summary>
        /// Source volume node as text.
        /// </summary>
        private string SourceVolumeNodeField;
        /// <summary>
        /// Source vserver name.
        /// </summary>
        private string SourceVserverField;
        /// <summary>
        /// Transfer progress as decimal?, so fractional and very large values are both kept
        /// exactly.
        /// </summary>
        private global::System.Nullable<decimal> TransferProgressField;
        /// <summary>
        /// Presence flag for transfer-progress.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TransferProgressSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destination-volume")]
        public string DestinationVolume {
            get {
                return this.DestinationVolumeField;
            }
            set {
                this.DestinationVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destination-vserver")]
        public string DestinationVserver {
            get {
                return this.DestinationVserverField;
            }
            set {
                this.DestinationVserverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-constituent")]
        public System.Nullable<bool> IsConstituent {
            get {
                return this.IsConstituentField;
            }
            set {
                this.IsConstituentField = value;
                this.IsConstituentSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("policy-type")]
        public string PolicyType {
            get {
                return this.PolicyTypeField;
            }
            set {
                this.PolicyTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("progress-last-updated")]
        public System.Nullable<int> ProgressLastUpdated
        {
            get 
            {
                // Null when progress-last-updated was absent; check ProgressLastUpdatedSpecified
                // or HasValue first.
                return this.ProgressLastUpdatedField;
            }
            set 
            {
                // Raises the flag together with the value, matching the other nullable setters.
                this.ProgressLastUpdatedField = value;
                this.ProgressLastUpdatedSpecified = true;
            }            
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("relationship-group-type")]
        public string RelationshipGroupType {
            get {
                return this.RelationshipGroupTypeField;
            }
            set {
                this.RelationshipGroupTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("relationship-id")]
        public string RelationshipId {
            get {
                return this.RelationshipIdField;
            }
            set {
                this.RelationshipIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("relationship-status")]
        public string RelationshipStatus {
            get {
                return this.RelationshipStatusField;
            }
            set {
                this.RelationshipStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("relationship-type")]
        public string RelationshipType {
            get {
                return this.RelationshipTypeField;
            }
            set {
                this.RelationshipTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-location")]
        public string SourceLocation {
            get {
                return this.SourceLocationField;
            }
            set {
                this.SourceLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-volume")]
        public string SourceVolume {
            get {
                return this.SourceVolumeField;
            }
            set {
                this.SourceVolumeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-volume-node")]
        public string SourceVolumeNode {
            get {
                return this.SourceVolumeNodeField;
            }
            set {
                this.SourceVolumeNodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-vserver")]
        public string SourceVserver {
            get {
                return this.SourceVserverField;
            }
            set {
                this.SourceVserverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("transfer-progress")]
        public System.Nullable<decimal> TransferProgress {
            get {
                // Check HasValue before reading; an absent transfer-progress reads as null, not 0.
                return this.TransferProgressField;
            }
            set {
                this.TransferProgressField = value;
                this.TransferProgressSpecified = true;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-check-iter-info")]
    public partial class SnapmirrorCheckIterInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Error code from error-code as a long.
        /// </summary>
        private global::System.Nullable<long> ErrorCodeField;
        /// <summary>
        /// Presence flag for error-code; false means no error code was reported.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        /// <summary>
        /// Error message text; null when absent.
        /// </summary>
        private string ErrorMessageField;
        /// <summary>
        /// Mapped to "jobid", not to "result-jobid" as in the result classes above, so the two
        /// elements are read into different members.
        /// </summary>
        private global::System.Nullable<decimal> JobidField;
        /// <summary>
        /// Presence flag for jobid.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobidSpecified;
        /// <summary>
        /// Operation id as raw text.
        /// </summary>
        private string ResultOperationIdField;
        /// <summary>
        /// Nested SnapmirrorInfo, the same type used for SnapmirrorResyncIter.Query; null when
        /// snapmirror-key is absent.
        /// </summary>
        private GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInfo SnapmirrorKeyField;
        /// <summary>
        /// Status kept as raw text.
        /// </summary>
        private string StatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("error-code")]
        public System.Nullable<long> ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("jobid")]
        public System.Nullable<decimal> Jobid {
            get {
                return this.JobidField;
            }
            set {
                this.JobidField = value;
                this.JobidSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("result-operation-id")]
        public string ResultOperationId {
            get {
                return this.ResultOperationIdField;
            }
            set {
                this.ResultOperationIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("snapmirror-key")]
        public GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorInfo SnapmirrorKey {
            get {
                // Returns the nested instance itself, not a copy.
                return this.SnapmirrorKeyField;
            }
            set {
                this.SnapmirrorKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
    using GaldaLor.Filer.Vserver.SnapmirrorPolicy;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-policy-remove-rule")]
    public partial class SnapmirrorPolicyRemoveRule : GaldaLor.NaApi<GaldaLor.Filer.Vserver.SnapmirrorPolicy.SnapmirrorPolicyRemoveRuleResult> {
        /// <summary>
        /// Policy name, omitted when null.
        /// </summary>
        private string PolicyNameField;
        /// <summary>
        /// Label as text under snapmirror-label. With both strings null, the request has no child
        /// elements at all.
        /// </summary>
        private string SnapmirrorLabelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("snapmirror-label")]
        public string SnapmirrorLabel {
            get {
                return this.SnapmirrorLabelField;
            }
            set {
                this.SnapmirrorLabelField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapmirrorPolicyRemoveRuleResult : GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.Vserver.Sis {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
    using GaldaLor.Filer.Vserver.Sis;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("sis-status-info")]
    public partial class SisStatusInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Count from blocks-skipped-sharing as a long.
        /// </summary>
        private global::System.Nullable<long> BlocksSkippedSharingField;
        /// <summary>
        /// Presence flag for blocks-skipped-sharing.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlocksSkippedSharingSpecified;
        /// <summary>
        /// Changelog size as decimal?, with no 64-bit limit on whole values.
        /// </summary>
        private global::System.Nullable<decimal> ChangelogSizeField;
        /// <summary>
        /// Presence flag for changelog-size.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ChangelogSizeSpecified;
        /// <summary>
        /// Percentage stored as a long; no 0 to 100 bound is applied here.
        /// </summary>
        private global::System.Nullable<long> ChangelogUsedPercentField;
        /// <summary>
        /// Presence flag for changelog-used-percent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ChangelogUsedPercentSpecified;
        /// <summary>
        /// Checkpoint operation type as text.
        /// </summary>
        private string CheckpointOpTypeField;
        /// <summary>
        /// Checkpoint progress is text, not a number, so it must be parsed before any arithmetic.
        /// </summary>
        private string CheckpointProgressField;
        /// <summary>
        /// Checkpoint stage as text.
        /// </summary>
        private string CheckpointStageField;
        /// <summary>
        /// Checkpoint sub-stage as text.
        /// </summary>
        private string CheckpointSubStageField;
        /// <summary>
        /// Checkpoint time as decimal?.
        /// </summary>
        private global::System.Nullable<decimal> CheckpointTimeField;
        /// <summary>
        /// Presence flag for checkpoint-time.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckpointTimeSpecified;
        /// <summary>
        /// Compression changelog size as decimal?.
        /// </summary>
        private global::System.Nullable<decimal> CompressionChangelogSizeField;
        /// <summary>
        /// Presence flag for compression-changelog-size.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CompressionChangelogSizeSpecified;
        /// <summary>
        /// Compression type as text with no allowed-value check.
        /// </summary>
        private string CompressionTypeField;
        /// <summary>
        /// Value of is-compression-enabled.
        /// </summary>
        private global::System.Nullable<bool> IsCompressionEnabledField;
        /// <summary>
        /// Presence flag for is-compression-enabled; false means unknown, not disabled.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCompressionEnabledSpecified;
        /// <summary>
        /// Value of is-constituent.
        /// </summary>
        private global::System.Nullable<bool> IsConstituentField;
        /// <summary>
        /// Presence flag for is-constituent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConstituentSpecified;
        /// <summary>
        /// Value of is-content-available.
        /// </summary>
        private global::System.Nullable<bool> IsContentAvailableField;
        /// <summary>
        /// Presence flag for is-content-available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsContentAvailableSpecified;
        /// <summary>
        /// Value of is-idd-enabled.
        /// </summary>
        private global::System.Nullable<bool> IsIddEnabledField;
        /// <summary>
        /// Presence flag for is-idd-enabled.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIddEnabledSpecified;
        /// <summary>
        /// Value of is-inline-compression-enabled.
        /// </summary>
        private global::System.Nullable<bool> IsInlineCompressionEnabledField;
        /// <summary>
        /// Presence flag for is-inline-compression-enabled.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInlineCompressionEnabledSpecified;
        /// <summary>
        /// The last-operation begin and end timestamps use decimal?, while the last-success pair
        /// below uses int?. Values read into this pair have no 32-bit limit.
        /// </summary>
        private global::System.Nullable<decimal> LastOpBeginTimestampField;
        /// <summary>
        /// Presence flag for last-op-begin-timestamp.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastOpBeginTimestampSpecified;
        /// <summary>
        /// End timestamp of the last operation as decimal?.
        /// </summary>
        private global::System.Nullable<decimal> LastOpEndTimestampField;
        /// <summary>
        /// Presence flag for last-op-end-timestamp.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastOpEndTimestampSpecified;
        /// <summary>
        /// Last error as text; null when absent.
        /// </summary>
        private string LastOpErrorField;
        /// <summary>
        /// Plain decimal with no Nullable wrapper or flag. XmlSerializer therefore always writes
        /// last-op-size, as 0 when never set. On read, an absent element leaves 0, which cannot be
        /// told apart from a real zero.
        /// </summary>
        private decimal LastOpSizeField;
        /// <summary>
        /// Last operation state as text.
        /// </summary>
        private string LastOpStateField;
        /// <summary>
        /// Held as int?, so a value above 2147483647 in the reply makes deserialization fail; for
        /// example, 2147483648 is one past the limit.
        /// </summary>
        private global::System.Nullable<int> LastSuccessOpBeginTimestampField;
        /// <summary>
        /// Presence flag for last-success-op-begin-timestamp.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastSuccessOpBeginTimestampSpecified;
        /// <summary>
        /// Same int range rule as the begin timestamp above.
        /// </summary>
        private global::System.Nullable<int> LastSuccessOpEndTimestampField;
        /// <summary>
        /// Presence flag for last-success-op-end-timestamp.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastSuccessOpEndTimestampSpecified;
        /// <summary>
        /// Logical data limit as decimal?.
        /// </summary>
        private global::System.Nullable<decimal> LogicalDataLimitField;
        /// <summary>
        /// Presence flag for logical-data-limit.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LogicalDataLimitSpecified;
        /// <summary>
        /// Logical data size as decimal?.
        /// </summary>
        private global::System.Nullable<decimal> LogicalDataSizeField;
        /// <summary>
        /// Presence flag for logical-data-size.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LogicalDataSizeSpecified;
        /// <summary>
        /// Minimum shared block count as a long.
        /// </summary>
        private global::System.Nullable<long> MinimumBlocksSharedField;
        /// <summary>
        /// Presence flag for minimum-blocks-shared.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinimumBlocksSharedSpecified;
        /// <summary>
        /// Path kept as text.
        /// </summary>
        private string PathField;
        /// <summary>
        /// Policy name as text.
        /// </summary>
        private string PolicyField;
        /// <summary>
        /// Progress is text, not a number.
        /// </summary>
        private string ProgressField;
        /// <summary>
        /// Queued job type as text.
        /// </summary>
        private string QueuedJobTypeField;
        /// <summary>
        /// Quick-check size as decimal?.
        /// </summary>
        private global::System.Nullable<decimal> QuickCheckFsizeField;
        /// <summary>
        /// Presence flag for quick-check-fsize.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuickCheckFsizeSpecified;
        /// <summary>
        /// Schedule kept as text, not parsed.
        /// </summary>
        private string ScheduleField;
        /// <summary>
        /// Percentage stored as a long with no bound applied here.
        /// </summary>
        private global::System.Nullable<long> StaleFingerprintPercentageField;
        /// <summary>
        /// Presence flag for stale-fingerprint-percentage.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StaleFingerprintPercentageSpecified;
        /// <summary>
        /// State as text.
        /// </summary>
        private string StateField;
        /// <summary>
        /// Status as text.
        /// </summary>
        private string StatusField;
        /// <summary>
        /// Type as text.
        /// </summary>
        private string TypeField;
        /// <summary>
        /// Vault transfer log size as decimal?.
        /// </summary>
        private global::System.Nullable<decimal> VaultTransferLogSizeField;
        /// <summary>
        /// Presence flag for vault-transfer-log-size.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VaultTransferLogSizeSpecified;
        /// <summary>
        /// Vserver name as text.
        /// </summary>
        private string VserverField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("blocks-skipped-sharing")]
        public System.Nullable<long> BlocksSkippedSharing {
            get {
                return this.BlocksSkippedSharingField;
            }
            set {
                this.BlocksSkippedSharingField = value;
                this.BlocksSkippedSharingSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("changelog-size")]
        public System.Nullable<decimal> ChangelogSize {
            get {
                return this.ChangelogSizeField;
            }
            set {
                this.ChangelogSizeField = value;
                this.ChangelogSizeSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("changelog-used-percent")]
        public System.Nullable<long> ChangelogUsedPercent {
            get {
                return this.ChangelogUsedPercentField;
            }
            set {
                this.ChangelogUsedPercentField = value;
                this.ChangelogUsedPercentSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("checkpoint-op-type")]
        public string CheckpointOpType {
            get {
                return this.CheckpointOpTypeField;
            }
            set {
                this.CheckpointOpTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("checkpoint-progress")]
        public string CheckpointProgress {
            get {
                return this.CheckpointProgressField;
            }
            set {
                this.CheckpointProgressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("checkpoint-stage")]
        public string CheckpointStage {
            get {
                return this.CheckpointStageField;
            }
            set {
                this.CheckpointStageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("checkpoint-sub-stage")]
        public string CheckpointSubStage {
            get {
                return this.CheckpointSubStageField;
            }
            set {
                this.CheckpointSubStageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("checkpoint-time")]
        public System.Nullable<decimal> CheckpointTime {
            get {
                return this.CheckpointTimeField;
            }
            set {
                this.CheckpointTimeField = value;
                this.CheckpointTimeSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("compression-changelog-size")]
        public System.Nullable<decimal> CompressionChangelogSize {
            get {
                return this.CompressionChangelogSizeField;
            }
            set {
                this.CompressionChangelogSizeField = value;
                this.CompressionChangelogSizeSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("compression-type")]
        public string CompressionType {
            get {
                return this.CompressionTypeField;
            }
            set {
                this.CompressionTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-compression-enabled")]
        public System.Nullable<bool> IsCompressionEnabled {
            get {
                return this.IsCompressionEnabledField;
            }
            set {
                this.IsCompressionEnabledField = value;
                this.IsCompressionEnabledSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-constituent")]
        public System.Nullable<bool> IsConstituent {
            get {
                return this.IsConstituentField;
            }
            set {
                this.IsConstituentField = value;
                this.IsConstituentSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-content-available")]
        public System.Nullable<bool> IsContentAvailable {
            get {
                return this.IsContentAvailableField;
            }
            set {
                this.IsContentAvailableField = value;
                this.IsContentAvailableSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-idd-enabled")]
        public System.Nullable<bool> IsIddEnabled {
            get {
                return this.IsIddEnabledField;
            }
            set {
                this.IsIddEnabledField = value;
                this.IsIddEnabledSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-inline-compression-enabled")]
        public System.Nullable<bool> IsInlineCompressionEnabled {
            get {
                return this.IsInlineCompressionEnabledField;
            }
            set {
                this.IsInlineCompressionEnabledField = value;
                this.IsInlineCompressionEnabledSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("last-op-begin-timestamp")]
        public System.Nullable<decimal> LastOpBeginTimestamp {
            get {
                return this.LastOpBeginTimestampField;
            }
            set {
                this.LastOpBeginTimestampField = value;
                this.LastOpBeginTimestampSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("last-op-end-timestamp")]
        public System.Nullable<decimal> LastOpEndTimestamp {
            get {
                return this.LastOpEndTimestampField;
            }
            set {
                this.LastOpEndTimestampField = value;
                this.LastOpEndTimestampSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("last-op-error")]
        public string LastOpError {
            get {
                return this.LastOpErrorField;
            }
            set {
                this.LastOpErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("last-op-size")]
        public decimal LastOpSize {
            // Returns 0 both when last-op-size was 0 and when it was absent.
            get {
                return this.LastOpSizeField;
            }
            set {
                this.LastOpSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("last-op-state")]
        public string LastOpState {
            get {
                return this.LastOpStateField;
            }
            set {
                this.LastOpStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("last-success-op-begin-timestamp")]
        public System.Nullable<int> LastSuccessOpBeginTimestamp {
            get {
                // Check HasValue first; an absent timestamp reads as null.
                return this.LastSuccessOpBeginTimestampField;
            }
            set {
                this.LastSuccessOpBeginTimestampField = value;
                this.LastSuccessOpBeginTimestampSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("last-success-op-end-timestamp")]
        public System.Nullable<int> LastSuccessOpEndTimestamp {
            get {
                return this.LastSuccessOpEndTimestampField;
            }
            set {
                this.LastSuccessOpEndTimestampField = value;
                this.LastSuccessOpEndTimestampSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("logical-data-limit")]
        public System.Nullable<decimal> LogicalDataLimit {
            get {
                return this.LogicalDataLimitField;
            }
            set {
                this.LogicalDataLimitField = value;
                this.LogicalDataLimitSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("logical-data-size")]
        public System.Nullable<decimal> LogicalDataSize {
            get {
                return this.LogicalDataSizeField;
            }
            set {
                this.LogicalDataSizeField = value;
                this.LogicalDataSizeSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("minimum-blocks-shared")]
        public System.Nullable<long> MinimumBlocksShared {
            get {
                return this.MinimumBlocksSharedField;
            }
            set {
                this.MinimumBlocksSharedField = value;
                this.MinimumBlocksSharedSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("policy")]
        public string Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("progress")]
        public string Progress {
            get {
                return this.ProgressField;
            }
            set {
                this.ProgressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("queued-job-type")]
        public string QueuedJobType {
            get {
                return this.QueuedJobTypeField;
            }
            set {
                this.QueuedJobTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("quick-check-fsize")]
        public System.Nullable<decimal> QuickCheckFsize {
            get {
                return this.QuickCheckFsizeField;
            }
            set {
                this.QuickCheckFsizeField = value;
                this.QuickCheckFsizeSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("schedule")]
        public string Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                this.ScheduleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stale-fingerprint-percentage")]
        public System.Nullable<long> StaleFingerprintPercentage {
            get {
                return this.StaleFingerprintPercentageField;
            }
            set {
                this.StaleFingerprintPercentageField = value;
                this.StaleFingerprintPercentageSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vault-transfer-log-size")]
        public System.Nullable<decimal> VaultTransferLogSize {
            get {
                return this.VaultTransferLogSizeField;
            }
            set {
                this.VaultTransferLogSizeField = value;
                this.VaultTransferLogSizeSpecified = true;
            }
        }
        
        /// <remarks/>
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
}
namespace GaldaLor.Filer.Vserver.Snapshot {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
    using GaldaLor.Filer.Vserver.Snapshot;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("snapshot-multirename-error")]
    public partial class SnapshotMultirenameError : GaldaLor.NaSerializable {
        /// <summary>
        /// Error number as a long.
        /// </summary>
        private global::System.Nullable<long> ErrorNumberField;
        /// <summary>
        /// Presence flag for error-number; false means none was reported.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorNumberSpecified;
        /// <summary>
        /// Reason text; null when absent.
        /// </summary>
        private string ErrorReasonField;
        /// <summary>
        /// Name of the volume the error refers to, as text.
        /// </summary>
        private string VolumeNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("error-number")]
        public System.Nullable<long> ErrorNumber {
            get {
                return this.ErrorNumberField;
            }
            set {
                this.ErrorNumberField = value;
                this.ErrorNumberSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("error-reason")]
        public string ErrorReason {
            get {
                return this.ErrorReasonField;
            }
            set {
                this.ErrorReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("volume-name")]
        public string VolumeName {
            get {
                return this.VolumeNameField;
            }
            set {
                this.VolumeNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("snapshot-get-schedule")]
    public partial class SnapshotGetSchedule : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snapshot.SnapshotGetScheduleResult> {
        /// <summary>
        /// Only input of the schedule request; null leaves the request without a volume element.
        /// </summary>
        private string VolumeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapshotGetScheduleResult : GaldaLor.ApiResult {
        /// <summary>
        /// Nullable without a Specified flag. On read, an absent days element leaves null. On
        /// write, a null value is emitted as an xsi:nil element rather than dropped.
        /// </summary>
        private global::System.Nullable<long> DaysField;
        /// <summary>
        /// Hours count, with the same nil-on-write and null-when-absent rules as days.
        /// </summary>
        private global::System.Nullable<long> HoursField;
        /// <summary>
        /// Minutes count, with the same rules as days.
        /// </summary>
        private global::System.Nullable<long> MinutesField;
        /// <summary>
        /// Weeks count, with the same rules as days.
        /// </summary>
        private global::System.Nullable<long> WeeksField;
        /// <summary>
        /// which-hours kept as text and not split into numbers.
        /// </summary>
        private string WhichHoursField;
        /// <summary>
        /// which-minutes kept as text and not split into numbers.
        /// </summary>
        private string WhichMinutesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("days")]
        public System.Nullable<long> Days {
            get {
                // Check HasValue before .Value; an absent days element reads as null, not 0.
                return this.DaysField;
            }
            set {
                this.DaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hours")]
        public System.Nullable<long> Hours {
            get {
                return this.HoursField;
            }
            set {
                this.HoursField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("minutes")]
        public System.Nullable<long> Minutes {
            get {
                return this.MinutesField;
            }
            set {
                this.MinutesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("weeks")]
        public System.Nullable<long> Weeks {
            get {
                return this.WeeksField;
            }
            set {
                this.WeeksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("which-hours")]
        public string WhichHours {
            get {
                return this.WhichHoursField;
            }
            set {
                this.WhichHoursField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("which-minutes")]
        public string WhichMinutes {
            get {
                return this.WhichMinutesField;
            }
            set {
                this.WhichMinutesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("snapshot-autodelete-info")]
    public partial class SnapshotAutodeleteInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Option name as text, omitted when null.
        /// </summary>
        private string OptionNameField;
        /// <summary>
        /// Option value kept as a string whatever option it belongs to; no conversion is done here.
        /// </summary>
        private string OptionValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("option-name")]
        public string OptionName {
            get {
                return this.OptionNameField;
            }
            set {
                this.OptionNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("option-value")]
        public string OptionValue {
            get {
                return this.OptionValueField;
            }
            set {
                this.OptionValueField = value;
            }
        }
    }
}
