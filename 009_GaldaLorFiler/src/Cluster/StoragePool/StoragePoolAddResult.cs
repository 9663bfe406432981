/*
 * Maps the reply to a storage-pool add: an autogrow info element, two capacity values, and an
 * error code, message, job id and status. The error code and job id use Specified flags that their
 * setters raise. The capacities are non-nullable decimals with no flag.
 */
namespace GaldaLor.Filer.Cluster.StoragePool
{
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public partial class StoragePoolAddResult: ApiResult
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private long? resultErrorCode;
        private decimal? resultJobid;

        [XmlElement("aggregates-autogrow-list")]
        public AggregateAutogrowInfo AggregatesAutogrowList { get; set; }
        /// <summary>
        /// AvailableCapacity and NewAvailableCapacity are non-nullable decimals with no flag, so
        /// they are always written. If the element is missing on read, the value stays 0, which
        /// cannot be told apart from a real 0.
        /// </summary>
        [XmlElement("available-capacity")]
        public decimal AvailableCapacity { get; set; }
        [XmlElement("new-available-capacity")]
        public decimal NewAvailableCapacity { get; set; }
        [XmlElement("result-error-code")]
        public long? ResultErrorCode
        {
            get { return resultErrorCode; }
            set { resultErrorCode = value; ResultErrorCodeSpecified = true; }
        }
        [XmlElement("result-error-message")]
        public string ResultErrorMessage { get; set; }
        /// <summary>
        /// The job id is a decimal, so values beyond the range of long still deserialize. Assigning
        /// null still raises ResultJobidSpecified.
        /// </summary>
        [XmlElement("result-jobid")]
        public decimal? ResultJobid
        {
            get { return resultJobid; }
            set { resultJobid = value; ResultJobidSpecified = true; }
        }
        [XmlElement("result-status")]
        public string ResultStatus { get; set; }
    }
}
