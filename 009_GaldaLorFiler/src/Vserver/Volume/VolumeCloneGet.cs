using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Volume
{
/// <summary>
/// Returns the clone metadata for a volume.
/// </summary>
[XmlRoot("volume-clone-get")]
public class VolumeCloneGet : GaldaLor.NaApi<VolumeCloneGetResult>
{

	/// <summary>
	/// Passes desired volume attributes in API input similar to a
	/// 'volume-clone-info' element object.
	/// </summary>
	[XmlElement("desired-attributes")]
	public GaldaLor.Filer.Vserver.Volume.VolumeCloneInfo DesiredAttributes { get; set; }

	/// <summary>
	/// The name of the clone volume.
	/// </summary>
	[XmlElement("volume")]
	public string Volume { get; set; }
}

}
