using System.Xml.Serialization;
namespace GaldaLor.Filer.Fpolicy
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public class FpolicyCreatePolicyResult : ApiResult
    {
    }
}
