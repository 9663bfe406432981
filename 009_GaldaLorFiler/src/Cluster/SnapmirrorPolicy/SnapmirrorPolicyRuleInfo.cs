using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.SnapmirrorPolicy {
/// <summary>
/// Information about a snapmirror policy rule.
///
/// * &lt;b&gt;keep&lt;/b&gt; - Defines the number of snapshots to be kept for the
/// rule.
///
/// * &lt;b&gt;preserve&lt;/b&gt; - Indicates whether destination snapshots for this
/// rule are preserved.
///
/// * &lt;b&gt;snapmirror-label&lt;/b&gt; - Label name for the SnapMirror policy rule.
///
/// * &lt;b&gt;warn&lt;/b&gt; - This optional parameter warns when snapshots matching the
/// label are available fewer than the specified value.
/// </summary>
[XmlRoot("snapmirror-policy-rule-info")]
public partial class SnapmirrorPolicyRuleInfo : NaSerializable {
private string KeepField;
private bool? PreserveField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreserveSpecified;
private string SnapmirrorLabelField;
private long? WarnField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WarnSpecified;
/// <summary>
/// keep is text even though it holds a count. Parse it before comparing it with Warn, which is
/// numeric.
/// </summary>
[XmlElement("keep")]
public string Keep  {
    get {
        return this.KeepField;
    }
    set {
        this.KeepField = value;
    }
}

[XmlElement("preserve")]
public bool? Preserve  {
    get {
        return this.PreserveField;
    }
    set {
        this.PreserveField = value;
        this.PreserveSpecified = true;
    }
}

[XmlElement("snapmirror-label")]
public string SnapmirrorLabel  {
    get {
        return this.SnapmirrorLabelField;
    }
    set {
        this.SnapmirrorLabelField = value;
    }
}

/// <summary>
/// Any assignment, null included, sets WarnSpecified, so the warn element is then sent.
/// </summary>
[XmlElement("warn")]
public long? Warn  {
    get {
        return this.WarnField;
    }
    set {
        this.WarnField = value;
        this.WarnSpecified = true;
    }
}
}

} /// namespace
