using System;
using System.Xml.Serialization;
using System.Xml;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Snapmirror {
    /// <summary>
    /// Break SnapMirror relationships satisfying the
    /// specified query, if any are present. Transitions all specified
    /// SnapMirrors to Broken-off state.
    /// </summary>
    [XmlRootAttribute("snapmirror-break-iter")]
    public partial class SnapmirrorBreakIter : NaApi<SnapmirrorBreakIterResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        // If "true", break operation will be attempted on all snapmirrors
        // matching the query regardless of any error that might be
        // encountered.  If "false", break will terminate as soon as the
        // first error is encountered.
        // Default: true
        private Nullable<bool> ContinueOnFailureField;
        /// <summary>
        /// The default true tries every match despite errors. False stops at the first error.
        /// </summary>
        [XmlElementAttribute("continue-on-failure")]
        public Nullable<bool> ContinueOnFailure {
            get {
                return ContinueOnFailureField;
            }
            set {
                ContinueOnFailureField = value;
                // Assigning flags ContinueOnFailureSpecified, even for null. The same holds for
                // the other nullable inputs here.
                ContinueOnFailureSpecified = true;
            }
        }

        // If "continue-on-failure" is set to true, then break operation
        // will be attempted on all snapmirrors matching the query.  However
        // this could iterate over thousands of snapmirrors. Users can
        // somewhat bound the execution time of this API by specifying
        // "max-failure-count" at which time, the iterator will terminate,
        // without trying to break any more operation/s.
        // Default: 50.
        private Nullable<Int64> MaxFailureCountField;
        /// <summary>
        /// Only matters while continue-on-failure is true. Example: with 50 and 3,000 matches, the
        /// run stops at the 50th failure even if many remain untried. It may be changed between
        /// tagged calls.
        /// </summary>
        [XmlElementAttribute("max-failure-count")]
        public Nullable<Int64> MaxFailureCount {
            get {
                return MaxFailureCountField;
            }
            set {
                MaxFailureCountField = value;
                MaxFailureCountSpecified = true;
            }
        }

        // The maximum number of records to return in this call.  This
        // number must be between 1 and 255 inclusive.
        // Default: 20
        private Nullable<Int64> MaxRecordsField;
        /// <summary>
        /// Must be 1 to 255 inclusive; 0 or 256 is out of range. Example: 600 matches at the
        /// default 20 take 30 calls.
        /// </summary>
        [XmlElementAttribute("max-records")]
        public Nullable<Int64> MaxRecords {
            get {
                return MaxRecordsField;
            }
            set {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        // An individual SnapMirror query. Every attribute at the root-level
        // is applied to the query. Since one query as whole gets applied to
        // all the candidate SnapMirrors, an attribute gets quite restricted
        // in its scope if it is nested.
        private SnapmirrorInfo QueryField;
        /// <summary>
        /// Every root-level attribute filters the candidates. Nested attributes narrow the match
        /// much more tightly.
        /// </summary>
        [XmlElementAttribute("query")]
        public SnapmirrorInfo Query {
            get {
                return QueryField;
            }
            set {
                QueryField = value;
            }
        }

        // Snapshot copy which was locked and in use by SnapMirror due to a
        // resync operation. On breaking the SnapMirror, the destination
        // volume's copy of the active file system will be rolled back to this
        // snapshot copy. The value "default" can be used to revert to the
        // baseline set in the source SnapMirror snapshot picked for
        // synchronization.
        //   This option will only work if there is just one relationship being
        // altered. Please make sure that the user-specified query matches
        // exactly one relationship before using this option. If not, the
        // application of this option will error out if more than one candidate
        // snapmirrors are picked due to user-supplied criteria.   Revert can
        // successfully be used only after a resync operation.The effect of
        // this option can be reversed only by another resync
        // operation.   Note: Even though Unix allows any ascii character (or
        // any other character for that matter) as a file name, if the file
        // name is to be referenced in the CLI via this input element on a
        // filer with no /vol/vol0 present, the file name should contain only
        // letters, numbers, dashes ('-'), dots ('.'), underlines ('_') and
        // "hash" ('#') characters and may not end with ".ckpt".
private string RestoreDestinationToSnapshotField;
        /// <summary>
        /// Only valid when the query matches exactly one relationship; with two or more the call
        /// errors. It only works after a resync, and only another resync undoes it. "default"
        /// reverts to the baseline snapshot.
        /// </summary>
        [XmlElement("restore-destination-to-snapshot")]
        public string RestoreDestinationToSnapshot {
            get {
                return RestoreDestinationToSnapshotField;
            }
            set {
                RestoreDestinationToSnapshotField = value;
            }
        }

        // If "false", ZAPI will not return the list of relationships for
        // which the operation has failed.  This could cut down on related
        // calling overhead if the caller only cares about the right number of
        // SnapMirrors having been actioned by the call rather than needing to
        // know the details of which relationship has failed for what
        // reason. If "true", non-zero failures will contain the list of
        // failed relationships and the failure reason.
        // Default: true
        private Nullable<bool> ReturnFailureListField;
        /// <summary>
        /// False drops the failure list from the reply to save overhead. Use NumFailed for the
        /// count.
        /// </summary>
        [XmlElementAttribute("return-failure-list")]
        public Nullable<bool> ReturnFailureList {
            get {
                return ReturnFailureListField;
            }
            set {
                ReturnFailureListField = value;
                ReturnFailureListSpecified = true;
            }
        }

        // If "false", ZAPI will not return the list of relationships for
        // which the requested operation has been successfully completed.  For
        // large number of relationships, this could cut down on related
        // calling overhead if the caller only cares about the right number of
        // SnapMirrors having been actioned by the call rather than needing to
        // know the details of what SnapMirrors were actioned. If "true",
        // non-zero successes will contain the list of relationships which
        // succeeded.
        // Default: true
        private Nullable<bool> ReturnSuccessListField;
        /// <summary>
        /// False drops the success list. NumSucceeded still carries the count.
        /// </summary>
        [XmlElementAttribute("return-success-list")]
        public Nullable<bool> ReturnSuccessList {
            get {
                return ReturnSuccessListField;
            }
            set {
                ReturnSuccessListField = value;
                ReturnSuccessListSpecified = true;
            }
        }

        // Tag from a previous call
// This field is specified with minLength=1 and maxLength=1024
        private string TagField;
        /// <summary>
        /// Length 1 to 1024, so "" is invalid; leave it null on the first call. Later calls must
        /// repeat every other input unchanged, except max-failure-count.
        /// </summary>
        [XmlElementAttribute("tag")]
        public string Tag {
            get {
                return TagField;
            }
            set {
                TagField = value;
            }
        }
    }

    /// <summary>
    /// Failure and success information for snapmirror-break-iter.
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class SnapmirrorBreakIterResult : ApiResult {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        // The list of SnapMirror sources for which requested operation has
        // encountered an error.
        private SnapmirrorBreakIterInfo[] FailureListField;
        /// <summary>
        /// Null when return-failure-list was false or nothing failed. Don't read null as zero
        /// failures; check NumFailed.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("snapmirror-break-iter-info")]
        public SnapmirrorBreakIterInfo[] FailureList {
            get {
                return FailureListField;
            }
            set {
                FailureListField = value;
            }
        }

        // The tag element is used when there are more snapmirrors that
        // satisfying the query to be returned than can fit into a single
        // message.  Whenever the caller encounters an output that has an
        // element named  tag and with a non-empty value, that indicates that
        // there are more SnapMirrors that can be retrieved. These
        // additional SnapMirrors (if any) that satisfy
        // the query can be retrieved by reinvoking this API with tag element
        // containing the tag value from the previous call and all other
        // input elements should be identical to the previous call.  Since the
        // break is a long operation, user can also change the
        // "max-failure-count" on subsequent calls which would repeat the
        // breaking operation on other SnapMirror/s until the number of
        // failures matches the modifed max-failure-count". Caller has to
        // repeat the process until the tag element is not found present in
        // the API output.  A tag output element indicates that the request
        // could not be completed in one call and consecutive calls with this
        // tag value and other input element should be made until the output
        // does not contain any tag value indicating, all the SnapMirrors, that
        // satisfy the query, have been broken.
// This field is specified with minLength=1 and maxLength=1024
        private string NextTagField;
        /// <summary>
        /// Its minimum length is 1, so it is never empty. Test for null and repeat the call until
        /// it is absent.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return NextTagField;
            }
            set {
                NextTagField = value;
            }
        }

        // The total number of relationships for which the requested operation
        // has errored out because of one of the error conditions described in
        // the failure-list.
        private Nullable<Int64> NumFailedField;
        /// <summary>
        /// Prefer this to FailureList.Length, since the list may have been suppressed.
        /// </summary>
        [XmlElement("num-failed")]
        public Nullable<Int64> NumFailed {
            get {
                return NumFailedField;
            }
            set {
                NumFailedField = value;
                NumFailedSpecified = true;
            }
        }

        // The total number of relationships for which the requested operation
        // has been started successfully.
        private Nullable<Int64> NumSucceededField;
        /// <summary>
        /// Counts relationships whose break was started. It says nothing about when they finish.
        /// </summary>
        [XmlElement("num-succeeded")]
        public Nullable<Int64> NumSucceeded {
            get {
                return NumSucceededField;
            }
            set {
                NumSucceededField = value;
                NumSucceededSpecified = true;
            }
        }

        // Success information for the SnapMirrors for which snapmirror break
        // has succeeded. This feature can be turned off by setting
        // return-success-list to false in the input.
        private SnapmirrorBreakIterInfo[] SuccessListField;
        /// <summary>
        /// Null when return-success-list was false. NumSucceeded still holds the count.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("snapmirror-break-iter-info")]
        public SnapmirrorBreakIterInfo[] SuccessList {
            get {
                return SuccessListField;
            }
            set {
                SuccessListField = value;
            }
        }
    }
}
