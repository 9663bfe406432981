/*
 * Describes the disk-encrypt-sanitize-iter call. It sends a DiskEncryptInfo query plus flags and
 * limits about failures and returned lists, and reads back counts of succeeded and failed items
 * with optional per-item lists. Each nullable flag or count is paired with a Specified property,
 * so only values the caller sets are written. When reading, the counts stay null if their elements
 * are absent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.DiskEncrypt {
    [XmlRoot("disk-encrypt-sanitize-iter")]
    public class DiskEncryptSanitizeIter : global::GaldaLor.NaApi<DiskEncryptSanitizeIterResult> {
        /// <summary>
        /// Every bool? and long? in this request uses the same Specified pairing: a null value
        /// drops its element, so only options set explicitly reach the request XML.
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure { get; set; }

            public bool ContinueOnFailureSpecified {
                get { return ContinueOnFailure != null; }
                set { if(!value) ContinueOnFailure = null; }
            }

        /// <summary>
        /// Nullable so it can be left out entirely; 0 is a real value and would be written as
        /// max-failure-count 0.
        /// </summary>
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

        [XmlElement("query")]
        public DiskEncryptInfo Query { get; set; }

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
    public class DiskEncryptSanitizeIterResult : ApiResult {
        /// <summary>
        /// FailureList and SuccessList both name their items disk-encrypt-sanitize-iter-info, so
        /// only the failure-list or success-list wrapper tells which list an entry belongs to. A
        /// missing wrapper leaves its array null.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("disk-encrypt-sanitize-iter-info")]
        public DiskEncryptSanitizeIterInfo[] FailureList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-failed")]
        public long? NumFailed { get; set; }

            /// <summary>
            /// After reading num-failed, the serializer assigns true here. The getter already
            /// reports that because NumFailed is then non-null, and the setter ignores true.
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
        /// Read independently of FailureList, so either array can be null while the other is
        /// filled.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("disk-encrypt-sanitize-iter-info")]
        public DiskEncryptSanitizeIterInfo[] SuccessList { get; set; }
    }
}
