/*
 * Request and result for deleting the security logins that match a query template. The request has
 * switches for continuing after failures, a failure cap, a record cap, a tag, and whether to
 * return success and failure lists. The result reports per-login outcomes in success-list and
 * failure-list, with counts for each and a next-tag. Every optional number and switch pairs with
 * an ignored Specified flag. So only values that were set, or that appeared in the response, are
 * carried.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Security {
    [XmlRoot("security-login-delete-iter")]
    public class SecurityLoginDeleteIter : NaApi<SecurityLoginDeleteIterResult> {
        [XmlElement("continue-on-failure")]
        public Nullable<bool> ContinueOnFailure { get; set; }

        [XmlIgnore]
        public bool ContinueOnFailureSpecified {
            get { return ContinueOnFailure != null; }
            // Setting this true while the value is null sends continue-on-failure as false.
            set { ContinueOnFailure = value ? ContinueOnFailure ?? false : (bool?)null; }
        }

        [XmlElement("max-failure-count")]
        public Nullable<long> MaxFailureCount { get; set; }

        [XmlIgnore]
        public bool MaxFailureCountSpecified {
            get { return MaxFailureCount != null; }
            set { MaxFailureCount = value ? MaxFailureCount ?? default(long) : (long?)null; }
        }

        [XmlElement("max-records")]
        public Nullable<long> MaxRecords { get; set; }

        [XmlIgnore]
        public bool MaxRecordsSpecified {
            get { return MaxRecords != null; }
            set { MaxRecords = value ? MaxRecords ?? default(long) : (long?)null; }
        }

        [XmlElement("query")]
        public SecurityLoginAccountInfo Query { get; set; }

        [XmlElement("return-failure-list")]
        public Nullable<bool> ReturnFailureList { get; set; }

        [XmlIgnore]
        public bool ReturnFailureListSpecified {
            get { return ReturnFailureList != null; }
            set { ReturnFailureList = value ? ReturnFailureList ?? false : (bool?)null; }
        }

        [XmlElement("return-success-list")]
        public Nullable<bool> ReturnSuccessList { get; set; }

        [XmlIgnore]
        public bool ReturnSuccessListSpecified {
            get { return ReturnSuccessList != null; }
            set { ReturnSuccessList = value ? ReturnSuccessList ?? false : (bool?)null; }
        }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class SecurityLoginDeleteIterResult : ApiResult {
        /// <summary>
        /// Each failed login is a security-login-delete-iter-info element inside the failure-list
        /// wrapper. SuccessList uses the same item name under success-list.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("security-login-delete-iter-info")]
        public SecurityLoginDeleteIterInfo[] FailureList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-failed")]
        public Nullable<long> NumFailed { get; set; }

        /// <summary>
        /// After a response is read, this is true only when num-failed was present. That lets a
        /// missing count be told apart from a count of 0.
        /// </summary>
        [XmlIgnore]
        public bool NumFailedSpecified {
            get { return NumFailed != null; }
            set { NumFailed = value ? NumFailed ?? default(long) : (long?)null; }
        }

        [XmlElement("num-succeeded")]
        public Nullable<long> NumSucceeded { get; set; }

        [XmlIgnore]
        public bool NumSucceededSpecified {
            get { return NumSucceeded != null; }
            set { NumSucceeded = value ? NumSucceeded ?? default(long) : (long?)null; }
        }

        [XmlArray("success-list")]
        [XmlArrayItem("security-login-delete-iter-info")]
        public SecurityLoginDeleteIterInfo[] SuccessList { get; set; }
    }
}
