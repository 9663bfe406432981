using System.Xml.Serialization;


namespace GaldaLor.Filer.Fcp
{
/// <summary>
/// Results of a <see cref="FcpAdapterConfigDown"/> API call.
/// </summary>
[XmlRoot("results")]
public class FcpAdapterConfigDownResult : GaldaLor.ApiResult
{

}

}
