using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Volume
{
/// <summary>
/// Results of a <see cref="VolumeAutobalanceStart"/> API call.
/// </summary>
[XmlRoot("results")]
public class VolumeAutobalanceStartResult : GaldaLor.ApiResult
{

}

}
