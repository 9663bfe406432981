namespace GaldaLor.Filer.Cluster.TapeMcInfo
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///Specifies the format associated with each density of a tape drive
	///</summary>
	[XmlRoot("device-density-format")]
	public class DeviceDensityFormat : NaSerializable
	{
        
        /// <summary>
        /// Holds only the format text. This type has no field naming the density it belongs to.
        /// </summary>
        private string DeviceFormatField;
		
		/// <summary>
		///Specifies the format associated with a particular tape drive density.
		///</summary>
		[XmlElement("device-format")]
		public string DeviceFormat
		{
            get { return this.DeviceFormatField; }
            set { this.DeviceFormatField = value; }
		}
	}

}
