/*
 * Builds the volume-autosize-set request for one volume. Four members carry Specified flags set by
 * their setters: grow-threshold-percent, is-enabled, reset and shrink-threshold-percent. Only
 * values the caller assigns among these are sent. Sizes and mode are strings passed through
 * unchanged, and the paired result declares no members.
 */
namespace GaldaLor.Filer.Volume {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("volume-autosize-set")]
	public partial class VolumeAutosizeSet : NaApi<VolumeAutosizeSetResult> {
		/// <summary>
		/// Plain ints with no range check here, so a value outside 0 to 100 reaches the request
		/// unchanged.
		/// </summary>
		private Nullable<int> GrowThresholdPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GrowThresholdPercentSpecified;
		/// <summary>
		/// Size values are strings, and no format is checked, so whatever text is set is written as
		/// is.
		/// </summary>
		private string IncrementSizeField;
		private Nullable<bool> IsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
		private string MaximumSizeField;
		private string MinimumSizeField;
		private string ModeField;
		/// <summary>
		/// Reset has its own flag like the others. Setting Reset = false still sends reset with
		/// false, which differs from leaving it unset.
		/// </summary>
		private Nullable<bool> ResetField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResetSpecified;
		private Nullable<int> ShrinkThresholdPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShrinkThresholdPercentSpecified;
		private string VolumeField;
		[XmlElement("grow-threshold-percent")]
		public Nullable<int> GrowThresholdPercent {
			get { return GrowThresholdPercentField; }
			set {
				GrowThresholdPercentField = value;
				GrowThresholdPercentSpecified = true;
			}
		}

		[XmlElement("increment-size")]
		public string IncrementSize {
			get { return IncrementSizeField; }
			set { IncrementSizeField = value; }
		}

		[XmlElement("is-enabled")]
		public Nullable<bool> IsEnabled {
			get { return IsEnabledField; }
			set {
				IsEnabledField = value;
				IsEnabledSpecified = true;
			}
		}

		[XmlElement("maximum-size")]
		public string MaximumSize {
			get { return MaximumSizeField; }
			set { MaximumSizeField = value; }
		}

		[XmlElement("minimum-size")]
		public string MinimumSize {
			get { return MinimumSizeField; }
			set { MinimumSizeField = value; }
		}

		[XmlElement("mode")]
		public string Mode {
			get { return ModeField; }
			set { ModeField = value; }
		}

		[XmlElement("reset")]
		public Nullable<bool> Reset {
			get { return ResetField; }
			set {
				ResetField = value;
				ResetSpecified = true;
			}
		}

		[XmlElement("shrink-threshold-percent")]
		public Nullable<int> ShrinkThresholdPercent {
			get { return ShrinkThresholdPercentField; }
			set {
				ShrinkThresholdPercentField = value;
				ShrinkThresholdPercentSpecified = true;
			}
		}

		[XmlElement("volume")]
		public string Volume {
			get { return VolumeField; }
			set { VolumeField = value; }
		}
	}

	[XmlRoot("results")]
	public class VolumeAutosizeSetResult : ApiResult {
	}
}
