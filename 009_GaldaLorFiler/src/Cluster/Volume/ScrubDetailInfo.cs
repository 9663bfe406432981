using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Volume
{
	////
	// Details about a single RAID scrub instance.
	[XmlRoot("scrub-detail-info")]
	public partial class ScrubDetailInfo
		: GaldaLor.NaSerializable
	{
		private bool? IsSuspendedField;
		private int? LastScrubTimestampField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastScrubTimestampSpecified;
		private int? PercentageCompleteField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageCompleteSpecified;
		private string RaidGroupField;
		////
		// Whether the scrub is in a suspended state.
		//
		// This is an optional element.

		[XmlElement("is-suspended")]
		public bool? IsSuspended {
			get { return this.IsSuspendedField; }
			set { this.IsSuspendedField = value; }
		}
		
		////
		// The ending time of scrub completion.
		//
		// This is an optional element.

		[XmlElement("last-scrub-timestamp")]
		public int? LastScrubTimestamp {
			get { return this.LastScrubTimestampField; }
			set {
				this.LastScrubTimestampField = value;
				// Raised on any assignment so XmlSerializer writes the element.
				this.LastScrubTimestampSpecified = true;
			}
		}
		
		////
		// The estimated percentage complete
		//
		// This is an optional element.

		[XmlElement("percentage-complete")]
		public int? PercentageComplete {
			// This is an estimate as reported. On its own it does not say whether the scrub is
			// running, so check IsSuspended as well.
			get { return this.PercentageCompleteField; }
			set {
				this.PercentageCompleteField = value;
				this.PercentageCompleteSpecified = true;
			}
		}
		
		////
		// The RAID group name.

		[XmlElement("raid-group")]
		public string RaidGroup {
			// Identifies which RAID group this scrub instance covers.
			get { return this.RaidGroupField; }
			set { this.RaidGroupField = value; }
		}
	}
}
