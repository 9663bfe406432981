/*
 * Builds the autosupport-budget-modify request from a node name, subsystem, size limit and time
 * limit. Only size-limit is gated by a Specified flag. The time limit is kept as a string, so its
 * format is whatever the caller passes.
 */
namespace GaldaLor.Filer.Cluster.Autosupport {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("autosupport-budget-modify")]
	public partial class AutosupportBudgetModify : NaApi<AutosupportBudgetModifyResult> {
		private string NodeNameField;
		private Nullable<decimal> SizeLimitField;
		/// <summary>
		/// Every SizeLimit assignment turns this on. XmlSerializer leaves size-limit out of the
		/// request while it stays false.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeLimitSpecified;
		private string SubsystemField;
		private string TimeLimitField;
		[XmlElement("node-name")]
		public string NodeName {
			get { return NodeNameField; }
			set { NodeNameField = value; }
		}

		[XmlElement("size-limit")]
		public Nullable<decimal> SizeLimit {
			get { return SizeLimitField; }
			set {
				SizeLimitField = value;
				SizeLimitSpecified = true;
			}
		}

		[XmlElement("subsystem")]
		public string Subsystem {
			get { return SubsystemField; }
			set { SubsystemField = value; }
		}

		[XmlElement("time-limit")]
		public string TimeLimit {
			get { return TimeLimitField; }
			set { TimeLimitField = value; }
		}
	}

	[XmlRoot("results")]
	public class AutosupportBudgetModifyResult : ApiResult {
	}
}
