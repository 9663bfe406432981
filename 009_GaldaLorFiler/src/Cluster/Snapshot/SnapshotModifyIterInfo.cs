using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Snapshot {
/// <summary>
/// Snapshot that failed to be modified.
///
/// * &lt;b&gt;error-code&lt;/b&gt; - Error number returned if a snapshot could
/// not be modified.
///
/// * &lt;b&gt;error-message&lt;/b&gt; - Error message associated with the
/// snapshot that failed to be modified.
///
/// * &lt;b&gt;snapshot-key&lt;/b&gt; - Key that identifies a snapshot.
/// </summary>
[XmlRoot("snapshot-modify-iter-info")]
public partial class SnapshotModifyIterInfo : NaSerializable {
private long? ErrorCodeField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
private string ErrorMessageField;
private SnapshotInfo SnapshotKeyField;
/// <summary>
/// Any assignment, null included, marks error-code as present through ErrorCodeSpecified.
/// </summary>
[XmlElement("error-code")]
public long? ErrorCode  {
    get {
        return this.ErrorCodeField;
    }
    set {
        this.ErrorCodeField = value;
        this.ErrorCodeSpecified = true;
    }
}

[XmlElement("error-message")]
public string ErrorMessage  {
    get {
        return this.ErrorMessageField;
    }
    set {
        this.ErrorMessageField = value;
    }
}

/// <summary>
/// A whole SnapshotInfo serves as the key. Read it together with ErrorCode and ErrorMessage to know
/// which snapshot failed and why.
/// </summary>
[XmlElement("snapshot-key")]
public SnapshotInfo SnapshotKey  {
    get {
        return this.SnapshotKeyField;
    }
    set {
        this.SnapshotKeyField = value;
    }
}
}

} /// namespace
