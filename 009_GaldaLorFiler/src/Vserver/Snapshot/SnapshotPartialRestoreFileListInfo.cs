using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("snapshot-partial-restore-file-list-info", Namespace="", IsNullable=false)]
    public partial class SnapshotPartialRestoreFileListInfo : NaApi<SnapshotPartialRestoreFileListInfoResult>
    {
    }
}
