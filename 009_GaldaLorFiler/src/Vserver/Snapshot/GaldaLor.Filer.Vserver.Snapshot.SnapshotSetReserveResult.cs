namespace GaldaLor.Filer.Vserver.Snapshot
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Sets the amount of space reserved for snapshots in a volume. percentage
    /// of the space from a volume's total disk space can be used for storing
    /// snapshots; set to zero percent to avoid reserving space for snapshots
    /// in a given volume.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapshotSetReserveResult : ApiResult
    {
    }
}
