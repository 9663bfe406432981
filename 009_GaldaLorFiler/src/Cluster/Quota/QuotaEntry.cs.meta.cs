/*
 * Holds one quota record as a plain XML-bound data object. Each property reads and writes a
 * private backing field, and XmlSerializer maps it to a hyphenated child element of a
 * <quota-entry> root. Every value except PerformUserMapping and the nested QuotaError is kept as a
 * string, so limits and thresholds are not parsed or range-checked here. PerformUserMapping alone
 * pairs with a Specified flag that its setter raises, and that flag decides whether its element is
 * written.
 */
namespace GaldaLor.Filer.Cluster.Quota {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("quota-entry")]
    public partial class QuotaEntry : GaldaLor.NaSerializable {
        /// <summary>
        /// Limit values stay as text exactly as received or assigned, so no numeric conversion
        /// happens in this class.
        /// </summary>
        private string DiskLimitField;
        private string FileLimitField;
        private bool? PerformUserMappingField;
        /// <summary>
        /// Public and marked XmlIgnore, so it never becomes an element itself. XmlSerializer finds
        /// it by its name to decide whether &lt;perform-user-mapping&gt; is emitted, and sets it
        /// true when that element is read back.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformUserMappingSpecified;
        private string PolicyField;
        private string QtreeField;
        /// <summary>
        /// Nested object serialized as a &lt;quota-error&gt; child; a null value leaves the element
        /// out, and its content is defined by the QuotaError type.
        /// </summary>
        private GaldaLor.Filer.Cluster.Quota.QuotaError QuotaErrorField;
        private string QuotaTargetField;
        private string QuotaTypeField;
        private string SoftDiskLimitField;
        private string SoftFileLimitField;
        private string ThresholdField;
        private string VolumeField;
        private string VserverField;
        
        /// <summary>
        /// Maps to &lt;disk-limit&gt;. A null string omits the element on write, and an absent
        /// element leaves the property null on read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("disk-limit")]
        public string DiskLimit {
            get {
                return DiskLimitField;
            }
            set {
                DiskLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("file-limit")]
        public string FileLimit {
            get {
                return FileLimitField;
            }
            set {
                FileLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("perform-user-mapping")]
        public bool? PerformUserMapping {
            get {
                return PerformUserMappingField;
            }
            set {
                PerformUserMappingField = value;
                // Raised on every assignment, including null, so after any set the element counts
                // as present. Clearing it means writing the flag directly.
                PerformUserMappingSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("policy")]
        public string Policy {
            get {
                return PolicyField;
            }
            set {
                PolicyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("qtree")]
        public string Qtree {
            get {
                return QtreeField;
            }
            set {
                QtreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("quota-error")]
        public GaldaLor.Filer.Cluster.Quota.QuotaError QuotaError {
            get {
                return QuotaErrorField;
            }
            set {
                QuotaErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("quota-target")]
        public string QuotaTarget {
            get {
                return QuotaTargetField;
            }
            set {
                QuotaTargetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("quota-type")]
        public string QuotaType {
            get {
                return QuotaTypeField;
            }
            set {
                QuotaTypeField = value;
            }
        }
        
        /// <summary>
        /// Soft and hard limits are independent fields; nothing here keeps a soft limit at or below
        /// its hard counterpart.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("soft-disk-limit")]
        public string SoftDiskLimit {
            get {
                return SoftDiskLimitField;
            }
            set {
                SoftDiskLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("soft-file-limit")]
        public string SoftFileLimit {
            get {
                return SoftFileLimitField;
            }
            set {
                SoftFileLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("threshold")]
        public string Threshold {
            get {
                return ThresholdField;
            }
            set {
                ThresholdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return VolumeField;
            }
            set {
                VolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return VserverField;
            }
            set {
                VserverField = value;
            }
        }
    }
}
