/*
 * Defines an iterative break request for snapmirror relationships and the reply it expects.
 * SnapmirrorBreakIter carries a SnapmirrorInfo query plus limits, switches, a restore string and a
 * tag, all bound to elements under a snapmirror-break-iter root. The reply is read into
 * SnapmirrorBreakIterResult under a results root. That result splits outcomes into failure and
 * success arrays of SnapmirrorBreakIterInfo items, alongside separate nullable counts and a
 * next-tag string.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Snapmirror {
/// <summary>
/// Result of a break operation on all snapmirror relationships matching the input query.
/// </summary>
[XmlRoot(ElementName="results")]
public class SnapmirrorBreakIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// FailureList stays null when the reply has no failure-list wrapper. Its items use the
        /// snapmirror-break-iter-info element name, the same as SuccessList.
        /// </summary>
        [XmlArray(ElementName="failure-list")]
        [XmlArrayItem(ElementName="snapmirror-break-iter-info")]
        public SnapmirrorBreakIterInfo[] FailureList {
            get { return FailureListField; }
            set { FailureListField = value; }
        }
        private SnapmirrorBreakIterInfo[] FailureListField;
        [XmlElement(ElementName="next-tag")]
          public string NextTag {
              get { return NextTagField; }
              set { NextTagField = value; }
          }
          private string NextTagField;
        /// <summary>
        /// NumFailed and NumSucceeded are read independently of the arrays, so a NumFailed of 2
        /// alongside a null FailureList is kept as is.
        /// </summary>
        [XmlElement(ElementName="num-failed")]
          public long? NumFailed {
              get { return NumFailedField; }
              set { NumFailedField = value; NumFailedSpecified = true; }
          }
          private long? NumFailedField;
          /// <summary>
          /// Private flag set true by the NumFailed setter, including on a null assignment, and
          /// never reset.
          /// </summary>
          private bool NumFailedSpecified = false;
        [XmlElement(ElementName="num-succeeded")]
          public long? NumSucceeded {
              get { return NumSucceededField; }
              set { NumSucceededField = value; NumSucceededSpecified = true; }
          }
          private long? NumSucceededField;
          private bool NumSucceededSpecified = false;
        /// <summary>
        /// SuccessList is told apart from FailureList only by its success-list wrapper; it too
        /// stays null when that wrapper is absent.
        /// </summary>
        [XmlArray(ElementName="success-list")]
        [XmlArrayItem(ElementName="snapmirror-break-iter-info")]
        public SnapmirrorBreakIterInfo[] SuccessList {
            get { return SuccessListField; }
            set { SuccessListField = value; }
        }
        private SnapmirrorBreakIterInfo[] SuccessListField;
}

/// <summary>
/// Performs a break operation on all snapmirror relationships matching the input query.
/// </summary>
[XmlRoot(ElementName="snapmirror-break-iter")]
public class SnapmirrorBreakIter : GaldaLor.NaApi<SnapmirrorBreakIterResult> {
              /// <summary>
              /// ContinueOnFailure and MaxFailureCount are nullable; leaving them unset keeps them
              /// null, while any assignment also marks the matching Specified flag.
              /// </summary>
              [XmlElement(ElementName="continue-on-failure")]
              public bool? ContinueOnFailure {
                  get { return ContinueOnFailureField; }
                  set { ContinueOnFailureField = value; ContinueOnFailureSpecified = true; }
              }
              private bool? ContinueOnFailureField;
                private bool ContinueOnFailureSpecified = false;
              [XmlElement(ElementName="max-failure-count")]
              public long? MaxFailureCount {
                  get { return MaxFailureCountField; }
                  set { MaxFailureCountField = value; MaxFailureCountSpecified = true; }
              }
              private long? MaxFailureCountField;
                private bool MaxFailureCountSpecified = false;
              [XmlElement(ElementName="max-records")]
              public long? MaxRecords {
                  get { return MaxRecordsField; }
                  set { MaxRecordsField = value; MaxRecordsSpecified = true; }
              }
              private long? MaxRecordsField;
                private bool MaxRecordsSpecified = false;
              /// <summary>
              /// Query has no flag. When null it is left out of the request, and this class does
              /// not require it to be set before sending.
              /// </summary>
              [XmlElement(ElementName="query")]
              public SnapmirrorInfo Query {    // type: SnapmirrorInfo
                  get { return QueryField; }
                  set { QueryField = value; }
              }
              private SnapmirrorInfo QueryField;
              /// <summary>
              /// RestoreDestinationToSnapshot is a plain string sent as given, with no check that
              /// it names an existing snapshot.
              /// </summary>
              [XmlElement(ElementName="restore-destination-to-snapshot")]
              public string RestoreDestinationToSnapshot {
                  get { return RestoreDestinationToSnapshotField; }
                  set { RestoreDestinationToSnapshotField = value; }
              }
              private string RestoreDestinationToSnapshotField;
              /// <summary>
              /// ReturnFailureList and ReturnSuccessList are independent switches; setting one to
              /// false changes neither the other nor its flag.
              /// </summary>
              [XmlElement(ElementName="return-failure-list")]
              public bool? ReturnFailureList {
                  get { return ReturnFailureListField; }
                  set { ReturnFailureListField = value; ReturnFailureListSpecified = true; }
              }
              private bool? ReturnFailureListField;
                private bool ReturnFailureListSpecified = false;
              [XmlElement(ElementName="return-success-list")]
              public bool? ReturnSuccessList {
                  get { return ReturnSuccessListField; }
                  set { ReturnSuccessListField = value; ReturnSuccessListSpecified = true; }
              }
              private bool? ReturnSuccessListField;
                private bool ReturnSuccessListSpecified = false;
              /// <summary>
              /// Tag is passed through unchanged; nothing here copies a previous result's NextTag
              /// into it.
              /// </summary>
              [XmlElement(ElementName="tag")]
              public string Tag {
                  get { return TagField; }
                  set { TagField = value; }
              }
              private string TagField;
}
}
