namespace GaldaLor.Filer.Cluster.Disk {
/// <summary>
/// Lists all non-shared volumes (sanowns) connected to a given filer and shows the ownership for the disks.
/// </summary>
[global::System.Xml.Serialization.XmlRoot("disk-sanown-list-info")]
public partial class DiskSanownListInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Disk.DiskSanownListInfoResult> {
    private string DiskField;
    private string NodeField;
    private string OwnershipTypeField;
    /// <summary>
    /// The names of disks whose ownership information is  to be returned
    ///*Attributes*: required
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("disk")]
    public string Disk {
        // The disk names are carried as a single string, not as an array.
        get {
            return DiskField;
        }
        set {
            DiskField = value;
        }
    }

    /// <summary>
    /// Name of the node to fetch info from.
    ///*Attributes*: required
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("node")]
    public string Node {
        get {
            return NodeField;
        }
        set {
            NodeField = value;
        }
    }

    /// <summary>
    /// Type of ownership of the disks  A disk could be owned exclusively by one single node( 'sanown') or shared between many nodes('sharedsan')
    ///*Attributes*: required
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("ownership-type")]
    public string OwnershipType {
        // The expected values are 'sanown', for a single owning node, or 'sharedsan', for disks
        // shared between nodes.
        get {
            return OwnershipTypeField;
        }
        set {
            OwnershipTypeField = value;
        }
    }
}
}
