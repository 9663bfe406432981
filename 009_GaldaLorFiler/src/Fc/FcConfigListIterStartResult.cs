using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fc {
	/// <summary>
	/// Results for fc-config-list-iter-start API.
	/// </summary>
	[XmlRoot("results")]
	public partial class FcConfigListIterStartResult : ApiResult {
		private long? RecordsField;
		private string TagField;
	
		/// <summary>
		/// Total number of records. If the total number of records is
		/// specified via the max_records parameter, then the records
		/// returned in this call will not exceed the specified value.
		/// </summary>
		[XmlElement("records")]
		public long? Records {
			// This can be capped by max_records, so it is not always the full count.
			get { return this.RecordsField; }
			set { this.RecordsField = value; }
		}

		/// <summary>
		/// Tag to be passed into the next batch query calls.
		/// </summary>
		[XmlElement("tag")]
		public string Tag {
			// Pass this unchanged to fc-config-list-iter-next. Every iteration that is started
			// must be ended with that call.
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}
}
