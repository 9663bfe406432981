namespace GaldaLor.Filer.Vserver.Quota {
using global::System.Xml.Serialization;
/// <summary>
/// Return detailed status of the quota subsystem, including informational and error messages pertaining to individual quota rules.
/// </summary>
[XmlRootAttribute("quota-status-attributes")]
public partial class QuotaStatusAttributes : GaldaLor.NaSerializable {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentCompleteSpecified;

    /// <summary>
    /// Approximate Percentage complete of quota status check
    /// </summary>
    [XmlElement("percent-complete")]
    public long? PercentComplete {
        // An approximate value meant to lie between 0 and 100. The long type itself places no such
        // bound on it.
        get { return this.PercentCompleteField; }
        set {
            this.PercentCompleteField = value;
            this.PercentCompleteSpecified = true;
        }
    }
    private long? PercentCompleteField;

    /// <summary>
    /// Informational/Error messages pertaining to individual quota rules being checked by the quota subsystem. This element will be absent if there are currently no informational or error messages to report pertaining to quota rules being checked.
    /// </summary>
    [XmlArray("quota-error-msgs")]
    [XmlArrayItem("quota-error-msg")]
    public string[] QuotaErrorMsgs {
        // Null rather than an empty array when there are no messages, because the whole element is
        // then absent. Check for null before iterating.
        get { return this.QuotaErrorMsgsField; }
        set { this.QuotaErrorMsgsField = value; }
    }
    private string[] QuotaErrorMsgsField;

    /// <summary>
    /// The reason for a &quot;quota status&quot; of &quot;initializing&quot; or &quot;resizing&quot;.
    /// </summary>
    [XmlElement("reason")]
    public string Reason {
        // Meaningful only while status is initializing or resizing. Otherwise expect it to be
        // empty or absent.
        get { return this.ReasonField; }
        set { this.ReasonField = value; }
    }
    private string ReasonField;

    /// <summary>
    /// A &quot;quota state&quot; indicator for a volume. Valid values are:
    /// on - The quota subsystem is fully available and enforcing quotas.
    /// off - The quota subsystem is not available and is not enforcing quotas.
    /// initializing - The quota subsystem is transitioning from an &quot;off&quot; quota status to an &quot;on&quot; quota status (initializing or activating) or from a &quot;resizing&quot; quota status (modifying the current quota rule semantics).
    /// resizing - The quota subsystem is transitioning from an &quot;on&quot; quota status to a &quot;resizing&quot; quota state. This will happen when quotas are &quot;resized&quot; as a result of modifications to quota rules.
    /// disabling - The quota subsystem is disabling quota &quot;on&quot; states on its way to an &quot;off&quot; quota state.
    /// </summary>
    [XmlElement("status")]
    public string Status {
        // Held as a string with five states, and only "on" means quotas are being enforced. Quotas
        // move from off through initializing to on, from on through resizing, and from on through
        // disabling to off.
        get { return this.StatusField; }
        set { this.StatusField = value; }
    }
    private string StatusField;

    /// <summary>
    /// A &quot;quota state&quot; indicator for a volume used in combination with the &quot;status&quot; field to show transitional quota states. Valid values are:
    /// optimal - Describes a quota rule level quota initialization (or resize). This initialization proceeds slowly at a reduced performance to optimize for user data throughput. Based on historical averages, quota initialization of this kind can take &quot;hours&quot; per terabyte (TB) depending upon a variety of system loading factors.
    /// rule-opt - Status applied as a response to a quota set API during a prior and ongoing quota initialization on the same volume. This allows one to add or delete quota rules during quota initialization, to eventually cause a quota resize. This initialization also proceeds slowly at a reduced performance to optimize for user data throughput. Based on historical averages, quota initialization of this kind can take &quot;hours&quot; per TB depending upon a variety of system loading factors.
    /// user-opt - Currently unused.
    /// grow - Specifies quota initialization that encounters dump files from a prior failed attempt. Quota will initialize reasonably quickly using those dump files. This provides theoretical faster quota initialization in comparison to &quot;optimal&quot; or &quot;rule_opt&quot; (yet provides the same thing under most circumstances). However, based on historical averages, quota initialization of this kind can take &quot;tens&quot; of minutes depending upon a variety of system loading factors.
    /// resize - This describes a quota resize, for example, modifications to the semantics of the quota rules. This will proceeds relatively quickly in comparison to an initialization that takes place when no dump files are available.
    /// quota-off - Starting with the DOT 8.2 release, this field could be set to quota-off in certain error states.
    /// 
    /// Note - Based on historical averages, quota initializations with dump files available from a prior quota initialization or quota resize can take &quot;tens&quot; of minutes depending upon a variety of system loading factors. Quota initialization and resize performance is a direct result of interactions between the quota subsystem and the filesystem, directory, and protocol subsystems.
    /// </summary>
    [XmlElement("substatus")]
    public string Substatus {
        // Read this together with status. The optimal and rule-opt states are slow initializations
        // that take hours per TB, while grow and resize take tens of minutes. quota-off may appear
        // in error states, and user-opt is listed but unused.
        get { return this.SubstatusField; }
        set { this.SubstatusField = value; }
    }
    private string SubstatusField;

    /// <summary>
    /// Name of the volume on which quota is enabled.
    /// </summary>
    [XmlElement("volume")]
    public string Volume {
        get { return this.VolumeField; }
        set { this.VolumeField = value; }
    }
    private string VolumeField;

    /// <summary>
    /// Vserver in which the volume resides.
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
        get { return this.VserverField; }
        set { this.VserverField = value; }
    }
    private string VserverField;

}
}
