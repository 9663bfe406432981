using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    /// <summary>
    /// Results for the <see cref="GaldaLor.Filer.Vserver.Iscsi.IscsiInterfaceAccesslistRemove"/> ZAPI.
    /// </summary>
    [XmlRoot("results")]
    public partial class IscsiInterfaceAccesslistRemoveResult : ApiResult
    {
    }
}
