using System.Xml.Serialization;


namespace GaldaLor.Filer.Cifs
{
/// <summary>
/// Results of a <see cref="CifsShareListIterEnd"/> API call.
/// </summary>
[XmlRoot("results")]
public class CifsShareListIterEndResult : GaldaLor.ApiResult
{

}

}
