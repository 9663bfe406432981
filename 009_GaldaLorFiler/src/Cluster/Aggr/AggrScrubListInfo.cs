using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Aggr {
	/// <summary>
	///Lists the requested type of scrubs (aggregate scrubs or plex scrubs)
	///on the given aggregate.
	///</summary>
	[XmlRoot("aggr-scrub-list-info")]
	public partial class AggrScrubListInfo : NaApi<AggrScrubListInfoResult> {
		private string AggregateField;
		private Nullable<bool> VerboseField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
		/// <summary>
		///The name of the aggregate to list the scrubs on.
		///</summary>
		[XmlElement("aggregate")]
		public string Aggregate {
			get { return this.AggregateField; }
			// Aggregate names the aggregate to inspect. Verbose, left unassigned, falls back to
			// the default of false.
			set { this.AggregateField = value; }
		}

		/// <summary>
		///Flag to show all the aggregate scrub information. Default
		///is false.
		///</summary>
		[XmlElement("verbose")]
		public Nullable<bool> Verbose {
			get { return this.VerboseField; }
			set { this.VerboseField = value; VerboseSpecified = true; }
		}

	}

} // end namespace
