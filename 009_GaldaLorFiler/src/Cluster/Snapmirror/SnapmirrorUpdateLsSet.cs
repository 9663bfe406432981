/*
 * Request for an update on a snapmirror ls set, identified by four source strings. Its reply
 * carries an error code, an error message, a job id and a status. In the reply, only the error
 * code and the job id have Specified flags, which their setters raise on assignment.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror
{
    using global::System.Xml.Serialization;

    [XmlRoot("snapmirror-update-ls-set")]
    public class SnapmirrorUpdateLsSet: NaApi<SnapmirrorUpdateLsSetResult>
    {
        [XmlElement("source-cluster")]
        public string SourceCluster { get; set; }
        [XmlElement("source-location")]
        public string SourceLocation { get; set; }
        [XmlElement("source-volume")]
        public string SourceVolume { get; set; }
        [XmlElement("source-vserver")]
        public string SourceVserver { get; set; }
    }

    [XmlRoot("results")]
    public partial class SnapmirrorUpdateLsSetResult: ApiResult
    {
        /// <summary>
        /// Each flag becomes true as soon as its property is assigned, including an assignment of
        /// null. After deserialization, a false flag means the element was never set.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private long? resultErrorCode;
        private decimal? resultJobid;

        [XmlElement("result-error-code")]
        public long? ResultErrorCode
        {
            get { return resultErrorCode; }
            set { resultErrorCode = value; ResultErrorCodeSpecified = true; }
        }
        [XmlElement("result-error-message")]
        public string ResultErrorMessage { get; set; }
        /// <summary>
        /// The job id is a decimal, not a long, so a value beyond the range of long can still be
        /// read.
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
