using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Gpo
{
    /// <summary>
    /// Results for the <see cref="GaldaLor.Filer.Vserver.Gpo.GpoModify"/> ZAPI.
    /// </summary>
    [XmlRoot("results")]
    public partial class GpoModifyResult : ApiResult
    {
    }
}
