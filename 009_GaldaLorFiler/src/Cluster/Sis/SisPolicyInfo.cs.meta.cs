/*
 * Policy record bound to <sis-policy-info>. A nullable percent threshold and a nullable enabled
 * value each have a Specified flag that their setters raise. The remaining properties are string
 * fields for name, owner, type, comment, duration, schedule, qos-policy and vserver.
 */
namespace GaldaLor.Filer.Cluster.Sis {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("sis-policy-info")]
    public partial class SisPolicyInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Held as an int? percent with no range check, so values below 0 or above 100 pass through
        /// unchanged.
        /// </summary>
        private int? ChangelogThresholdPercentField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. XmlSerializer uses it to decide whether
        /// &lt;changelog-threshold-percent&gt; is written, and sets it when the element is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ChangelogThresholdPercentSpecified;
        private string CommentField;
        /// <summary>
        /// Duration is text, not a TimeSpan, so no time parsing happens here.
        /// </summary>
        private string DurationField;
        private bool? EnabledField;
        /// <summary>
        /// Same role as ChangelogThresholdPercentSpecified, for &lt;enabled&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnabledSpecified;
        private string PolicyNameField;
        private string PolicyOwnerField;
        private string PolicyTypeField;
        private string QosPolicyField;
        private string ScheduleField;
        private string VserverField;
        
        [System.Xml.Serialization.XmlElementAttribute("changelog-threshold-percent")]
        public int? ChangelogThresholdPercent {
            get {
                return ChangelogThresholdPercentField;
            }
            set {
                ChangelogThresholdPercentField = value;
                // Raised on every set, so assigning null still marks the element as present.
                ChangelogThresholdPercentSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("comment")]
        public string Comment {
            get {
                return CommentField;
            }
            set {
                CommentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("duration")]
        public string Duration {
            get {
                return DurationField;
            }
            set {
                DurationField = value;
            }
        }
        
        /// <summary>
        /// Nullable, so an unset Enabled reads as null rather than false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("enabled")]
        public bool? Enabled {
            get {
                return EnabledField;
            }
            set {
                EnabledField = value;
                // Raised even for null.
                EnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return PolicyNameField;
            }
            set {
                PolicyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("policy-owner")]
        public string PolicyOwner {
            get {
                return PolicyOwnerField;
            }
            set {
                PolicyOwnerField = value;
            }
        }
        
        /// <summary>
        /// Policy type and owner are free text; no allowed set is enforced.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("policy-type")]
        public string PolicyType {
            get {
                return PolicyTypeField;
            }
            set {
                PolicyTypeField = value;
            }
        }
        
        /// <summary>
        /// Maps to &lt;qos-policy&gt; and is stored as given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("qos-policy")]
        public string QosPolicy {
            get {
                return QosPolicyField;
            }
            set {
                QosPolicyField = value;
            }
        }
        
        /// <summary>
        /// Schedule is a plain string; no lookup or format check is done.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("schedule")]
        public string Schedule {
            get {
                return ScheduleField;
            }
            set {
                ScheduleField = value;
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
