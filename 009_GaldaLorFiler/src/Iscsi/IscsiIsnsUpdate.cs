using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Iscsi {
	/// <summary>
	/// The following is not supported on cDOT filer.
	/// Initiate iSNS registrations and updates.
	/// </summary>
	[XmlRoot("iscsi-isns-update")]
	public class IscsiIsnsUpdate : NaApi<IscsiIsnsUpdateResult> {
	
	}
}
