namespace GaldaLor.Filer.Lun {
    using System = global::System;
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>
/// Mismatch of ALUA configuration between this Initiator Group and it's Partner Initiator Group.
/// 
/// &lt;b&gt;Deprecated: This output element was deprecated in &lt;a href&equals;'/na_library/apicomponents/cmodeversion.html' class&equals;'ib external'&gt;8&period;2&period;1 Release&lt;&sol;a&gt;.
/// 
/// &lt;p&gt;&lt;&sol;p&gt;
/// Use  &lt;literal&gt;&lt;a href&equals;'#lun-map' class&equals;'datatype'&gt;lun-map&lt;&sol;a&gt;&lt;&sol;literal&gt;, &lt;literal&gt;&lt;a href&equals;'#lun-map-get-reporting-nodes-info-iter-start' class&equals;'datatype'&gt;lun-map-get-reporting-nodes-info-iter-start&lt;&sol;a&gt;&lt;&sol;literal&gt; for determining ALUA
/// configuration on Lun Map.&lt;&sol;b&gt;
/// </summary>
[XmlRoot("alua-setting-mismatch-initiator-group")]
public class AluaSettingMismatchInitiatorGroup: NaSerializable {
    /// <summary>
    /// Name of initiator group whose config of ALUA on this filer is mismatched with it's partner
    /// </summary>
  [XmlElement("initiator-group-name")]
    public string InitiatorGroupName { get; set; }

    /// <summary>
    /// &lt;b&gt;Obsolete: This output element is no longer supported.
    /// &lt;&sol;b&gt;
    /// </summary>
  [XmlElement("local-alua-is-enabled")]
    public System.Nullable<bool> LocalAluaIsEnabled { get; set; }

    /// <summary>
    /// &lt;b&gt;Obsolete: This output element is no longer supported.
    /// &lt;&sol;b&gt;
    /// </summary>
  [XmlElement("partner-alua-is-enabled")]
    public System.Nullable<bool> PartnerAluaIsEnabled { get; set; }
} }
