using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.SnapmirrorPolicy {


/// <summary>
/// Information about a SnapMirror policy.
///
/// * &lt;b&gt;comment&lt;/b&gt; - Comment associated with the SnapMirror policy.
///
/// * &lt;b&gt;create-snapshot&lt;/b&gt; - Whether a snapshot of the source volume is
/// created and transferred.
///
/// * &lt;b&gt;ignore-atime&lt;/b&gt; - Whether access time changes are ignored during
/// incremental transfers.
///
/// * &lt;b&gt;is-network-compression-enabled&lt;/b&gt; - Indicates whether or not
/// network compression is enabled.
///
/// * &lt;b&gt;owner&lt;/b&gt; - Owner of the SnapMirror policy.
///
/// * &lt;b&gt;policy-name&lt;/b&gt; - Name of the SnapMirror policy.
///
/// * &lt;b&gt;restart&lt;/b&gt; - Restart behaviour of a transfer from a
/// checkpoint.
///
/// * &lt;b&gt;snapmirror-policy-rules&lt;/b&gt; - SnapMirror policy rules.
///
/// * &lt;b&gt;total-keep&lt;/b&gt; - total-keep is the total number of snapshots that the
/// SnapMirror policy keeps across its snapmirror policy rules.
///
/// * &lt;b&gt;total-rules&lt;/b&gt; - total-rules is the total number of rules specified
/// in the snapmirror policy rules.
///
/// * &lt;b&gt;transfer-priority&lt;/b&gt; - This optional parameter specifies the
/// relative priority that is used for scheduling transfers.
///
/// * &lt;b&gt;tries&lt;/b&gt; - Specify the maximum number of tries while trying to
/// start a transfer.
///
/// * &lt;b&gt;type&lt;/b&gt; - Specifies the SnapMirror policy type.
///
/// * &lt;b&gt;vserver-name&lt;/b&gt; - vserver-name is the name of the Storage
/// Virtual Machine (SVM) that owns the policy.
///
/// * &lt;b&gt;window-size-for-tdp-mirror&lt;/b&gt; - Window size used for TDP mirror
/// relationships.
/// </summary>
[XmlRoot("snapmirror-policy-info")]
public partial class SnapmirrorPolicyInfo : NaSerializable {
private string CommentField;
private bool? CreateSnapshotField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreateSnapshotSpecified;
private bool? IgnoreAtimeField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreAtimeSpecified;
private bool? IsNetworkCompressionEnabledField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetworkCompressionEnabledSpecified;
private string OwnerField;
private string PolicyNameField;
private string RestartField;
private SnapmirrorPolicyRuleInfo[] SnapmirrorPolicyRulesField;
private long? TotalKeepField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalKeepSpecified;
private long? TotalRulesField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalRulesSpecified;
private string TransferPriorityField;
private string TriesField;
private string TypeField;
private string VserverNameField;
private decimal WindowSizeForTdpMirrorField;
[XmlElement("comment")]
public string Comment  {
    get {
        return this.CommentField;
    }
    set {
        this.CommentField = value;
    }
}

/// <summary>
/// Each of the three flags that follow sets its Specified flag on any assignment. Leave a flag
/// unassigned to keep it out of the XML.
/// </summary>
[XmlElement("create-snapshot")]
public bool? CreateSnapshot  {
    get {
        return this.CreateSnapshotField;
    }
    set {
        this.CreateSnapshotField = value;
        this.CreateSnapshotSpecified = true;
    }
}

[XmlElement("ignore-atime")]
public bool? IgnoreAtime  {
    get {
        return this.IgnoreAtimeField;
    }
    set {
        this.IgnoreAtimeField = value;
        this.IgnoreAtimeSpecified = true;
    }
}

[XmlElement("is-network-compression-enabled")]
public bool? IsNetworkCompressionEnabled  {
    get {
        return this.IsNetworkCompressionEnabledField;
    }
    set {
        this.IsNetworkCompressionEnabledField = value;
        this.IsNetworkCompressionEnabledSpecified = true;
    }
}

[XmlElement("owner")]
public string Owner  {
    get {
        return this.OwnerField;
    }
    set {
        this.OwnerField = value;
    }
}

[XmlElement("policy-name")]
public string PolicyName  {
    get {
        return this.PolicyNameField;
    }
    set {
        this.PolicyNameField = value;
    }
}

[XmlElement("restart")]
public string Restart  {
    get {
        return this.RestartField;
    }
    set {
        this.RestartField = value;
    }
}

/// <summary>
/// TotalRules and TotalKeep are read from the reply and are not computed from this array. For
/// example, two rules keeping 5 and 3 would report total-keep 8, so check rather than assume they
/// match.
/// </summary>
[XmlArray("snapmirror-policy-rules")]
[XmlArrayItem("snapmirror-policy-rule-info")]
public SnapmirrorPolicyRuleInfo[] SnapmirrorPolicyRules  {
    get {
        return this.SnapmirrorPolicyRulesField;
    }
    set {
        this.SnapmirrorPolicyRulesField = value;
    }
}

[XmlElement("total-keep")]
public long? TotalKeep  {
    get {
        return this.TotalKeepField;
    }
    set {
        this.TotalKeepField = value;
        this.TotalKeepSpecified = true;
    }
}

[XmlElement("total-rules")]
public long? TotalRules  {
    get {
        return this.TotalRulesField;
    }
    set {
        this.TotalRulesField = value;
        this.TotalRulesSpecified = true;
    }
}

[XmlElement("transfer-priority")]
public string TransferPriority  {
    get {
        return this.TransferPriorityField;
    }
    set {
        this.TransferPriorityField = value;
    }
}

/// <summary>
/// The number of tries is kept as text, so parse it before any numeric use.
/// </summary>
[XmlElement("tries")]
public string Tries  {
    get {
        return this.TriesField;
    }
    set {
        this.TriesField = value;
    }
}

[XmlElement("type")]
public string Type  {
    get {
        return this.TypeField;
    }
    set {
        this.TypeField = value;
    }
}

[XmlElement("vserver-name")]
public string VserverName  {
    get {
        return this.VserverNameField;
    }
    set {
        this.VserverNameField = value;
    }
}

/// <summary>
/// Unlike the other numeric members, this one is not nullable. Reading it never yields null, so an
/// absent element cannot be detected by a null check.
/// </summary>
[XmlElement("window-size-for-tdp-mirror")]
public decimal WindowSizeForTdpMirror  {
    get {
        return this.WindowSizeForTdpMirrorField;
    }
    set {
        this.WindowSizeForTdpMirrorField = value;
    }
}
}

} /// namespace
