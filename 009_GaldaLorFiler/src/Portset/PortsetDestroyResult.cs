using System.Xml.Serialization;
namespace GaldaLor.Filer.Portset
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public class PortsetDestroyResult : ApiResult
    {
    }
}
