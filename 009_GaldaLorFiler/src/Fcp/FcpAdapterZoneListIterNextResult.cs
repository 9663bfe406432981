using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fcp {
	/// <summary>
	/// Results for fcp-adapter-zone-list-iter-next API.
	/// </summary>
	[XmlRoot("results")]
	public partial class FcpAdapterZoneListIterNextResult : ApiResult {
		private FcpAdapterZoneInfo[] FcpAdapterZonesField;
		private long? RecordsField;
	
		/// <summary>
		/// List of adapter zones
		/// </summary>
		[XmlArray("fcp-adapter-zones")]
		[XmlArrayItem("fcp-adapter-zone-info", typeof(FcpAdapterZoneInfo))]
		public FcpAdapterZoneInfo[] FcpAdapterZones {
			// Null when the reply has no fcp-adapter-zones wrapper. An empty array when the
			// wrapper holds no items.
			get { return this.FcpAdapterZonesField; }
			set { this.FcpAdapterZonesField = value; }
		}

		/// <summary>
		/// Total number of records
		/// </summary>
		[XmlElement("records")]
		public long? Records {
			// Nullable, and unset if the element is missing.
			get { return this.RecordsField; }
			set { this.RecordsField = value; }
		}
	}
}
