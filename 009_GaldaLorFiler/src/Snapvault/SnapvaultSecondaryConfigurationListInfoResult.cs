/*
 * Wraps the reply that lists snapvault configuration entries. XmlSerializer fills Configurations
 * from a configurations element whose snapvault-configuration-info children each become one
 * SnapvaultConfigurationInfo, and leaves it null when that element is absent.
 */
namespace GaldaLor.Filer.Snapvault {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapvaultSecondaryConfigurationListInfoResult : global::GaldaLor.ApiResult {
        private SnapvaultConfigurationInfo[] ConfigurationsField;
        [global::System.Xml.Serialization.XmlArrayAttribute("configurations")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("snapvault-configuration-info")]
        public SnapvaultConfigurationInfo[] Configurations {
            get {
                return this.ConfigurationsField;
            }
            set {
                this.ConfigurationsField = value;
            }
        }
    }
}
