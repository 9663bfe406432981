using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    /// <summary>
    /// Results for the <see cref="GaldaLor.Filer.Vserver.Net.NetClusterPing6"/> ZAPI.
    /// </summary>
    [XmlRoot("results")]
    public partial class NetClusterPing6Result : ApiResult
    {
    }
}
