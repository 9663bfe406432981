using System.Xml.Serialization;


namespace GaldaLor.Filer.Fcp
{
/// <summary>
/// Results of a <see cref="FcpAdapterClearPartner"/> API call.
/// </summary>
[XmlRoot("results")]
public class FcpAdapterClearPartnerResult : GaldaLor.ApiResult
{

}

}
