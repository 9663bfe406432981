using System.Xml.Serialization;


namespace GaldaLor.Filer.Fcp
{
/// <summary>
/// Clears partner information for the specified FC adapter.
/// This API releases the reference to the remote WWNN and
/// WWPN recorded for the target FC adapter.  If the adapter is online,
/// it clears partner information and then re-logs in to 
/// record partner information again.  This API also clears
/// partner information for a NPIV partner.
/// </summary>
[XmlRoot("fcp-adapter-clear-partner")]
public class FcpAdapterClearPartner : GaldaLor.NaApi<FcpAdapterClearPartnerResult>
{

	/// <summary>
	/// Specifies the name of the FC adapter for which to clear partner information.
	/// </summary>
	[XmlElement("fcp-adapter")]
	public string FcpAdapter { get; set; }
}

}
