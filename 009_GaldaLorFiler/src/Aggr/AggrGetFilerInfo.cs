using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Aggr
{
    [XmlRootAttribute("aggr-get-filer-info", Namespace="", IsNullable=false)]
    public partial class AggrGetFilerInfo : NaApi<AggrGetFilerInfoResult>
    {
    }
}
