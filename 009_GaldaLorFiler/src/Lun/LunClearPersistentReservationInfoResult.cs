using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Lun {
	/// <summary>
	/// The following is only supported on 7-mode filer.
	/// Results for lun-clear-persistent-reservation-info API.
	/// </summary>
	[XmlRoot("results")]
	public class LunClearPersistentReservationInfoResult : ApiResult {
	
	}
}
