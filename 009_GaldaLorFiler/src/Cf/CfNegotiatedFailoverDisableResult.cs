using System.Xml.Serialization;


namespace GaldaLor.Filer.Cf
{
/// <summary>
/// Results of a <see cref="CfNegotiatedFailoverDisable"/> API call.
/// </summary>
[XmlRoot("results")]
public class CfNegotiatedFailoverDisableResult : GaldaLor.ApiResult
{


}

}
