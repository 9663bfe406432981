/*
 * Holds failover data types: timeout settings, takeover status strings, takeover options, a
 * per-key modify outcome, and a force-takeover request with its empty result. Each is a property
 * bag for System.Xml.Serialization with no behaviour of its own. Optional members follow the
 * Nullable-plus-Specified-flag pattern only where a flag field exists, and TimeoutInfo has a flag
 * for just one of its members. CfForceTakeover derives from NaApi<CfForceTakeoverResult>, so its
 * type argument names the reply class, while the other classes are NaSerializable data.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cf
{
    using System = global::System;
    // timeout-info
    // Presents timeout information for various states, like booting timeout...
    [System.Xml.Serialization.XmlRootAttribute("timeout-info")]
    public partial class TimeoutInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Ten of the eleven timeout members are Nullable with no Specified flag, so only their
        /// values, not a flag, govern how they serialize. No unit is stated or enforced for these
        /// longs.
        /// </summary>
        private Nullable<long> BootingField;
        private Nullable<long> ConnectField;
        private Nullable<long> DumpcoreField;
        private Nullable<long> FastField;
        private Nullable<long> FirmwareField;
        private Nullable<long> MailboxField;
        private Nullable<long> OperatorField;
        private Nullable<long> RebootField;
        /// <summary>
        /// Reboot is the only timeout with a Specified flag. Its setter raises the flag, and
        /// XmlSerializer writes or skips "reboot" according to it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RebootSpecified;
        private Nullable<long> SlowField;
        private Nullable<long> TransitField;
        private Nullable<bool> TransitTimerEnabledField;
        /// <summary>
        /// Booting and the timeouts after it are stored as given. No minimum, maximum or ordering
        /// between them is checked.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("booting")]
        public Nullable<long> Booting {
            get {
                return this.BootingField;
            }
            set {
                this.BootingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connect")]
        public Nullable<long> Connect {
            get {
                return this.ConnectField;
            }
            set {
                this.ConnectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dumpcore")]
        public Nullable<long> Dumpcore {
            get {
                return this.DumpcoreField;
            }
            set {
                this.DumpcoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fast")]
        public Nullable<long> Fast {
            get {
                return this.FastField;
            }
            set {
                this.FastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("firmware")]
        public Nullable<long> Firmware {
            get {
                return this.FirmwareField;
            }
            set {
                this.FirmwareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mailbox")]
        public Nullable<long> Mailbox {
            get {
                return this.MailboxField;
            }
            set {
                this.MailboxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("operator")]
        public Nullable<long> Operator {
            get {
                return this.OperatorField;
            }
            set {
                this.OperatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reboot")]
        public Nullable<long> Reboot {
            get {
                return this.RebootField;
            }
            set {
                // Assigning Reboot, even to null, sets RebootSpecified, so the element is included
                // from then on unless the flag is cleared directly.
                this.RebootField = value;
                this.RebootSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("slow")]
        public Nullable<long> Slow {
            get {
                return this.SlowField;
            }
            set {
                this.SlowField = value;
            }
        }
        
        /// <summary>
        /// Transit and TransitTimerEnabled sit side by side but are independent. Nothing here links
        /// the timer flag to the transit value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("transit")]
        public Nullable<long> Transit {
            get {
                return this.TransitField;
            }
            set {
                this.TransitField = value;
            }
        }
        
        /// <summary>
        /// A bool? without a flag field, unlike the booleans in the options class below.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("transit-timer-enabled")]
        public Nullable<bool> TransitTimerEnabled {
            get {
                return this.TransitTimerEnabledField;
            }
            set {
                this.TransitTimerEnabledField = value;
            }
        }
    }

    // takeover-status
    [System.Xml.Serialization.XmlRootAttribute("takeover-status")]
    public partial class TakeoverStatus : global::GaldaLor.NaSerializable {
        /// <summary>
        /// All four takeover members are strings with no validation. Null members are left out of
        /// the XML.
        /// </summary>
        private string AggregateTakeoverStatusField;
        private string NodeField;
        private string NodeTakeoverStatusField;
        private string TakenOverAggregateField;
        [System.Xml.Serialization.XmlElementAttribute("aggregate-takeover-status")]
        public string AggregateTakeoverStatus {
            get {
                return this.AggregateTakeoverStatusField;
            }
            set {
                this.AggregateTakeoverStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-takeover-status")]
        public string NodeTakeoverStatus {
            get {
                return this.NodeTakeoverStatusField;
            }
            set {
                this.NodeTakeoverStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("taken-over-aggregate")]
        public string TakenOverAggregate {
            get {
                return this.TakenOverAggregateField;
            }
            set {
                this.TakenOverAggregateField = value;
            }
        }
    }

    // takeover-options-modify
    [System.Xml.Serialization.XmlRootAttribute("takeover-options-modify")]
    public partial class TakeoverOptionsModify : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Every member here has a Specified flag. A modify built from this class therefore carries
        /// only the options that were assigned, and leaves the rest unset.
        /// </summary>
        private Nullable<bool> BypassTakeoverOptimizationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BypassTakeoverOptimizationEnabledSpecified;
        /// <summary>
        /// ShortUptimeDuration and TakeoverDetectionInterval are int? with no unit or range check.
        /// </summary>
        private Nullable<int> ShortUptimeDurationField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShortUptimeDurationSpecified;
        private Nullable<int> TakeoverDetectionIntervalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverDetectionIntervalSpecified;
        private Nullable<bool> TakeoverOnfailureEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverOnfailureEnabledSpecified;
        private Nullable<bool> TakeoverOnpanicEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverOnpanicEnabledSpecified;
        private Nullable<bool> TakeoverOnrebootEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverOnrebootEnabledSpecified;
        private Nullable<bool> TakeoverOnshortUptimeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TakeoverOnshortUptimeEnabledSpecified;
        [System.Xml.Serialization.XmlElementAttribute("bypass-takeover-optimization-enabled")]
        public Nullable<bool> BypassTakeoverOptimizationEnabled {
            get {
                return this.BypassTakeoverOptimizationEnabledField;
            }
            set {
                this.BypassTakeoverOptimizationEnabledField = value;
                // The flag makes "bypass-takeover-optimization-enabled" appear even when set to
                // null or false. Unassigned options stay out entirely.
                this.BypassTakeoverOptimizationEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("short-uptime-duration")]
        public Nullable<int> ShortUptimeDuration {
            get {
                return this.ShortUptimeDurationField;
            }
            set {
                this.ShortUptimeDurationField = value;
                this.ShortUptimeDurationSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("takeover-detection-interval")]
        public Nullable<int> TakeoverDetectionInterval {
            get {
                return this.TakeoverDetectionIntervalField;
            }
            set {
                // After TakeoverDetectionInterval = 15, both the field and its flag are set, and
                // the element is written with 15.
                this.TakeoverDetectionIntervalField = value;
                this.TakeoverDetectionIntervalSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("takeover-onfailure-enabled")]
        public Nullable<bool> TakeoverOnfailureEnabled {
            get {
                return this.TakeoverOnfailureEnabledField;
            }
            set {
                this.TakeoverOnfailureEnabledField = value;
                this.TakeoverOnfailureEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("takeover-onpanic-enabled")]
        public Nullable<bool> TakeoverOnpanicEnabled {
            get {
                return this.TakeoverOnpanicEnabledField;
            }
            set {
                this.TakeoverOnpanicEnabledField = value;
                this.TakeoverOnpanicEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("takeover-onreboot-enabled")]
        public Nullable<bool> TakeoverOnrebootEnabled {
            get {
                return this.TakeoverOnrebootEnabledField;
            }
            set {
                this.TakeoverOnrebootEnabledField = value;
                this.TakeoverOnrebootEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("takeover-onshort-uptime-enabled")]
        public Nullable<bool> TakeoverOnshortUptimeEnabled {
            get {
                return this.TakeoverOnshortUptimeEnabledField;
            }
            set {
                this.TakeoverOnshortUptimeEnabledField = value;
                this.TakeoverOnshortUptimeEnabledSpecified = true;
            }
        }
    }

    // cf-modify-iter-info
    [System.Xml.Serialization.XmlRootAttribute("cf-modify-iter-info")]
    public partial class CfModifyIterInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Pairs a key object with an error code and message in one entry. The key's type is
        /// OptionsRelatedInfoModify, and it is serialized under "cf-key".
        /// </summary>
        private OptionsRelatedInfoModify CfKeyField;
        /// <summary>
        /// ErrorCode is a long? with a Specified flag, so a deserialized entry shows whether
        /// "error-code" was present. ErrorMessage is a string, and null simply means absent.
        /// </summary>
        private Nullable<long> ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        [System.Xml.Serialization.XmlElementAttribute("cf-key")]
        public OptionsRelatedInfoModify CfKey {
            get {
                return this.CfKeyField;
            }
            set {
                this.CfKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error-code")]
        public Nullable<long> ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                // The flag is raised on every assignment, so setting ErrorCode in code always
                // sends it, even when null.
                this.ErrorCodeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
    }

    // cf-force-takeover
    [System.Xml.Serialization.XmlRootAttribute("cf-force-takeover")]
    public partial class CfForceTakeover : global::GaldaLor.NaApi<CfForceTakeoverResult>
    {
        /// <summary>
        /// Node is the only input to the force-takeover request, and nothing here requires it to be
        /// non-null.
        /// </summary>
        private string NodeField;
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
    }

    /// <summary>
    /// Same shared "results" root as the other result classes, with no members beyond ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class CfForceTakeoverResult : global::GaldaLor.ApiResult
    {
    }
}
