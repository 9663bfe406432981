/*
 * Receives the disk-sanown-list-info reply: XmlSerializer maps the "results" root here and reads
 * each disk-sanown-detail-info item inside disk-sanown-details into one array.
 */
namespace GaldaLor.Filer.Cluster.Disk {
[global::System.Xml.Serialization.XmlRoot("results")]
public partial class DiskSanownListInfoResult : global::GaldaLor.ApiResult {
    /// <summary>
    /// Null until assigned; the getter hands back this same array, not a copy.
    /// </summary>
    private global::GaldaLor.Filer.Cluster.Disk.DiskSanownDetailInfo[] DiskSanownDetailsField;
    /// <summary>
    /// Returns a list of disks and their attributes.
    /// </summary>
    [global::System.Xml.Serialization.XmlArray("disk-sanown-details")]
    [global::System.Xml.Serialization.XmlArrayItem("disk-sanown-detail-info")]
    public global::GaldaLor.Filer.Cluster.Disk.DiskSanownDetailInfo[] DiskSanownDetails {
        get {
            return DiskSanownDetailsField;
        }
        set {
            DiskSanownDetailsField = value;
        }
    }
}
}
