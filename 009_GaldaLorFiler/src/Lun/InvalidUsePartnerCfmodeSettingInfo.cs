namespace GaldaLor.Filer.Lun {
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>Invalid Use Partner Cfmode setting on Initiator Group.</summary>
[XmlRoot("invalid-use-partner-cfmode-setting-info")]
public class InvalidUsePartnerCfmodeSettingInfo: NaSerializable {
    /// <summary>Name of initiator group</summary>
  [XmlElement("initiator-group-name")]
    public string InitiatorGroupName { get; set; }

    /// <summary>
    /// Specifies whether the Use Partner option is true for the initiator group.
    /// If the option is false, this element is not returned.
    /// </summary>
  [XmlElement("is-use-partner-enabled")]
    public global::System.Nullable<bool> IsUsePartnerEnabled { get; set; }
} }
