using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Qos {
    /// <summary>
    /// Input parameters for QosPolicyGroupModifyIter.
    /// </summary>
    [XmlRoot("qos-policy-group-modify-iter")]
    public class QosPolicyGroupModifyIter : NaApi<QosPolicyGroupModifyIterResult> {
        /// <summary>
        /// New values applied to every policy group that matches Query. The two share a type but
        /// play different roles.
        /// </summary>
        [XmlElement("attributes")]
        public QosPolicyGroupInfo Attributes { get; set; }

        /// <summary>
        /// When "true", indicates that any failures encountered will not cause the iterative operation to terminate. Instead,
        ///  a failure entry will be returned in the failure-list and the operation will continue on to the next record. When
        ///  "false", the iterative operation will terminate upon encountering a failure. However, the response will be returned
        ///  normally and the failure-list will be populated with the details.
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure { get { return _continueOnFailure; } set { _continueOnFailure = value; _continueOnFailureSpecified = true; } }
        /// <summary>
        /// Together with MaxFailureCount, this bounds how many record failures the iteration
        /// tolerates before it ends in an error.
        /// </summary>
        private bool? _continueOnFailure;
        private bool _continueOnFailureSpecified;

        /// <summary>
        /// An upper limit to the number of API errors to accept and continue despite them before terminating the iterative request
        ///  with an error. NOTE: for this to be required, continue-on-failure must also be used in the request.
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount { get { return _maxFailureCount; } set { _maxFailureCount = value; _maxFailureCountSpecified = true; } }
        /// <summary>
        /// Only meaningful alongside ContinueOnFailure. The setter does not check that flag, so
        /// assigning this alone still marks it as assigned.
        /// </summary>
        private long? _maxFailureCount;
        private bool _maxFailureCountSpecified;

        /// <summary>
        /// The maximum number of records to return in this call. For this particular API, the maximum for this parameter is
        ///  15. Default: 15
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords { get { return _maxRecords; } set { _maxRecords = value; _maxRecordsSpecified = true; } }
        /// <summary>
        /// Capped at 15 for this call: 40 matching groups take three calls of 15, 15 and 10, each
        /// passing the tag returned by the previous call as Tag.
        /// </summary>
        private long? _maxRecords;
        private bool _maxRecordsSpecified;

        /// <summary>
        /// QoS policy group parametres.
        /// </summary>
        [XmlElement("query")]
        public QosPolicyGroupInfo Query { get; set; }

        /// <summary>
        /// Indicates whether or not the API should return the list of failures in the output. When "true", the list of failures
        ///  will be returned in the response normally. When "false", the list of failures will not be returned. Instead, the
        ///  failure-list element will be empty and the num-failures field will contain the number of failures. The default is
        ///  "true".
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList { get { return _returnFailureList; } set { _returnFailureList = value; _returnFailureListSpecified = true; } }
        /// <summary>
        /// When false, failures are only counted, not listed. A caller that reads the failure list
        /// must leave this unset or true.
        /// </summary>
        private bool? _returnFailureList;
        private bool _returnFailureListSpecified;

        /// <summary>
        /// Indicates whether or not the API should return the list of successful modifies in the output. When "true", the list
        ///  of successes will be returned in the response normally. When "false", the list of successes will not be returned.
        ///  Instead, the success-list element will be empty and the num-successes field will contain the number of successes.
        ///  The default is "true".
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList { get { return _returnSuccessList; } set { _returnSuccessList = value; _returnSuccessListSpecified = true; } }
        /// <summary>
        /// Same trade-off as ReturnFailureList, applied to the successful modifies.
        /// </summary>
        private bool? _returnSuccessList;
        private bool _returnSuccessListSpecified;

        /// <summary>
        /// Tag from a previous call.
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
    }
}
