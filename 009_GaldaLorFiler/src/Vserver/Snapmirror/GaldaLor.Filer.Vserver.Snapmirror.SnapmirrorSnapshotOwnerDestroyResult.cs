namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// This API deletes a snapshot owner on a specified snapshot. This API is
    /// available in Cluster-Mode only.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorSnapshotOwnerDestroyResult : ApiResult
    {
    }
}
