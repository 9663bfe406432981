/*
 * Carries one storage shelf voltage sensor record, with four string elements that XmlSerializer
 * maps from storage-shelf-voltage-sensor-info. Status and reading keep the raw text received, so
 * any numeric parsing or unit handling is left to the caller.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
	[XmlRoot("storage-shelf-voltage-sensor-info")]
	public partial class StorageShelfVoltageSensorInfo : NaSerializable
	{
		/// <summary>
		/// Each backing field stays null when its element is missing from the XML.
		/// </summary>
		private string VoltageOpStatusField;
		private string VoltageSensorIdField;
		private string VoltageSensorLocationField;
		/// <summary>
		/// Never parsed here: the voltage is kept as text, not as a number.
		/// </summary>
		private string VoltageSensorReadingField;
		/// <summary>
		/// Operating status of the voltage sensor.
		/// </summary>
		[XmlElement(@"voltage-op-status")]
		public string VoltageOpStatus
		{
			get { return this.VoltageOpStatusField; }
			set { this.VoltageOpStatusField = value; }
		}

		/// <summary>
		/// Voltage sensor ID.
		/// </summary>
		[XmlElement(@"voltage-sensor-id")]
		public string VoltageSensorId
		{
			get { return this.VoltageSensorIdField; }
			set { this.VoltageSensorIdField = value; }
		}

		/// <summary>
		/// Voltage sensor location.
		/// </summary>
		[XmlElement(@"voltage-sensor-location")]
		public string VoltageSensorLocation
		{
			get { return this.VoltageSensorLocationField; }
			set { this.VoltageSensorLocationField = value; }
		}

		/// <summary>
		/// Voltage reading.
		/// </summary>
		[XmlElement(@"voltage-sensor-reading")]
		public string VoltageSensorReading
		{
			get { return this.VoltageSensorReadingField; }
			set { this.VoltageSensorReadingField = value; }
		}
	}
}
