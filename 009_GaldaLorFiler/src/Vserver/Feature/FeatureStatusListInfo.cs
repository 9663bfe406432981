namespace GaldaLor.Filer.Vserver.Feature {
using global::System.Xml.Serialization;

/// <summary>
/// Get the list of vserver features managed by vsadmin.
///
/// </summary>
[XmlRoot("feature-status-list-info")]
public class FeatureStatusListInfo : GaldaLor.NaApi<FeatureStatusListInfoResult> {
}
}
