/*
 * Defines the reply to a quota entry lookup: the limits and threshold as strings, an optional
 * user-mapping flag, and a nested QuotaError element. It derives from ApiResult and uses the
 * shared results root, so the request's type argument decides that XML is read into this class.
 */
namespace GaldaLor.Filer.Quota {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QuotaGetEntryResult : GaldaLor.ApiResult {
        /// <summary>
        /// Raised by the PerformUserMapping setter, and by the serializer when it reads
        /// perform-user-mapping. After deserialization it tells whether the reply carried that
        /// element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformUserMappingSpecified;
        /// <summary>
        /// The limits are strings, not numbers, so values are kept exactly as the reply wrote them.
        /// Any parsing, or comparison of hard against soft limits, is left to the caller.
        /// </summary>
        private string diskLimitField;

        private string fileLimitField;

        private System.Nullable<bool> performUserMappingField;

        /// <summary>
        /// Mapped from the quota-error element and null when the reply has none.
        /// </summary>
        private GaldaLor.Filer.Quota.QuotaError quotaErrorField;

        private string softDiskLimitField;

        private string softFileLimitField;

        private string thresholdField;
        
        [System.Xml.Serialization.XmlElementAttribute("disk-limit")]
        public string DiskLimit {
            get {
                return this.diskLimitField;
            }
            set {
                this.diskLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("file-limit")]
        public string FileLimit {
            get {
                return this.fileLimitField;
            }
            set {
                this.fileLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("perform-user-mapping")]
        public System.Nullable<bool> PerformUserMapping {
            get {
                return this.performUserMappingField;
            }
            set {
                this.performUserMappingField = value;
                this.PerformUserMappingSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("quota-error")]
        public GaldaLor.Filer.Quota.QuotaError QuotaError {
            get {
                return this.quotaErrorField;
            }
            set {
                this.quotaErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("soft-disk-limit")]
        public string SoftDiskLimit {
            get {
                return this.softDiskLimitField;
            }
            set {
                this.softDiskLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("soft-file-limit")]
        public string SoftFileLimit {
            get {
                return this.softFileLimitField;
            }
            set {
                this.softFileLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("threshold")]
        public string Threshold {
            get {
                return this.thresholdField;
            }
            set {
                this.thresholdField = value;
            }
        }
    }
}
