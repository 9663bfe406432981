using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class SnapshotPolicyRemoveScheduleResult : ApiResult
    {
    }
}
