using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Volume
{
/// <summary>
/// Results of a <see cref="VolumeSetOption"/> API call.
/// </summary>
[XmlRoot("results")]
public class VolumeSetOptionResult : GaldaLor.ApiResult
{

}

}
