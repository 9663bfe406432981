using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Volume
{
/// <summary>
/// autobalance attributes
/// </summary>
[XmlRoot("volume-autobalance-attributes")]
public class VolumeAutobalanceAttributes : GaldaLor.NaSerializable
{

	/// <summary>
	/// Indicates whether a volume is eligible for autobalance or not
	/// </summary>
	[XmlElement("is-autobalance-eligible")]
	public bool? IsAutobalanceEligible
	{
		get { return isAutobalanceEligible; }
		// Assigning a value, even null, sets the flag, and only then is the element written.
		set { isAutobalanceEligible = value; IsAutobalanceEligibleSpecified = true; }
	}
	private bool? isAutobalanceEligible;
	[XmlIgnore]
	public bool IsAutobalanceEligibleSpecified;
}

}
