namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
using global::System.Xml.Serialization;

/// <summary>
/// This API adds a rule to an existing SnapMirror policy.
/// </summary>
[XmlRootAttribute("snapmirror-policy-add-rule")]
public partial class SnapmirrorPolicyAddRule : NaApi<SnapmirrorPolicyAddRuleResult> {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreserveSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WarnSpecified;

    /// <summary>
    /// Number of Snapshot copies to be kept for the specified snapmirror-label.
    /// </summary>
    [XmlElement("keep")]
    public string Keep {
        // Held as text, like keep in the rule info type. The count is not range-checked here.
        get { return this.KeepField; }
        set { this.KeepField = value; }
    }
    private string KeepField;

    /// <summary>
    /// Name of the policy.
    /// This element contains the policy-name. Policies are bound to SnapMirror relationships and define how the Data ONTAP system handles SnapMirror data transfers for those relationships.
    /// </summary>
    [XmlElement("policy-name")]
    public string PolicyName {
        // Must name a policy that already exists, since this request adds a rule to a policy and
        // does not create one.
        get { return this.PolicyNameField; }
        set { this.PolicyNameField = value; }
    }
    private string PolicyNameField;

    /// <summary>
    /// Flag indicating whether the specified number of Snapshot copies should be preserved for the specified snapmirror-label.
    /// </summary>
    [XmlElement("preserve")]
    public bool? Preserve {
        get { return this.PreserveField; }
        set {
            this.PreserveField = value;
            // Any assignment, null included, marks preserve as specified.
            this.PreserveSpecified = true;
        }
    }
    private bool? PreserveField;

    /// <summary>
    /// Label to identify the Snapshot copies that will transferred in the specified SnapMirror relationship.
    /// </summary>
    [XmlElement("snapmirror-label")]
    public string SnapmirrorLabel {
        // Ties this rule to the source Snapshot copies carrying the same snapmirror-label.
        get { return this.SnapmirrorLabelField; }
        set { this.SnapmirrorLabelField = value; }
    }
    private string SnapmirrorLabelField;

    /// <summary>
    /// Threshold count of Snapshot copies created on the source for SnapMirror relationship. An alert will be generated if the count is reached.
    /// </summary>
    [XmlElement("warn")]
    public long? Warn {
        get { return this.WarnField; }
        set {
            this.WarnField = value;
            // Same flag rule: assigning null still marks warn as specified.
            this.WarnSpecified = true;
        }
    }
    private long? WarnField;

}
}
