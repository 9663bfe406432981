using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fcp {
	/// <summary>
	/// List adapter zones in a range denoted by Tag on a filer
	/// </summary>
	[XmlRoot("fcp-adapter-zone-list-iter-next")]
	public partial class FcpAdapterZoneListIterNext : NaApi<FcpAdapterZoneListIterNextResult> {
		private long? MaximumField;
		private string TagField;
	
		/// <summary>
		/// Maximum number of records to retrieve, used in conjunction
		/// with tag
		/// </summary>
		[XmlElement("maximum")]
		public long? Maximum {
			// Caps the batch size for this call. It only means something together with Tag.
			get { return this.MaximumField; }
			set { this.MaximumField = value; }
		}

		/// <summary>
		/// Tag value retrieved during initial fcp-adapter-zone-list-iter-start.
		/// </summary>
		[XmlElement("tag")]
		public string Tag {
			// Must be the tag returned by fcp-adapter-zone-list-iter-start.
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}
}
