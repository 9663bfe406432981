using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Volume
{
/// <summary>
/// Starts autobalance
/// </summary>
[XmlRoot("volume-autobalance-start")]
public class VolumeAutobalanceStart : GaldaLor.NaApi<VolumeAutobalanceStartResult>
{

	/// <summary>
	/// Storage service to use.
	/// </summary>
	[XmlElement("storage-service")]
	public string StorageService { get; set; }

	/// <summary>
	/// Name of FlexVol volume to start autobalance on
	/// </summary>
	[XmlElement("volume-name")]
	public string VolumeName { get; set; }
}

}
