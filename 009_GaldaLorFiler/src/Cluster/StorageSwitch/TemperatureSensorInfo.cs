namespace GaldaLor.Filer.Cluster.StorageSwitch
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///The TemperatureSensorInfo holds meta-data about a single temperature sensor.
	///</summary>
	[XmlRoot("temperature-sensor-info")]
	public partial class TemperatureSensorInfo : NaSerializable
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TemperatureReadingSpecified;
        
        private string NameField;
        private string StatusField;
        private int? TemperatureReadingField;
		
		/// <summary>
		///A human readable string describing this temperature sensor as part of the type of hardware being reported by this API.
		///</summary>
		[XmlElement("name")]
		public string Name
		{
            get { return this.NameField; }
            set { this.NameField = value; }
		}
		
		/// <summary>
		///The state of the sensor in human readable format. This value will be "normal", "warning", or "critical" depending on the current environment.
		///</summary>
		[XmlElement("status")]
		public string Status
		{
            get { return this.StatusField; }
            set { this.StatusField = value; }
		}
		
		/// <summary>
		///The temperature reading from this sensor measured in Fahrenheit.
		///</summary>
		[XmlElement("temperature-reading")]
		public int? TemperatureReading
		{
            get { return this.TemperatureReadingField; }
            // Whole degrees Fahrenheit. Convert before comparing with Celsius limits; 122 F is 50
            // C. The setter also marks TemperatureReadingSpecified.
            set { this.TemperatureReadingField = value; this.TemperatureReadingSpecified = true;}
		}
	}

}
