namespace GaldaLor.Filer.Priority {
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>
/// Disable Priority Scheduling
/// 
/// Disables storage QoS
/// 
/// Introduced in Data Ontap 8.1.0
/// </summary>
[XmlRoot("priority-disable")]
public class PriorityDisable: NaApi<PriorityDisableResult> {
}

/// <summary>Result returned by ONTAPI API call priority-disable.</summary>
[XmlRoot("results")]
public class PriorityDisableResult: ApiResult {
} }
