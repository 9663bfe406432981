/*
 * Holds one storage bridge temperature sensor record mapped to storage-bridge-cooling-info. It has
 * a sensor name and status as strings and three nullable numeric temperatures. Each temperature is
 * paired with a Specified flag that XmlSerializer consults to decide whether to write that
 * element.
 */
namespace GaldaLor.Filer.Cluster.StorageBridge {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Xml;
    using GaldaLor;
    
    
    /// <summary>
    ///Information about storage bridge cooling.
    ///<para>Attributes: Non-creatable, Non-modifiable</para>
    ///</summary>
    [XmlRoot("storage-bridge-cooling-info")]
    public partial class StorageBridgeCoolingInfo : NaSerializable {
        /// <summary>
        /// The maximum is a long? while the minimum and the reading are int?, so comparing a
        /// reading with it widens the int to long. For example, a reading of 45 against a maximum
        /// of 70 gives 45 &gt; 70 as false. If either side is null, the lifted comparison is also
        /// false, so a missing value never compares as above the limit.
        /// </summary>
        private long? MaximumSafeOperatingTemperatureField;
        /// <summary>
        /// Set to true whenever the property is assigned, and by XmlSerializer when the element is
        /// read. XmlIgnore keeps it out of the XML. Clearing it suppresses the element on output
        /// while the stored value stays.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumSafeOperatingTemperatureSpecified;
        private int? MinimumSafeOperatingTemperatureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinimumSafeOperatingTemperatureSpecified;
        /// <summary>
        /// The two string members have no flag; a null value simply omits the element.
        /// </summary>
        private string TemperatureSensorNameField;
        private string TemperatureSensorOperationalStatusField;
        private int? TemperatureSensorReadingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TemperatureSensorReadingSpecified;
        /// <summary>
        ///Maximum safe operating temperature in Celsius.
        ///</summary>
        [XmlElement("maximum-safe-operating-temperature")]
        public long? MaximumSafeOperatingTemperature {
            get {
                return this.MaximumSafeOperatingTemperatureField;
            }
            set {
                this.MaximumSafeOperatingTemperatureField = value;
                this.MaximumSafeOperatingTemperatureSpecified = true;
            }
        }
        
        /// <summary>
        ///Minimum safe operating temperature in Celsius.
        ///</summary>
        [XmlElement("minimum-safe-operating-temperature")]
        public int? MinimumSafeOperatingTemperature {
            get {
                return this.MinimumSafeOperatingTemperatureField;
            }
            set {
                this.MinimumSafeOperatingTemperatureField = value;
                // Assigning null still sets the flag, so the flag alone does not show that a
                // number was stored; check HasValue as well.
                this.MinimumSafeOperatingTemperatureSpecified = true;
            }
        }
        
        /// <summary>
        ///Unique string identifier for the temperature sensor.
        ///</summary>
        [XmlElement("temperature-sensor-name")]
        public string TemperatureSensorName {
            get {
                return this.TemperatureSensorNameField;
            }
            set {
                this.TemperatureSensorNameField = value;
            }
        }
        
        /// <summary>
        ///Operational status of temperature sensor.
        ///</summary>
        [XmlElement("temperature-sensor-operational-status")]
        public string TemperatureSensorOperationalStatus {
            get {
                return this.TemperatureSensorOperationalStatusField;
            }
            set {
                this.TemperatureSensorOperationalStatusField = value;
            }
        }
        
        /// <summary>
        ///Measured temperature value in Celsius.
        ///</summary>
        [XmlElement("temperature-sensor-reading")]
        public int? TemperatureSensorReading {
            get {
                return this.TemperatureSensorReadingField;
            }
            set {
                this.TemperatureSensorReadingField = value;
                // The reading and both limits are plain numbers with no shared check here, so
                // nothing stops a reading below the minimum or above the maximum from being
                // stored.
                this.TemperatureSensorReadingSpecified = true;
            }
        }
    }
}
