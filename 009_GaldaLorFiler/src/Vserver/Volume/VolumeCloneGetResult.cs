using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Volume
{
/// <summary>
/// Results of a <see cref="VolumeCloneGet"/> API call.
/// </summary>
[XmlRoot("results")]
public class VolumeCloneGetResult : GaldaLor.ApiResult
{


	/// <summary>
	/// Null when the reply has no attributes element.
	/// </summary>
	[XmlElement("attributes")]
	public GaldaLor.Filer.Vserver.Volume.VolumeCloneInfo Attributes { get; set; }
}

}
