namespace GaldaLor.Filer.Nameservice {
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>
/// Maps the given Windows &lt;a target&equals;'_top' href&equals;'/ontapi/docs/page/dt_nt_sid_str-docs.html&#35;NT_SID_STR'&gt;SID&lt;&sol;a&gt; to a UID.
/// &lt;b&gt;Note&lt;&sol;b&gt; that because one SID can map to an aggregate of users from different
/// &lt;a target&equals;'_top' href&equals;'/ontapi/docs/page/he_naming_services-intro.html'&gt;nameservice&lt;&sol;a&gt; domains,
/// the UID the SID will be mapped to is undefined if multiple mapping are configured and also
/// active for the filer.
/// </summary>
[XmlRoot("nameservice-map-sid-to-uid")]
public class NameserviceMapSidToUid: NaApi<NameserviceMapSidToUidResult> {
    /// <summary>
    /// Windows &lt;a target&equals;'_top' href&equals;'/ontapi/docs/page/dt_nt_sid_str-docs.html&#35;NT_SID_STR'&gt;SID&lt;&sol;a&gt; to be mapped
    /// </summary>
  [XmlElement("sid")]
    public string Sid { get; set; }
}

/// <summary>
/// Result returned by ONTAPI API call nameservice-map-sid-to-uid.
/// </summary>
[XmlRoot("results")]
public class NameserviceMapSidToUidResult: ApiResult {
    /// <summary>UID, if &lt;literal&gt;SID&lt;&sol;literal&gt; could be mapped</summary>
  [XmlElement("uid")]
    public global::System.Nullable<long> Uid { get; set; }
} }
