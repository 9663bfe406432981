using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Quota {
    /// <summary>
    /// Set space limits for a given quota.
    /// </summary>
    [XmlRootAttribute("quota-set-entry")]
    public partial class QuotaSetEntry : NaApi<QuotaSetEntryResult> {
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformUserMappingSpecified;
        // The disk space hard limit (in kilobytes). A negative value
        // indicates no hard limit.
private string DiskLimitField;
        /// <summary>
        /// Kept as a string so the sign is sent as written. A negative value such as "-1" means no
        /// hard limit. The unit is kilobytes, e.g. "1048576" is 1 GiB.
        /// </summary>
        [XmlElementAttribute("disk-limit")]
        public string DiskLimit {
            get {
                return DiskLimitField;
            }
            set {
                DiskLimitField = value;
            }
        }

        // The file count hard limit. A negative value indicates no
        // hard limit.
private string FileLimitField;
        /// <summary>
        /// A count of files, not kilobytes. Negative means no limit.
        /// </summary>
        [XmlElementAttribute("file-limit")]
        public string FileLimit {
            get {
                return FileLimitField;
            }
            set {
                FileLimitField = value;
            }
        }

        // For a quota set on a target that corresponds to a user, this
        // indicates whether or not to map the user to another name
        // when the original name is not found.
        // Default: true
        private Nullable<bool> PerformUserMappingField;
        [XmlElementAttribute("perform-user-mapping")]
        public Nullable<bool> PerformUserMapping {
            get {
                return PerformUserMappingField;
            }
            set {
                PerformUserMappingField = value;
                // Assigning even null flags PerformUserMappingSpecified. If left unassigned, the
                // documented default is true.
                PerformUserMappingSpecified = true;
            }
        }

        // The quota policy. A value of "-" is accepted, and
        // indicates the currently active policy.
// This field is specified with minLength=1 and maxLength=1024
private string PolicyField;
        /// <summary>
        /// "-" selects the active policy. "" is below the minimum length of 1.
        /// </summary>
        [XmlElementAttribute("policy")]
        public string Policy {
            get {
                return PolicyField;
            }
            set {
                PolicyField = value;
            }
        }

        // The qtree containing the quota.
        //   This should be specified as "" when not applicable.
private string QtreeField;
        /// <summary>
        /// Null omits the element, while "" writes an empty qtree element. The two are not the same
        /// request.
        /// </summary>
        [XmlElementAttribute("qtree")]
        public string Qtree {
            get {
                return QtreeField;
            }
            set {
                QtreeField = value;
            }
        }

        // The quota target.
private string QuotaTargetField;
        /// <summary>
        /// How this target is read depends on QuotaType.
        /// </summary>
        [XmlElementAttribute("quota-target")]
        public string QuotaTarget {
            get {
                return QuotaTargetField;
            }
            set {
                QuotaTargetField = value;
            }
        }

        // The quota target type.
        //   Possible values are:
        //  - "user"
        //  - "group"
        //  - "tree"
private string QuotaTypeField;
        /// <summary>
        /// Must be exactly "user", "group" or "tree". The plain string is not checked here.
        /// </summary>
        [XmlElementAttribute("quota-type")]
        public string QuotaType {
            get {
                return QuotaTypeField;
            }
            set {
                QuotaTypeField = value;
            }
        }

        // The disk space soft limit (in kilobytes).  A negative
        // value indicates no soft limit.
private string SoftDiskLimitField;
        /// <summary>
        /// Same kilobyte unit and negative-means-none rule as DiskLimit.
        /// </summary>
        [XmlElementAttribute("soft-disk-limit")]
        public string SoftDiskLimit {
            get {
                return SoftDiskLimitField;
            }
            set {
                SoftDiskLimitField = value;
            }
        }

        // The file count soft limit.  A negative value indicates no
        // soft limit.
private string SoftFileLimitField;
        /// <summary>
        /// A file count, like FileLimit. Negative means no soft limit.
        /// </summary>
        [XmlElementAttribute("soft-file-limit")]
        public string SoftFileLimit {
            get {
                return SoftFileLimitField;
            }
            set {
                SoftFileLimitField = value;
            }
        }

        // The threshold value for the quota.
private string ThresholdField;
        [XmlElementAttribute("threshold")]
        public string Threshold {
            get {
                return ThresholdField;
            }
            set {
                ThresholdField = value;
            }
        }

        // The volume on which the quota is to be recorded.
private string VolumeField;
        [XmlElementAttribute("volume")]
        public string Volume {
            get {
                return VolumeField;
            }
            set {
                VolumeField = value;
            }
        }
    }

    [XmlRootAttribute("results")]
    public partial class QuotaSetEntryResult : ApiResult {}
}
