/*
 * Reply carrying counter lists for two ports, each deserialized from its own wrapper,
 * <port1-stats> or <port2-stats>, of <ic-counter> items.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Ic {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class IcGetInfinibandPortStatsResult : ApiResult {
        
        
        private IcCounter[] Port1StatsField;
        
        /// <remarks/>
        [XmlArray("port1-stats")]
        [XmlArrayItem("ic-counter")]
        public IcCounter[] Port1Stats {
            get {
                return this.Port1StatsField;
            }
            set {
                this.Port1StatsField = value;
            }
        }
        
        /// <summary>
        /// The two port arrays are filled independently, so one may hold counters while the other
        /// stays null because its wrapper is missing.
        /// </summary>
        private IcCounter[] Port2StatsField;
        
        /// <remarks/>
        [XmlArray("port2-stats")]
        [XmlArrayItem("ic-counter")]
        public IcCounter[] Port2Stats {
            get {
                return this.Port2StatsField;
            }
            set {
                this.Port2StatsField = value;
            }
        }
    }
}
