namespace GaldaLor.Filer.Lun {
    using System = global::System;
using System;
using global::System.IO;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>
/// Returns the maximum size of the LUN specified by the path parameter.
/// The &lt;literal&gt;type&lt;&sol;literal&gt; parameter determines the operating system
/// constraints used in determing the maximum.
/// </summary>
[XmlRoot("lun-get-maxsize")]
public class LunGetMaxsize: NaApi<LunGetMaxsizeResult> {
    /// <summary>
    /// Path to the LUN for which maximum size information is desired.
    /// </summary>
  [XmlElement("path")]
    public string Path { get; set; }

    /// <summary>
    /// Determines the operating system constraints applied in determining the
    /// maximum. Valid values are：&lt;literal&gt;aix&lt;&sol;literal&gt;,
    /// &lt;literal&gt;default&lt;&sol;literal&gt;,
    /// &lt;literal&gt;hpux&lt;&sol;literal&gt;, &lt;literal&gt;hyper_v&lt;&sol;literal&gt;,
    /// &lt;literal&gt;linux&lt;&sol;literal&gt;, &lt;literal&gt;netware&lt;&sol;literal&gt;,
    /// &lt;literal&gt;openvms&lt;&sol;literal&gt;, &lt;literal&gt;solaris&lt;&sol;literal&gt;,
    /// &lt;literal&gt;solaris_efi&lt;&sol;literal&gt;,
    /// &lt;literal&gt;vmware&lt;&sol;literal&gt;, and
    /// &lt;literal&gt;windows&lt;&sol;literal&gt;.
    /// </summary>
  [XmlElement("type")]
    public string Type { get; set; }
}

/// <summary>Result returned by ONTAPI API call lun-get-maxsize.</summary>
[XmlRoot("results")]
public class LunGetMaxsizeResult: ApiResult {
    /// <summary>
    /// Specifies the maximum LUN size achievable when all space from the volume
    /// is used by the LUN along with all space reserved to accommodate the LUN's
    /// snapshots and LUN clones.
    /// </summary>
  [XmlElement("with-complete-snapshot-reserve")]
    public System.Nullable<decimal> WithCompleteSnapshotReserve { get; set; }

    /// <summary>
    /// Specifies the maximum LUN size achievable when all free space from the
    /// volume is used by the LUN along with all space reserved to accommodate
    /// the LUN's snapshots.
    /// </summary>
  [XmlElement("with-snapshot-reserve")]
    public System.Nullable<decimal> WithSnapshotReserve { get; set; }

    /// <summary>
    /// Specifies the maximum LUN size achievable when all free space from the
    /// volume is used by the LUN, but all space reserved to accommodate
    /// snapshots remains unavailable to the LUN.
    /// </summary>
  [XmlElement("without-snapshot-reserve")]
    public System.Nullable<decimal> WithoutSnapshotReserve { get; set; }
} }
