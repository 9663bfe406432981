using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Aggr {
	/// <summary>
	/// This API is not supported on 7-mode filers.
	/// Start a scrub on the aggregate
	/// </summary>
	[XmlRoot("aggr-scrub-start")]
	public partial class AggrScrubStart : NaApi<AggrScrubStartResult> {
		private string AggregateField;
	
		/// <summary>
		/// Name of the aggregate
		/// </summary>
		[XmlElement("aggregate")]
		public string Aggregate {
			// Name of the aggregate to scrub. This call is not supported on 7-mode filers.
			get { return this.AggregateField; }
			set { this.AggregateField = value; }
		}
	}
}
