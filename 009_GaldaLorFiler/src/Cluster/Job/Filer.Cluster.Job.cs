/*
 * Maps the job-resume-iter request and its reply. The request sends a JobInfo query,
 * failure-handling options, a record cap and a tag. The reply carries success and failure counts
 * plus optional lists of JobResumeIterInfo entries. Every optional bool or count is a nullable
 * paired with a Specified property, so the request includes only what the caller sets, and reply
 * counts stay null when absent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Job {
    [XmlRoot("job-resume-iter")]
    public class JobResumeIter : global::GaldaLor.NaApi<JobResumeIterResult> {
        /// <summary>
        /// ContinueOnFailure and MaxFailureCount are independent elements. Setting one does not set
        /// the other, and each is omitted while null.
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure { get; set; }

            public bool ContinueOnFailureSpecified {
                get { return ContinueOnFailure != null; }
                set { if(!value) ContinueOnFailure = null; }
            }

        [XmlElement("max-failure-count")]
        public long? MaxFailureCount { get; set; }

            public bool MaxFailureCountSpecified {
                get { return MaxFailureCount != null; }
                set { if(!value) MaxFailureCount = null; }
            }

        [XmlElement("max-records")]
        public long? MaxRecords { get; set; }

            public bool MaxRecordsSpecified {
                get { return MaxRecords != null; }
                set { if(!value) MaxRecords = null; }
            }

        /// <summary>
        /// Left null, the query element is not written at all.
        /// </summary>
        [XmlElement("query")]
        public JobInfo Query { get; set; }

        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList { get; set; }

            public bool ReturnFailureListSpecified {
                get { return ReturnFailureList != null; }
                set { if(!value) ReturnFailureList = null; }
            }

        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList { get; set; }

            public bool ReturnSuccessListSpecified {
                get { return ReturnSuccessList != null; }
                set { if(!value) ReturnSuccessList = null; }
            }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class JobResumeIterResult : ApiResult {
        /// <summary>
        /// Both lists name their items job-resume-iter-info, so only the failure-list or
        /// success-list wrapper separates failures from successes. A missing wrapper leaves its
        /// array null.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("job-resume-iter-info")]
        public JobResumeIterInfo[] FailureList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-failed")]
        public long? NumFailed { get; set; }

            /// <summary>
            /// On reading, the serializer assigns true here after num-failed is parsed. The getter
            /// already shows that because NumFailed is then non-null, and the setter ignores true.
            /// </summary>
            public bool NumFailedSpecified {
                get { return NumFailed != null; }
                set { if(!value) NumFailed = null; }
            }

        [XmlElement("num-succeeded")]
        public long? NumSucceeded { get; set; }

            public bool NumSucceededSpecified {
                get { return NumSucceeded != null; }
                set { if(!value) NumSucceeded = null; }
            }

        /// <summary>
        /// Filled independently of FailureList, so a reply may set one array, both or neither.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("job-resume-iter-info")]
        public JobResumeIterInfo[] SuccessList { get; set; }
    }
}
