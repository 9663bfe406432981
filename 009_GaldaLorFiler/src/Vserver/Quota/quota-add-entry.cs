/*
 * Builds a quota-add-entry request of eleven elements, ten strings and one tri-state
 * perform-user-mapping flag, bound to an empty QuotaAddEntryResult. Strings are written only when
 * non-null, so unset limits are absent from the request; the flag is written only while
 * PerformUserMappingSpecified is true, which assigning PerformUserMapping sets.
 */
namespace GaldaLor.Filer.Vserver.Quota
{
    using System = global::System;

    [System.Xml.Serialization.XmlRootAttribute("quota-add-entry")]
    public partial class QuotaAddEntry : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Quota.QuotaAddEntryResult>
    {
        /// <summary>
        /// Limits are strings, so no numeric parsing or range check happens on this side; any text,
        /// for example 500, is written unchanged, and an empty string still writes an empty
        /// element, unlike null.
        /// </summary>
        private string DiskLimitField;
        private string FileLimitField;
        private bool? PerformUserMappingField;
        /// <summary>
        /// Public and XmlIgnore'd, so it never becomes an element itself; XmlSerializer reads it by
        /// name as the switch deciding whether perform-user-mapping is written, and clearing it
        /// drops that element again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformUserMappingSpecified;
        private string PolicyField;
        private string QtreeField;
        /// <summary>
        /// Target and type are independent strings with no cross-check here, so either can be sent
        /// without the other.
        /// </summary>
        private string QuotaTargetField;
        private string QuotaTypeField;
        /// <summary>
        /// The soft limits are separate elements from the hard limits; nothing here compares a soft
        /// value with its hard counterpart.
        /// </summary>
        private string SoftDiskLimitField;
        private string SoftFileLimitField;
        private string ThresholdField;
        private string VolumeField;

        [System.Xml.Serialization.XmlElement("disk-limit")]
        public string DiskLimit
        {
            get
            {
                return this.DiskLimitField;
            }
            set
            {
                this.DiskLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("file-limit")]
        public string FileLimit
        {
            get
            {
                return this.FileLimitField;
            }
            set
            {
                this.FileLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("perform-user-mapping")]
        public bool? PerformUserMapping
        {
            get
            {
                return this.PerformUserMappingField;
            }
            set
            {
                this.PerformUserMappingField = value;
                // Raised for any assignment, null included, so the flag records that the setter
                // ran; null with the flag raised is written as a nil element.
                this.PerformUserMappingSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElement("policy")]
        public string Policy
        {
            get
            {
                return this.PolicyField;
            }
            set
            {
                this.PolicyField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("qtree")]
        public string Qtree
        {
            get
            {
                return this.QtreeField;
            }
            set
            {
                this.QtreeField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("quota-target")]
        public string QuotaTarget
        {
            get
            {
                return this.QuotaTargetField;
            }
            set
            {
                this.QuotaTargetField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("quota-type")]
        public string QuotaType
        {
            get
            {
                return this.QuotaTypeField;
            }
            set
            {
                this.QuotaTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("soft-disk-limit")]
        public string SoftDiskLimit
        {
            get
            {
                return this.SoftDiskLimitField;
            }
            set
            {
                this.SoftDiskLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("soft-file-limit")]
        public string SoftFileLimit
        {
            get
            {
                return this.SoftFileLimitField;
            }
            set
            {
                this.SoftFileLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("threshold")]
        public string Threshold
        {
            get
            {
                return this.ThresholdField;
            }
            set
            {
                this.ThresholdField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("volume")]
        public string Volume
        {
            get
            {
                return this.VolumeField;
            }
            set
            {
                this.VolumeField = value;
            }
        }
    }

    /// <summary>
    /// Maps no elements of its own, so any children under the reply's results root are ignored
    /// unless its ApiResult base maps them.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class QuotaAddEntryResult : ApiResult
    {

    }
}
