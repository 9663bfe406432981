namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
using global::System.Xml.Serialization;
/// <summary>
/// rule-info
/// </summary>
[XmlRootAttribute("snapmirror-policy-rule-info")]
public partial class SnapmirrorPolicyRuleInfo : GaldaLor.NaSerializable {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreserveSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WarnSpecified;

    /// <summary>
    /// Number of Snapshot copies to be kept the intervals specified by rule-info.
    /// </summary>
    [XmlElement("keep")]
    public string Keep {
        // The count is held as text and passed through unparsed, so check its form before doing
        // arithmetic on it.
        get { return this.KeepField; }
        set { this.KeepField = value; }
    }
    private string KeepField;

    /// <summary>
    /// Flag indicating if the specified Snapshot copies are preserved.
    /// </summary>
    [XmlElement("preserve")]
    public bool? Preserve {
        get { return this.PreserveField; }
        set {
            this.PreserveField = value;
            // Any assignment, null included, marks preserve as specified, and nothing here clears
            // that flag.
            this.PreserveSpecified = true;
        }
    }
    private bool? PreserveField;

    /// <summary>
    /// Label of Snapshot copies created on the source for the SnapMirror relationship.
    /// </summary>
    [XmlElement("snapmirror-label")]
    public string SnapmirrorLabel {
        get { return this.SnapmirrorLabelField; }
        set { this.SnapmirrorLabelField = value; }
    }
    private string SnapmirrorLabelField;

    /// <summary>
    /// Threshold count of Snapshot copies created on the source for SnapMirror relationship. An alert will be generated when the count reaches the threshold.
    /// </summary>
    [XmlElement("warn")]
    public long? Warn {
        // Alert threshold for the source Snapshot copy count. Null means the element was absent
        // from the response.
        get { return this.WarnField; }
        set {
            this.WarnField = value;
            this.WarnSpecified = true;
        }
    }
    private long? WarnField;

}
}
