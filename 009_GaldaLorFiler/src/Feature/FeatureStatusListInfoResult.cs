/*
 * Reply body read from a <results> element for the feature status request. Its single array
 * collects each <managed-feature-status-info> child found inside the <managed-feature-status-list>
 * wrapper, in document order.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Feature {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class FeatureStatusListInfoResult : ApiResult {
        
        
        /// <summary>
        /// Stays null when the reply has no &lt;managed-feature-status-list&gt; wrapper, so callers
        /// must check it before iterating.
        /// </summary>
        private ManagedFeatureStatusInfo[] ManagedFeatureStatusListField;
        
        /// <remarks/>
        [XmlArray("managed-feature-status-list")]
        [XmlArrayItem("managed-feature-status-info")]
        public ManagedFeatureStatusInfo[] ManagedFeatureStatusList {
            get {
                return this.ManagedFeatureStatusListField;
            }
            set {
                this.ManagedFeatureStatusListField = value;
            }
        }
    }
}
