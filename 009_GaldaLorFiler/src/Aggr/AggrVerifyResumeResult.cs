using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Aggr
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class AggrVerifyResumeResult : ApiResult
    {
    }
}
