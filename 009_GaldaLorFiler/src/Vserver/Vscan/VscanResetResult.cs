using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Vscan
{
/// <summary>
/// Results of a <see cref="VscanReset"/> API call.
/// </summary>
[XmlRoot("results")]
public class VscanResetResult : GaldaLor.ApiResult
{

}

}
