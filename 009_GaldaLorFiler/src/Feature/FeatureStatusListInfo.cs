using System.Xml.Serialization;


namespace GaldaLor.Filer.Feature {
    /// <summary>
    /// Returns the list of managed features configured on the node.
    /// </summary>
    [XmlRoot("feature-status-list-info")]
    public partial class FeatureStatusListInfo : NaApi<FeatureStatusListInfoResult> {
    }
}
