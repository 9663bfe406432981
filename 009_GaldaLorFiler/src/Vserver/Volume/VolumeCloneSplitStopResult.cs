using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class VolumeCloneSplitStopResult : ApiResult
    {
    }
}
