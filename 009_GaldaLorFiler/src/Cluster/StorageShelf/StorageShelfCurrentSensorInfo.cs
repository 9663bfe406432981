/*
 * Carries one storage shelf current sensor record, with four string elements that XmlSerializer
 * maps from storage-shelf-current-sensor-info. Status and reading keep the raw text received, so
 * any numeric parsing or unit handling is left to the caller.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
	[XmlRoot("storage-shelf-current-sensor-info")]
	public partial class StorageShelfCurrentSensorInfo : NaSerializable
	{
		/// <summary>
		/// Each backing field stays null when its element is missing from the XML.
		/// </summary>
		private string CurrentOpStatusField;
		private string CurrentSensorIdField;
		private string CurrentSensorLocationField;
		/// <summary>
		/// Never parsed here: a reading is exactly the text the element held, which may be empty.
		/// </summary>
		private string CurrentSensorReadingField;
		/// <summary>
		/// Operating status of the current sensor.
		/// </summary>
		[XmlElement(@"current-op-status")]
		public string CurrentOpStatus
		{
			get { return this.CurrentOpStatusField; }
			set { this.CurrentOpStatusField = value; }
		}

		/// <summary>
		/// Current sensor ID.
		/// </summary>
		[XmlElement(@"current-sensor-id")]
		public string CurrentSensorId
		{
			get { return this.CurrentSensorIdField; }
			set { this.CurrentSensorIdField = value; }
		}

		/// <summary>
		/// Current sensor location.
		/// </summary>
		[XmlElement(@"current-sensor-location")]
		public string CurrentSensorLocation
		{
			get { return this.CurrentSensorLocationField; }
			set { this.CurrentSensorLocationField = value; }
		}

		/// <summary>
		/// Current sensor reading.
		/// </summary>
		[XmlElement(@"current-sensor-reading")]
		public string CurrentSensorReading
		{
			get { return this.CurrentSensorReadingField; }
			set { this.CurrentSensorReadingField = value; }
		}
	}
}
