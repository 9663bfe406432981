/*
 * Builds volume-move-start from a source volume and destination aggregate plus six optional
 * settings, and reads back a list of errors-warnings-info entries. Each optional setting has a
 * Specified flag that its setter turns on: the two cutover ints and the four booleans.
 * XmlSerializer therefore writes only the settings the caller assigned. The two strings have no
 * flag and are dropped when null.
 */
namespace GaldaLor.Filer.Volume {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("volume-move-start")]
	public partial class VolumeMoveStart : NaApi<VolumeMoveStartResult> {
		/// <summary>
		/// Ints with no checks here, so zero or negative values are passed to the request as given.
		/// </summary>
		private Nullable<int> CutoverAttemptsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverAttemptsSpecified;
		private Nullable<int> CutoverWindowField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverWindowSpecified;
		private string DestAggrField;
		private Nullable<bool> IsKeepSourceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsKeepSourceSpecified;
		private Nullable<bool> IsManualCutoverField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsManualCutoverSpecified;
		private Nullable<bool> IsOverrideWarningsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOverrideWarningsSpecified;
		/// <summary>
		/// Setting PerformValidationOnly to false still sends the element with false, since the
		/// flag tracks assignment rather than value.
		/// </summary>
		private Nullable<bool> PerformValidationOnlyField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformValidationOnlySpecified;
		/// <summary>
		/// SourceVolume and DestAggr have no Specified flag; a null one is simply left out of the
		/// XML.
		/// </summary>
		private string SourceVolumeField;
		[XmlElement("cutover-attempts")]
		public Nullable<int> CutoverAttempts {
			get { return CutoverAttemptsField; }
			set {
				CutoverAttemptsField = value;
				CutoverAttemptsSpecified = true;
			}
		}

		[XmlElement("cutover-window")]
		public Nullable<int> CutoverWindow {
			get { return CutoverWindowField; }
			set {
				CutoverWindowField = value;
				CutoverWindowSpecified = true;
			}
		}

		[XmlElement("dest-aggr")]
		public string DestAggr {
			get { return DestAggrField; }
			set { DestAggrField = value; }
		}

		[XmlElement("is-keep-source")]
		public Nullable<bool> IsKeepSource {
			get { return IsKeepSourceField; }
			set {
				IsKeepSourceField = value;
				IsKeepSourceSpecified = true;
			}
		}

		[XmlElement("is-manual-cutover")]
		public Nullable<bool> IsManualCutover {
			get { return IsManualCutoverField; }
			set {
				IsManualCutoverField = value;
				IsManualCutoverSpecified = true;
			}
		}

		[XmlElement("is-override-warnings")]
		public Nullable<bool> IsOverrideWarnings {
			get { return IsOverrideWarningsField; }
			set {
				IsOverrideWarningsField = value;
				IsOverrideWarningsSpecified = true;
			}
		}

		[XmlElement("perform-validation-only")]
		public Nullable<bool> PerformValidationOnly {
			get { return PerformValidationOnlyField; }
			set {
				PerformValidationOnlyField = value;
				PerformValidationOnlySpecified = true;
			}
		}

		[XmlElement("source-volume")]
		public string SourceVolume {
			get { return SourceVolumeField; }
			set { SourceVolumeField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class VolumeMoveStartResult : ApiResult {
		/// <summary>
		/// Null when the reply carries no errors-warnings element, so check it before iterating.
		/// </summary>
		private ErrorsWarningsInfo[] ErrorsWarningsField;
		[XmlArray("errors-warnings")]
		[XmlArrayItem("errors-warnings-info")]
		public ErrorsWarningsInfo[] ErrorsWarnings {
			get { return ErrorsWarningsField; }
			set { ErrorsWarningsField = value; }
		}
	}
}
