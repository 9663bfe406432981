/*
 * Defines the vserver-login-banner-modify-iter request, its typed result and the banner record
 * used as its query. The request carries a query record and a message string. The generic argument
 * of NaApi ties the request to VserverLoginBannerModifyIterResult, which returns success and
 * failure lists with their counts. Every optional number or boolean uses the same pattern, where
 * the setter raises a Specified flag that XmlSerializer consults when it writes the element.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Vserver
{
    /// <summary>
    /// Request type. Reference-typed members such as Message, Query and Tag have no flag, because
    /// XmlSerializer simply omits them while they are null.
    /// </summary>
    [XmlRoot("vserver-login-banner-modify-iter")]
    public class VserverLoginBannerModifyIter : NaApi<VserverLoginBannerModifyIterResult> {
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure {
            get { return continueOnFailure; }
            // Setting this property, even to false or null, marks continue-on-failure as
            // specified. That is the only way the element gets written unless the flag is set
            // directly.
            set { continueOnFailure = value; ContinueOnFailureSpecified = true; }
        }
        private bool? continueOnFailure;
        public bool ContinueOnFailureSpecified { get; set; }

        [XmlElement("max-failure-count")]
        public long? MaxFailureCount {
            get { return maxFailureCount; }
            // The setter pairs the value with MaxFailureCountSpecified. Clearing the flag
            // afterwards drops the element while keeping the stored value.
            set { maxFailureCount = value; MaxFailureCountSpecified = true; }
        }
        private long? maxFailureCount;
        public bool MaxFailureCountSpecified { get; set; }

        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return maxRecords; }
            // The flag is raised here as well, so even a value the caller does not intend to send
            // is included once it has been assigned.
            set { maxRecords = value; MaxRecordsSpecified = true; }
        }
        private long? maxRecords;
        public bool MaxRecordsSpecified { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }

        /// <summary>
        /// The query reuses VserverLoginBannerInfo, which carries its own message element. That
        /// message is nested inside query and is separate from the top-level Message above.
        /// </summary>
        [XmlElement("query")]
        public VserverLoginBannerInfo Query { get; set; }

        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList {
            get { return returnFailureList; }
            set { returnFailureList = value; ReturnFailureListSpecified = true; }
        }
        private bool? returnFailureList;
        public bool ReturnFailureListSpecified { get; set; }

        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList {
            get { return returnSuccessList; }
            // The two return-list flags are independent: either, both or neither can be marked
            // specified.
            set { returnSuccessList = value; ReturnSuccessListSpecified = true; }
        }
        private bool? returnSuccessList;
        public bool ReturnSuccessListSpecified { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    /// <summary>
    /// Result type. Its root element is results, the same root used by every result class shown
    /// here. FailureList and SuccessList share an item element name and an item type, and they
    /// differ only in their wrapper element.
    /// </summary>
    [XmlRoot("results")]
    public class VserverLoginBannerModifyIterResult : ApiResult {
        [XmlArray("failure-list")]
        [XmlArrayItem("vserver-login-banner-modify-iter-info")]
        public VserverLoginBannerModifyIterInfo[] FailureList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-failed")]
        public long? NumFailed {
            get { return numFailed; }
            // The setter also runs during deserialization, so a response that contains num-failed
            // leaves NumFailedSpecified true.
            set { numFailed = value; NumFailedSpecified = true; }
        }
        private long? numFailed;
        public bool NumFailedSpecified { get; set; }

        [XmlElement("num-succeeded")]
        public long? NumSucceeded {
            get { return numSucceeded; }
            set { numSucceeded = value; NumSucceededSpecified = true; }
        }
        private long? numSucceeded;
        public bool NumSucceededSpecified { get; set; }

        [XmlArray("success-list")]
        [XmlArrayItem("vserver-login-banner-modify-iter-info")]
        public VserverLoginBannerModifyIterInfo[] SuccessList { get; set; }
    }

    /// <summary>
    /// Both fields are strings with no flags. A query that sets only Vserver therefore writes just
    /// a vserver element under vserver-login-banner-info.
    /// </summary>
    [XmlRoot("vserver-login-banner-info")]
    public class VserverLoginBannerInfo : NaSerializable
    {
        [XmlElement("message")]
        public string Message { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
