/*
 * Models the aggr-restrict request as an XML-serializable object: an aggregate name and an
 * optional unmount-volumes flag. The paired result class declares no members of its own.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("aggr-restrict")]
	public partial class AggrRestrict : NaApi<AggrRestrictResult> {
		private string AggregateField;
		private Nullable<bool> UnmountVolumesField;
		/// <summary>
		/// XmlSerializer reads this flag to decide whether to write unmount-volumes. The setter
		/// below turns it on for any assignment, and it stays on until it is cleared directly.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UnmountVolumesSpecified;
		[XmlElement("aggregate")]
		public string Aggregate {
			get { return AggregateField; }
			set { AggregateField = value; }
		}

		[XmlElement("unmount-volumes")]
		public Nullable<bool> UnmountVolumes {
			get { return UnmountVolumesField; }
			set {
				UnmountVolumesField = value;
				UnmountVolumesSpecified = true;
			}
		}
	}

	[XmlRoot("results")]
	public class AggrRestrictResult : ApiResult {
	}
}
