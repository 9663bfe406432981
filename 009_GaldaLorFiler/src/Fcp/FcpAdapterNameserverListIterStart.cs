using System;
using System.Linq;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Fcp
{
/// <summary>
/// Starts the iterator to return the Name Server information from the FC Nameserver Database for the given FC Adapter or
/// the Name Server information from the FC Cluster Database. This API works only on the FC adapters that are connected 
/// to a Fabric switch. The adapter that is connected to the arbitrated loop provides minimal information. Useful only
/// in the context of NPIV configuration. If NPIV is not configured on the adapters, the Name Server information provides
/// only the N_Port_ID, WWPN and WWNN of all the NPIV and the Non-NPIV VN_Ports connected to the Fabric switch.
/// The Name Server information from the FC Cluster Database provides the N_Port_ID, WWPN and WWNN of all the
/// NPIV and the Non-NPIV VN_Ports connected to Fabric switch, retrieved by all the cluster nodes. If NPIV is configured on
/// the target adapters, this API provides the N_Port_ID, WWPN, WWNN, Switch Port Name, Peer Port, Port Index,
/// FC-4 Type, FC Physical Port Name and Node Name. Information about all the WWPNs created by the binary `fcp' can be
/// retrieved, provided the adapters are connected to the Fabric switch that supports NPIV.
/// </summary>
[XmlRoot("fcp-adapter-nameserver-list-iter-start")]
public class FcpAdapterNameserverListIterStart : GaldaLor.NaApi<FcpAdapterNameserverListIterStartResult>
{


	/// <summary>
	/// FC adapter name or port. Do not specify if zoned is TRUE.
	/// </summary>
	[XmlElement("fcp-adapter")]
	public string FcpAdapter { get; set; }


	/// <summary>
	/// If true, displays Name Server records that are zoned for the
	/// target adapter.  Do not specify if fcp-adapter is passed.  If both zoned and
	/// fcp-adapter are omitted, displays all Name Server records.
	/// </summary>
	[XmlElement("zoned")]
	public bool? Zoned
	{
		get { return zoned; }
		// Assigning Zoned marks it for sending even when false. A request that also sets
		// FcpAdapter sends both, though the summaries allow only one of them.
		set { zoned = value; ZonedSpecified = true; }
	}
	private bool? zoned;
	/// <summary>
	/// With this flag false and FcpAdapter null, neither element is sent, which asks for every Name
	/// Server record.
	/// </summary>
	[XmlIgnore]
	public bool ZonedSpecified;
}

}
