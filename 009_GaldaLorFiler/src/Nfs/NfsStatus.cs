namespace GaldaLor.Filer.Nfs {
    using System = global::System;
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>
/// Displays whether NFS operates. If <literal>enable</literal> was the last option used
/// with <code>nfs-enable</code> or <code>nfs-disable</code>, then this command returns <literal>true</literal>, otherwise <literal>false</literal>.
/// Although <code>nfs-status</code> may return <literal>false</literal> after
/// <code>nfs-enable</code> is issued, that combination does not necessarily mean that NFS is
/// turned off. In Data ONTAP 7.0 and later, you can selectively disable the NFS protocol on the
/// filer, in which case NFS may still be on, even if NFS is disabled for one or more individual
/// filer interfaces.
/// </summary>
[XmlRoot("nfs-status")]
public class NfsStatus: NaApi<NfsStatusResult> {
}

/// <summary>Result returned by ONTAPI API call nfs-status.</summary>
[XmlRoot("results")]
public class NfsStatusResult: ApiResult {
  /// <summary>
  /// This is nullable, so results without is-drained read as null rather than false.
  /// </summary>
  [XmlElement("is-drained")]
    public System.Nullable<bool> IsDrained { get; set; }

  /// <summary>
  /// False does not prove NFS is off. Per-interface disabling can leave it running on other
  /// interfaces.
  /// </summary>
  [XmlElement("is-enabled")]
    public System.Nullable<bool> IsEnabled { get; set; }
} }
