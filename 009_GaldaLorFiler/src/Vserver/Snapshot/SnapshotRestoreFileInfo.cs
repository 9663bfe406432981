using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("snapshot-restore-file-info", Namespace="", IsNullable=false)]
    public partial class SnapshotRestoreFileInfo : NaApi<SnapshotRestoreFileInfoResult>
    {
    }
}
