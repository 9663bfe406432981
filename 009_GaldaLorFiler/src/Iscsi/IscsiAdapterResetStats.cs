namespace GaldaLor.Filer.Iscsi {
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>
/// Resets the iSCSI statistics for the given iSCSI adapter, including session
/// statistics.
/// 
/// This API is deprecated since Data ONTAP 8.2.0
/// </summary>
[XmlRoot("iscsi-adapter-reset-stats")]
public class IscsiAdapterResetStats: NaApi<IscsiAdapterResetStatsResult> {
    /// <summary>
    /// The name of the iSCSI adapter for which statistics should be reset.
    /// </summary>
  [XmlElement("iscsi-adapter")]
    public string IscsiAdapter { get; set; }
}

/// <summary>
/// Result returned by ONTAPI API call iscsi-adapter-reset-stats.
/// </summary>
[XmlRoot("results")]
public class IscsiAdapterResetStatsResult: ApiResult {
} }
