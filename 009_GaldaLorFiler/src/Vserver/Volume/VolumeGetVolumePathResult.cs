using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Volume
{
/// <summary>
/// Results of a <see cref="VolumeGetVolumePath"/> API call.
/// </summary>
[XmlRoot("results")]
public class VolumeGetVolumePathResult : GaldaLor.ApiResult
{


	/// <summary>
	/// The junction path for a volume, if any. A junction will exist
	/// for each volume which was mounted in the namespace. If no
	/// junction exists for a volume then it can not be reached via
	/// the directories. Such a volume may be accessible by other
	/// means, for example if exporting it via NFS, with the export and
	/// the volume specified separately, not by path.
	/// </summary>
	[XmlElement("junction")]
	public string Junction { get; set; }
}

}
