namespace GaldaLor.Filer.Cluster.ClusterImage {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Check the progress of a package download initiated using the command <code>cluster-image-package-download-async</code>. The threshold on the task-manager side is 5 minutes, which means that once the download is initiated using <code>cluster-image-package-download-async</code>, the progress must be checked within 5 minutes. The results will state that no match was found, if the threshold was breached.
    /// </summary>

    [XmlRoot("cluster-image-get-download-progress")]
    public class ClusterImageGetDownloadProgress : global::GaldaLor.NaApi<ClusterImageGetDownloadProgressResult>
    {

        /// <summary>
        /// The request takes no parameters and serializes as the bare root element. The 5-minute
        /// window is not tracked here, so the caller must poll within it.
        /// </summary>
        public ClusterImageGetDownloadProgress()
        {
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="ClusterImageGetDownloadProgress"/> API.
    /// </summary>

    [XmlRoot("results")]
    public partial class ClusterImageGetDownloadProgressResult : global::GaldaLor.ApiResult
    {
        private string FailureReasonField;
        private string ProgressStatusField;

        /// <summary>
        /// The reason that the system gives if the package download fails for some reason.
        /// </summary>
        
        [XmlElement("failure-reason")]
        public string FailureReason {
            get { return FailureReasonField; }
            set { FailureReasonField = value; }
        }
        
        /// <summary>
        /// The progress of the package download in the form "name-version: percentage-progress". For example: 811_aw_ontap_x: 12% progress.
        /// </summary>
        
        [XmlElement("progress-status")]
        public string ProgressStatus {
            get { return ProgressStatusField; }
            // The percentage arrives inside text, as in "12% progress", so a numeric value has to
            // be parsed out.
            set { ProgressStatusField = value; }
        }
    }
}
