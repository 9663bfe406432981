namespace GaldaLor.Filer.Cluster.Exports {
/// <summary>
/// Sets the access cache harvest timeout,  refresh period for positive results,  and refresh   period for negative results for all the Vservers.
/// </summary>
[global::System.Xml.Serialization.XmlRoot("exports-access-cache-all-vservers-modify")]
public partial class ExportsAccessCacheAllVserversModify : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Exports.ExportsAccessCacheAllVserversModifyResult> {
    private int? HarvestTimeoutField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HarvestTimeoutSpecified;
    private int? RefreshPeriodNegativeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RefreshPeriodNegativeSpecified;
    private int? RefreshPeriodPositiveField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RefreshPeriodPositiveSpecified;
    /// <summary>
    ///  The                time interval from the last populated access cache entry,               during which it will not be harvested by the access cache harvester.                Once this time-period has been exceeded,  the entry will be               harvested at the next run of the harvester,  depending on the               value of the "harvest-timeout".                By default,  this value is set to 24 hours.                This parameter will set the harvest timeout to the same value               for all of the Vservers.                The harvest timeout value will be specified in minutes.                All the elements in this API are optional.  Specifying a single element sets just that setting.                        The value ranges from 30 minutes to 30 days.
    /// </summary>
    /// <remarks>
    /// Possible values:
    /// <ul>
    /// <li>"30" - Minimum allowed value . Range: 30 minutes - 30 days,
    /// </li>
    /// <li>"43200" - Maximum allowed value . Range: 30 minutes - 30 days,
    /// </li>
    /// </ul>**Privilege Level**<ul>
    /// <li>diag
    /// </li>
    /// </ul>Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("harvest-timeout")]
    public int? HarvestTimeout {
        get {
            return HarvestTimeoutField;
        }
        set {
            HarvestTimeoutField = value;
            // The timeout is in minutes, from 30 up to 43200 (30 days × 24 × 60). Nothing here
            // checks the range. Only settings that have been assigned are marked specified, so a
            // single setting can be changed on its own.
            HarvestTimeoutSpecified = true;
        }
    }

    /// <summary>
    ///  The              time, in seconds, after which the negative results access cache               entries are refreshed.                This parameter will set the negative results refresh period to               the same value for all the Vservers.                All the elements in this API are optional.  Specifying a single element sets just that setting.                    The value ranges from 30 seconds to 7 days.
    /// </summary>
    /// <remarks>
    /// Possible values:
    /// <ul>
    /// <li>"30" - Minimum allowed value. Range: 30 seconds - 7 days.,
    /// </li>
    /// <li>"604800" - Maximum allowed value. Range: 30 seconds - 7 days.,
    /// </li>
    /// </ul>**Privilege Level**<ul>
    /// <li>diag
    /// </li>
    /// </ul>Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("refresh-period-negative")]
    public int? RefreshPeriodNegative {
        get {
            return RefreshPeriodNegativeField;
        }
        set {
            RefreshPeriodNegativeField = value;
            // The period is in seconds, from 30 up to 604800 (7 × 24 × 3600). It applies to every
            // Vserver at once, and nothing here checks the range.
            RefreshPeriodNegativeSpecified = true;
        }
    }

    /// <summary>
    /// The time, in seconds, after which the positive results access cache  entries are refreshed.                This parameter will set the positive results refresh period to                the same value for all the Vservers.                All the elements in this API are optional.  Specifying a single element sets just that setting.                     The value ranges from 30 seconds to 7 days.
    /// </summary>
    /// <remarks>
    /// Possible values:
    /// <ul>
    /// <li>"30" - Minimum allowed value. Range: 30 seconds - 7 days.,
    /// </li>
    /// <li>"604800" - Maximum allowed value. Range: 30 seconds - 7 days.,
    /// </li>
    /// </ul>**Privilege Level**<ul>
    /// <li>diag
    /// </li>
    /// </ul>Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("refresh-period-positive")]
    public int? RefreshPeriodPositive {
        get {
            return RefreshPeriodPositiveField;
        }
        set {
            RefreshPeriodPositiveField = value;
            // The period is in seconds, from 30 to 604800, or 7 days. Setting only this property
            // leaves the other two settings unchanged.
            RefreshPeriodPositiveSpecified = true;
        }
    }
}
}
