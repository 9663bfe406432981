using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Volume
{
/// <summary>
/// Returns the junction path of a volume.
/// </summary>
[XmlRoot("volume-get-volume-path")]
public class VolumeGetVolumePath : GaldaLor.NaApi<VolumeGetVolumePathResult>
{

	/// <summary>
	/// This argument is deprecated and will be ignored if provided.
	/// </summary>
	[XmlElement("is-style-cifs")]
	public bool? IsStyleCifs { get; set; }

	/// <summary>
	/// The volume to operate on.
	/// </summary>
	[XmlElement("volume")]
	public string Volume { get; set; }
}

}
