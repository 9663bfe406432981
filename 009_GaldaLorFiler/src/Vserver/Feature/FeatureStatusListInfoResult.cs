/*
 * Reply listing managed vserver features. Each managed-feature-status-info item under
 * managed-feature-status-list becomes one ManagedFeatureStatusInfo, and the array is null when the
 * list element is absent.
 */
namespace GaldaLor.Filer.Vserver.Feature {
using global::System.Xml.Serialization;

[XmlRoot("results")]
public class FeatureStatusListInfoResult : GaldaLor.ApiResult {
    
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
    private ManagedFeatureStatusInfo[] ManagedFeatureStatusListField;
}
}
