/*
 * Covers port data in two forms. The first is a per-link record of counters and states. The second
 * is a parameterless port-stats request whose reply is an array of IcCounter items. The reply's
 * XmlArray and XmlArrayItem attributes map a port-stats wrapper of repeated ic-counter elements
 * onto that array.
 */
namespace GaldaLor.Filer.Ic {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Every numeric element is a nullable long, so a missing element reads back as null, not 0,
    /// and callers must check HasValue before doing arithmetic. The state fields are free-form
    /// strings that are not validated here.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("per-link-parameters-info")]
    public class PerLinkParametersInfo : GaldaLor.NaSerializable {
        private System.Nullable<long> linkNumberField;

        private string linkStateField;

        private System.Nullable<long> numMadReceivedField;

        private System.Nullable<long> numMadSentField;

        private System.Nullable<long> numRecvDescField;

        private System.Nullable<long> portMtuField;

        private string portStateField;
        
        [System.Xml.Serialization.XmlElementAttribute("link-number")]
        public System.Nullable<long> LinkNumber {
            get {
                return this.linkNumberField;
            }
            set {
                this.linkNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("link-state")]
        public string LinkState {
            get {
                return this.linkStateField;
            }
            set {
                this.linkStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-mad-received")]
        public System.Nullable<long> NumMadReceived {
            get {
                return this.numMadReceivedField;
            }
            set {
                this.numMadReceivedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-mad-sent")]
        public System.Nullable<long> NumMadSent {
            get {
                return this.numMadSentField;
            }
            set {
                this.numMadSentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-recv-desc")]
        public System.Nullable<long> NumRecvDesc {
            get {
                return this.numRecvDescField;
            }
            set {
                this.numRecvDescField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port-mtu")]
        public System.Nullable<long> PortMtu {
            get {
                return this.portMtuField;
            }
            set {
                this.portMtuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port-state")]
        public string PortState {
            get {
                return this.portStateField;
            }
            set {
                this.portStateField = value;
            }
        }
    }

    /// <summary>
    /// Has no parameters, so the serialized request is an empty ic-get-ib-port-stats element.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("ic-get-ib-port-stats")]
    public class IcGetIbPortStats : GaldaLor.NaApi<GaldaLor.Filer.Ic.IcGetIbPortStatsResult> {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class IcGetIbPortStatsResult : GaldaLor.ApiResult {
        /// <summary>
        /// The array stays null when the reply has no port-stats wrapper, and is empty when the
        /// wrapper has no ic-counter children. Check for null before iterating.
        /// </summary>
        private GaldaLor.Filer.Ic.IcCounter[] portStatsField;
        
        [System.Xml.Serialization.XmlArrayAttribute("port-stats")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ic-counter", typeof(GaldaLor.Filer.Ic.IcCounter))]
        public GaldaLor.Filer.Ic.IcCounter[] PortStats {
            get {
                return this.portStatsField;
            }
            set {
                this.portStatsField = value;
            }
        }
    }
}
