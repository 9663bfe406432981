using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Volume
{
/// <summary>
/// Used to modify volume options.
/// </summary>
[XmlRoot("volume-set-option")]
public class VolumeSetOption : GaldaLor.NaApi<VolumeSetOptionResult>
{

	/// <summary>
	/// The name of the option to set.
	/// </summary>
	[XmlElement("option-name")]
	public string OptionName { get; set; }

	/// <summary>
	/// The value of the specified option.
	/// </summary>
	[XmlElement("option-value")]
	public string OptionValue { get; set; }

	/// <summary>
	/// The name of the volume.
	/// </summary>
	[XmlElement("volume")]
	public string Volume { get; set; }
}

}
