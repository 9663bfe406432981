/*
 * Result record whose fourteen properties XmlSerializer fills from the children of results, in the
 * element order set by Order 15 to 28. Text values such as mode, state and the takeover reasons
 * stay plain strings. Times, system ids and flags are nullable, so an element missing from the
 * reply reads as null, not 0 or false. Four of them, the two headswap flags, NewPartnerSysid and
 * TimeUntilTakeover, also have Specified flags that their setters raise; the other ten have none.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Cf
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class CfStatusResult : ApiResult
    {
        /// <summary>
        /// XmlSerializer sets each of these to true when it reads the matching element, so a false
        /// flag after deserializing means the reply did not include that element. When this object
        /// is serialized, a false flag keeps the element out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LocalInHeadswapSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NewPartnerSysidSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PartnerInHeadswapSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeUntilTakeoverSpecified;
    
        private string CurrentModeField;
    
        /// <summary>
        /// Held as long? so a value beyond the 32-bit range still fits and an absent element stays
        /// null.
        /// </summary>
        private long? CurrentTimeField;
    
        /// <summary>
        /// IsEnabled and IsInterconnectUp have no Specified flag, so only a null value shows that
        /// the reply lacked them.
        /// </summary>
        private bool? IsEnabledField;
    
        private bool? IsInterconnectUpField;
    
        private bool? LocalInHeadswapField;
    
        private string ModeField;
    
        /// <summary>
        /// Same 64-bit handling as CurrentTime, but also tracked by NewPartnerSysidSpecified.
        /// </summary>
        private long? NewPartnerSysidField;
    
        private string NodeStateField;
    
        private string PartnerField;
    
        private bool? PartnerInHeadswapField;
    
        private string StateField;
    
        private string TakeoverFailureReasonField;
    
        private string TakeoverReasonField;
    
        private long? TimeUntilTakeoverField;
    
        [XmlElementAttribute("current-mode", Order=15)]
        public string CurrentMode {
            get {
                return this.CurrentModeField;
            }
            set {
                this.CurrentModeField = value;
            }
        }
    
        [XmlElementAttribute("current-time", Order=16)]
        public long? CurrentTime {
            get {
                return this.CurrentTimeField;
            }
            set {
                this.CurrentTimeField = value;
            }
        }
    
        [XmlElementAttribute("is-enabled", Order=17)]
        public bool? IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
            }
        }
    
        [XmlElementAttribute("is-interconnect-up", Order=18)]
        public bool? IsInterconnectUp {
            get {
                return this.IsInterconnectUpField;
            }
            set {
                this.IsInterconnectUpField = value;
            }
        }
    
        [XmlElementAttribute("local-in-headswap", Order=19)]
        public bool? LocalInHeadswap {
            get {
                return this.LocalInHeadswapField;
            }
            set {
                this.LocalInHeadswapField = value;
                // Assigning this property from code marks it present even when the value is null.
                // The unflagged bool? properties above do not behave this way.
                this.LocalInHeadswapSpecified = true;
            }
        }
    
        [XmlElementAttribute("mode", Order=20)]
        public string Mode {
            get {
                return this.ModeField;
            }
            set {
                this.ModeField = value;
            }
        }
    
        [XmlElementAttribute("new-partner-sysid", Order=21)]
        public long? NewPartnerSysid {
            get {
                return this.NewPartnerSysidField;
            }
            set {
                this.NewPartnerSysidField = value;
                this.NewPartnerSysidSpecified = true;
            }
        }
    
        [XmlElementAttribute("node-state", Order=22)]
        public string NodeState {
            get {
                return this.NodeStateField;
            }
            set {
                this.NodeStateField = value;
            }
        }
    
        [XmlElementAttribute("partner", Order=23)]
        public string Partner {
            get {
                return this.PartnerField;
            }
            set {
                this.PartnerField = value;
            }
        }
    
        [XmlElementAttribute("partner-in-headswap", Order=24)]
        public bool? PartnerInHeadswap {
            get {
                return this.PartnerInHeadswapField;
            }
            set {
                this.PartnerInHeadswapField = value;
                this.PartnerInHeadswapSpecified = true;
            }
        }
    
        [XmlElementAttribute("state", Order=25)]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
    
        /// <summary>
        /// TakeoverFailureReason and TakeoverReason are separate elements: either, both or neither
        /// may be present, and nothing here ties them to State.
        /// </summary>
        [XmlElementAttribute("takeover-failure-reason", Order=26)]
        public string TakeoverFailureReason {
            get {
                return this.TakeoverFailureReasonField;
            }
            set {
                this.TakeoverFailureReasonField = value;
            }
        }
    
        [XmlElementAttribute("takeover-reason", Order=27)]
        public string TakeoverReason {
            get {
                return this.TakeoverReasonField;
            }
            set {
                this.TakeoverReasonField = value;
            }
        }
    
        /// <summary>
        /// The value is passed through as received; any unit comes from the reply, not from this
        /// class.
        /// </summary>
        [XmlElementAttribute("time-until-takeover", Order=28)]
        public long? TimeUntilTakeover {
            get {
                return this.TimeUntilTakeoverField;
            }
            set {
                this.TimeUntilTakeoverField = value;
                this.TimeUntilTakeoverSpecified = true;
            }
        }
    }
}
