namespace GaldaLor.Filer.Ic {
    using System = global::System;
    
    
    /// <summary>Request class for ic-get-perf-stats</summary>
    /// <seealso cref="IcGetPerfStatsResult"/>
    [System.Xml.Serialization.XmlRootAttribute("ic-get-perf-stats")]
    public class IcGetPerfStats : GaldaLor.NaApi<GaldaLor.Filer.Ic.IcGetPerfStatsResult> {
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public IcGetPerfStats() {
        }
    }
    
    /* Response class for ic-get-perf-stats */
    /// <summary>Response class for ic-get-perf-stats, which contains:
    /// <p />
    /// <para>
    /// "ic-perf-details": Interconnect Performance Counters.
    /// </para>
    /// <para>
    /// "virtual-interface-socket-stats": List of Virtual Interface Socket
    /// Stats for all ports.
    /// </para></summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IcGetPerfStatsResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Ic.IcCounter[] IcPerfDetailsField;
        private GaldaLor.Filer.Ic.VirtualInterfaceSocketStatInfo[] VirtualInterfaceSocketStatsField;
        
        ///<summary>
        /// Gets/Sets IcPerfDetails
        ///</summary>
        [System.Xml.Serialization.XmlArray("ic-perf-details")]
        [System.Xml.Serialization.XmlArrayItem("ic-counter")]
        public GaldaLor.Filer.Ic.IcCounter[] IcPerfDetails {
            // Overall counters arrive as ic-counter items under ic-perf-details. The request type
            // has no members, so nothing narrows the call.
            get {
                return this.IcPerfDetailsField;
            }
            set {
                this.IcPerfDetailsField = value;
            }
        }
        
        ///<summary>
        /// Gets/Sets VirtualInterfaceSocketStats
        ///</summary>
        [System.Xml.Serialization.XmlArray("virtual-interface-socket-stats")]
        [System.Xml.Serialization.XmlArrayItem("virtual-interface-socket-stat-info")]
        public GaldaLor.Filer.Ic.VirtualInterfaceSocketStatInfo[] VirtualInterfaceSocketStats {
            // Socket stats are virtual-interface-socket-stat-info items, one list for all ports.
            // Either array may be null, so check before iterating.
            get {
                return this.VirtualInterfaceSocketStatsField;
            }
            set {
                this.VirtualInterfaceSocketStatsField = value;
            }
        }
   
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public IcGetPerfStatsResult() {
        }
    }
}
