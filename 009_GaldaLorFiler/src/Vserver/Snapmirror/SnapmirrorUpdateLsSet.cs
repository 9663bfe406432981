/*
 * Describes the snapmirror-update-ls-set request and its results reply for XmlSerializer. The
 * request identifies the source through four optional strings for cluster, location, volume and
 * vserver, each written only when non-null. The reply reports status, job id and error details,
 * and its two numeric members are gated by Specified flags that their setters raise.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Snapmirror;

namespace GaldaLor.Filer.Vserver.Snapmirror
{
    [XmlRoot("snapmirror-update-ls-set")]
    public partial class SnapmirrorUpdateLsSet : NaApi<SnapmirrorUpdateLsSetResult>
    {
        /// <summary>
        /// No source field is required or cross-checked, and every non-null one is serialized as
        /// given.
        /// </summary>
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        [XmlElement("source-cluster")]
        public string SourceCluster
        {
            get { return this.SourceClusterField; }
            set { this.SourceClusterField = value; }
        }

        [XmlElement("source-location")]
        public string SourceLocation
        {
            get { return this.SourceLocationField; }
            set { this.SourceLocationField = value; }
        }

        [XmlElement("source-volume")]
        public string SourceVolume
        {
            get { return this.SourceVolumeField; }
            set { this.SourceVolumeField = value; }
        }

        [XmlElement("source-vserver")]
        public string SourceVserver
        {
            get { return this.SourceVserverField; }
            set { this.SourceVserverField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class SnapmirrorUpdateLsSetResult : ApiResult
    {
        private long? ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        private decimal? ResultJobidField;
        /// <summary>
        /// Unlike the qtree delete reply, the job id here has its own flag, raised whenever
        /// ResultJobid is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultStatusField;
        [XmlElement("result-error-code")]
        public long? ResultErrorCode
        {
            get { return this.ResultErrorCodeField; }
            // XmlSerializer assigns through this setter when result-error-code is present, so
            // ResultErrorCodeSpecified tells a reply that sent the code apart from one that did
            // not.
            set { this.ResultErrorCodeField = value; this.ResultErrorCodeSpecified = true; }
        }

        [XmlElement("result-error-message")]
        public string ResultErrorMessage
        {
            get { return this.ResultErrorMessageField; }
            set { this.ResultErrorMessageField = value; }
        }

        [XmlElement("result-jobid")]
        public decimal? ResultJobid
        {
            get { return this.ResultJobidField; }
            set { this.ResultJobidField = value; this.ResultJobidSpecified = true; }
        }

        [XmlElement("result-status")]
        public string ResultStatus
        {
            get { return this.ResultStatusField; }
            set { this.ResultStatusField = value; }
        }
    }
}
