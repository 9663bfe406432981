using System.Xml.Serialization;


namespace GaldaLor.Filer.Fcp
{
/// <summary>
/// Configures the target FC adapter down.
/// This API call is an immediate command-level interface to configure an
/// FC adapter down manually. This API configures the target adapter down.
/// </summary>
[XmlRoot("fcp-adapter-config-down")]
public class FcpAdapterConfigDown : GaldaLor.NaApi<FcpAdapterConfigDownResult>
{

	/// <summary>
	/// FC Adapter name.
	/// </summary>
	[XmlElement("fcp-adapter")]
	public string FcpAdapter { get; set; }
}

}
