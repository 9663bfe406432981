/*
 * A reading for one temperature sensor: its current condition and temperature, element number,
 * ambient/error/not-installed flags, and four thresholds covering high and low warning and
 * critical levels. Eight nullable members each keep a private backing field and a public Specified
 * flag. Their setters store the value and raise the flag, so both callers and the deserializer
 * mark a member as present simply by assigning it. Only the element number and the condition
 * string lack a flag.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ses {
	[XmlRoot("temp-sensor-info")]
	public partial class TempSensorInfo : NaSerializable {
		private int? TempSensorCurrentTemperatureField;
		/// <summary>
		/// While this is false, XmlSerializer skips temp-sensor-current-temperature. A freshly
		/// built object therefore writes none of the eight flagged elements.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorCurrentTemperatureSpecified;
		private int? TempSensorHiCriticalField;
		/// <summary>
		/// The four threshold flags are independent. For example, setting only TempSensorHiCritical
		/// to 60 sends that one bound and none of the other three.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorHiCriticalSpecified;
		private int? TempSensorHiWarningField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorHiWarningSpecified;
		private bool? TempSensorIsAmbientField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorIsAmbientSpecified;
		private bool? TempSensorIsErrorField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorIsErrorSpecified;
		private bool? TempSensorIsNotInstalledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorIsNotInstalledSpecified;
		private int? TempSensorLowCriticalField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorLowCriticalSpecified;
		private int? TempSensorLowWarningField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TempSensorLowWarningSpecified;
		/// <summary>
		/// A null value leaves this element out. This string carries no Specified flag.
		/// </summary>
		[XmlElement("temp-sensor-current-condition")]
		public string TempSensorCurrentCondition { get; set; }
		[XmlElement("temp-sensor-current-temperature")]
		public int? TempSensorCurrentTemperature {
			get { return TempSensorCurrentTemperatureField; }
			set { TempSensorCurrentTemperatureField = value; TempSensorCurrentTemperatureSpecified = true; }
		}
		/// <summary>
		/// This has no Specified flag. After a read, null is the only sign that the element was
		/// absent.
		/// </summary>
		[XmlElement("temp-sensor-element-no")]
		public int? TempSensorElementNo { get; set; }
		[XmlElement("temp-sensor-hi-critical")]
		public int? TempSensorHiCritical {
			get { return TempSensorHiCriticalField; }
			set { TempSensorHiCriticalField = value; TempSensorHiCriticalSpecified = true; }
		}
		[XmlElement("temp-sensor-hi-warning")]
		public int? TempSensorHiWarning {
			get { return TempSensorHiWarningField; }
			set { TempSensorHiWarningField = value; TempSensorHiWarningSpecified = true; }
		}
		[XmlElement("temp-sensor-is-ambient")]
		public bool? TempSensorIsAmbient {
			get { return TempSensorIsAmbientField; }
			set { TempSensorIsAmbientField = value; TempSensorIsAmbientSpecified = true; }
		}
		[XmlElement("temp-sensor-is-error")]
		public bool? TempSensorIsError {
			get { return TempSensorIsErrorField; }
			set { TempSensorIsErrorField = value; TempSensorIsErrorSpecified = true; }
		}
		[XmlElement("temp-sensor-is-not-installed")]
		public bool? TempSensorIsNotInstalled {
			get { return TempSensorIsNotInstalledField; }
			set { TempSensorIsNotInstalledField = value; TempSensorIsNotInstalledSpecified = true; }
		}
		/// <summary>
		/// To drop a threshold again, set TempSensorLowCriticalSpecified to false by hand.
		/// Assigning null leaves the flag true.
		/// </summary>
		[XmlElement("temp-sensor-low-critical")]
		public int? TempSensorLowCritical {
			get { return TempSensorLowCriticalField; }
			set { TempSensorLowCriticalField = value; TempSensorLowCriticalSpecified = true; }
		}
		[XmlElement("temp-sensor-low-warning")]
		public int? TempSensorLowWarning {
			get { return TempSensorLowWarningField; }
			set { TempSensorLowWarningField = value; TempSensorLowWarningSpecified = true; }
		}
	}
}
