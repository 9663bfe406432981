/*
 * Result of snapshot-rename; it declares no fields of its own.
 */
namespace GaldaLor.Filer.Vserver.Snapshot
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class SnapshotRenameResult : ApiResult
    {
        #region Fields

        #endregion
    }
}
