/*
 * Builds a quota-modify-entry request for XmlSerializer and pairs it, through the NaApi type
 * argument, with QuotaModifyEntryResult, an empty results class. The request names a quota rule by
 * volume, qtree, target, type and policy, and carries new limit values. Every limit is a string
 * passed through untouched, so no unit conversion or range check happens here. Null strings are
 * left out of the XML.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Quota;

namespace GaldaLor.Filer.Vserver.Quota
{
    [XmlRoot("quota-modify-entry")]
    public partial class QuotaModifyEntry : NaApi<QuotaModifyEntryResult>
    {
        private string DiskLimitField;
        private string FileLimitField;
        private bool? PerformUserMappingField;
        /// <summary>
        /// PerformUserMapping is the sole value-typed member, so it is the only one with a
        /// Specified flag; its setter raises it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformUserMappingSpecified;
        private string PolicyField;
        private string QtreeField;
        private string QuotaTargetField;
        private string QuotaTypeField;
        private string SoftDiskLimitField;
        private string SoftFileLimitField;
        private string ThresholdField;
        private string VolumeField;
        /// <summary>
        /// Limit strings are copied verbatim, so any text reaches the XML as written, and an empty
        /// string still produces an empty disk-limit element.
        /// </summary>
        [XmlElement("disk-limit")]
        public string DiskLimit
        {
            get { return this.DiskLimitField; }
            set { this.DiskLimitField = value; }
        }

        [XmlElement("file-limit")]
        public string FileLimit
        {
            get { return this.FileLimitField; }
            set { this.FileLimitField = value; }
        }

        [XmlElement("perform-user-mapping")]
        public bool? PerformUserMapping
        {
            get { return this.PerformUserMappingField; }
            set { this.PerformUserMappingField = value; this.PerformUserMappingSpecified = true; }
        }

        [XmlElement("policy")]
        public string Policy
        {
            get { return this.PolicyField; }
            set { this.PolicyField = value; }
        }

        [XmlElement("qtree")]
        public string Qtree
        {
            get { return this.QtreeField; }
            set { this.QtreeField = value; }
        }

        [XmlElement("quota-target")]
        public string QuotaTarget
        {
            get { return this.QuotaTargetField; }
            set { this.QuotaTargetField = value; }
        }

        [XmlElement("quota-type")]
        public string QuotaType
        {
            get { return this.QuotaTypeField; }
            set { this.QuotaTypeField = value; }
        }

        /// <summary>
        /// Soft limits sit beside the hard ones as separate elements, and nothing here checks a
        /// soft value against its hard counterpart.
        /// </summary>
        [XmlElement("soft-disk-limit")]
        public string SoftDiskLimit
        {
            get { return this.SoftDiskLimitField; }
            set { this.SoftDiskLimitField = value; }
        }

        [XmlElement("soft-file-limit")]
        public string SoftFileLimit
        {
            get { return this.SoftFileLimitField; }
            set { this.SoftFileLimitField = value; }
        }

        [XmlElement("threshold")]
        public string Threshold
        {
            get { return this.ThresholdField; }
            set { this.ThresholdField = value; }
        }

        [XmlElement("volume")]
        public string Volume
        {
            get { return this.VolumeField; }
            set { this.VolumeField = value; }
        }
    }

    /// <summary>
    /// Declares no members of its own, so only members inherited from ApiResult can receive reply
    /// data.
    /// </summary>
    [XmlRoot("results")]
    public class QuotaModifyEntryResult : ApiResult
    {
    }
}
