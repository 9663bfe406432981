namespace GaldaLor.Filer.Cluster.Disk {
/// <summary>
/// Reassigns sanown (non-root) volume ownership to a new config ID. The old config ID must be valid and ownership of the disks must belong to that ID.
/// </summary>
[global::System.Xml.Serialization.XmlRoot("disk-sanown-reassign")]
public partial class DiskSanownReassign : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Disk.DiskSanownReassignResult> {
    private bool? ForceField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
    private long? NewOwnerIdField;
    private long? OldOwnerIdField;
    /// <summary>
    /// Overrides the node failover state (debug mode only).
    ///*Attributes*: optional
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("force")]
    public bool? Force {
        get {
            return ForceField;
        }
        set {
            ForceField = value;
            // This is honoured only in debug mode. Any assignment, null included, sets
            // ForceSpecified to true.
            ForceSpecified = true;
        }
    }

    /// <summary>
    /// New config ID that becomes the new owner of the disks.
    ///*Attributes*: optional
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("new-owner-id")]
    public long? NewOwnerId {
        get {
            return NewOwnerIdField;
        }
        set {
            // The disks move to this id, and their ownership must currently belong to OldOwnerId.
            NewOwnerIdField = value;
        }
    }

    /// <summary>
    /// Old config ID containing the sanown volumes.
    ///*Attributes*: optional
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("old-owner-id")]
    public long? OldOwnerId {
        get {
            return OldOwnerIdField;
        }
        set {
            // This id must be valid and must own the disks, or the reassignment is refused.
            OldOwnerIdField = value;
        }
    }
}
}
