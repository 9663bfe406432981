/*
 * Models the aggr-verify-start request: an aggregate name plus two optional settings, fix-plex and
 * log-only. Each optional setting is written only while its Specified flag is set, and the paired
 * result type declares no members.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("aggr-verify-start")]
	public partial class AggrVerifyStart : NaApi<AggrVerifyStartResult> {
		private string AggregateField;
		private Nullable<long> FixPlexField;
		/// <summary>
		/// The FixPlex setter turns this on for any assignment, null included. To leave fix-plex
		/// out again, a caller must clear the flag directly.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FixPlexSpecified;
		private Nullable<bool> LogOnlyField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LogOnlySpecified;
		[XmlElement("aggregate")]
		public string Aggregate {
			get { return AggregateField; }
			set { AggregateField = value; }
		}

		[XmlElement("fix-plex")]
		public Nullable<long> FixPlex {
			get { return FixPlexField; }
			set {
				FixPlexField = value;
				FixPlexSpecified = true;
			}
		}

		[XmlElement("log-only")]
		public Nullable<bool> LogOnly {
			get { return LogOnlyField; }
			set {
				LogOnlyField = value;
				LogOnlySpecified = true;
			}
		}
	}

	[XmlRoot("results")]
	public class AggrVerifyStartResult : ApiResult {
	}
}
