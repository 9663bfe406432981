using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StoragePool
{
    /// <summary>
    /// This is for accepting/parsing storage-pool-create command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public partial class StoragePoolCreateResult : global::GaldaLor.ApiResult
    {
        private long? ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        private decimal? ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        private string ResultStatusField;
        private decimal SelectedAllocationUnitSizeField;
        /// <summary>
        /// API error code
        /// </summary>
        [XmlElement("result-error-code")]
        public long? ResultErrorCode
        {
            get { return ResultErrorCodeField; }
            set { ResultErrorCodeField = value; ResultErrorCodeSpecified = true; }
        }

        /// <summary>
        /// API error message
        /// </summary>
        [XmlElement("result-error-message")]
        public string ResultErrorMessage
        {
            get { return ResultErrorMessageField; }
            set { ResultErrorMessageField = value; }
        }

        /// <summary>
        /// Id of the job that was submitted. If none is provided the job registry is too full to handle the job. You will have to try again later.
        /// </summary>
        [XmlElement("result-jobid")]
        public decimal? ResultJobid
        {
            // Check for null before polling. A missing job id means no job was queued, and the
            // request must be sent again later.
            get { return ResultJobidField; }
            set { ResultJobidField = value; ResultJobidSpecified = true; }
        }

        /// <summary>
        /// Status of the job
        /// 'succeeded' -The requested operation was performed.
        /// 'in_progress' - The requested operation is underway.
        /// 'failed' - The requested operation failed.
        /// </summary>
        [XmlElement("result-status")]
        public string ResultStatus
        {
            // Compare against the exact strings succeeded, in_progress and failed.
            get { return ResultStatusField; }
            set { ResultStatusField = value; }
        }

        /// <summary>
        /// The allocation unit size in which the storage pool will be allocated (in disks). This will be either the specific value given as input or the value of the 'auto' keyword.
        /// </summary>
        [XmlElement("selected-allocation-unit-size")]
        public decimal SelectedAllocationUnitSize
        {
            // This member is not nullable, so a reply without this element leaves it at 0. That 0
            // cannot be told apart from a missing value.
            get { return SelectedAllocationUnitSizeField; }
            set { SelectedAllocationUnitSizeField = value; }
        }
    }
}
