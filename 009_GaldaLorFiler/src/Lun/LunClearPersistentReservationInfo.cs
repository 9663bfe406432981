using System.Xml.Serialization;
using GaldaLor;
using System.Linq;

namespace GaldaLor.Filer.Lun {
	/// <summary>
	/// The following is only supported on 7-mode filer.
	/// Clear reservation from the specified LUN
	/// </summary>
	[XmlRoot("lun-clear-persistent-reservation-info")]
	public partial class LunClearPersistentReservationInfo : NaApi<LunClearPersistentReservationInfoResult> {
		private string PathField;
	
		/// <summary>
		/// Path to the LUN.
		/// </summary>
		[XmlElement("path")]
		public string Path {
			// This is the only input. The result class declares no fields of its own, so the call
			// returns nothing beyond ApiResult.
			get { return this.PathField; }
			set { this.PathField = value; }
		}
	}
}
