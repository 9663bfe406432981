/*
 * Pairs a throttle request with an empty reply type for XmlSerializer. The request sends a
 * destination location and a maximum transfer rate.
 */
namespace GaldaLor.Filer.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-throttle")]
    public partial class SnapmirrorThrottle : NaApi<SnapmirrorThrottleResult> {
        private string DestinationLocationField;
        /// <summary>
        /// The rate has no Specified flag, so whether it is written rests on its value alone.
        /// Nothing here checks its sign or range.
        /// </summary>
        private global::System.Nullable<long> MaxTransferRateField;
        
        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-transfer-rate")]
        public System.Nullable<long> MaxTransferRate {
            get {
                return this.MaxTransferRateField;
            }
            set {
                this.MaxTransferRateField = value;
            }
        }
    }
    
    /// <summary>
    /// The reply class adds no members. A caller gets back only what ApiResult itself holds.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapmirrorThrottleResult : ApiResult {
    }
}
