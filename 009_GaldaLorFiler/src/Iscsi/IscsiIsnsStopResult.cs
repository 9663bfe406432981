using System.Xml.Serialization;
namespace GaldaLor.Filer.Iscsi
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public class IscsiIsnsStopResult : ApiResult
    {
    }
}
