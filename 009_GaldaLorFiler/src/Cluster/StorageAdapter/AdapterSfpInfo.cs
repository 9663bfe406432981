/*
 * Carries the descriptive strings reported for an SFP connected to an adapter. Each property maps
 * to one XML element through its attribute name.
 */
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageAdapter
{
	////
	// Information related to SFPs connected to an adapter.
	[XmlRoot("adapter-sfp-info")]
	public partial class AdapterSfpInfo
		: GaldaLor.NaSerializable
	{
		/// <summary>
		/// These four fields are plain strings with no Specified flag. A null value is left out of
		/// serialized XML, and an element missing from the input stays null.
		/// </summary>
		private string PartNumberField;
		private string SerialNumberField;
		private string SpeedCapabilitiesField;
		private string VendorField;
		////
		// SFP part number.

		[XmlElement("part-number")]
		public string PartNumber {
			get { return this.PartNumberField; }
			set { this.PartNumberField = value; }
		}
		
		////
		// SFP serial number.

		[XmlElement("serial-number")]
		public string SerialNumber {
			get { return this.SerialNumberField; }
			set { this.SerialNumberField = value; }
		}
		
		////
		// SFP speed capabilities.

		[XmlElement("speed-capabilities")]
		public string SpeedCapabilities {
			get { return this.SpeedCapabilitiesField; }
			set { this.SpeedCapabilitiesField = value; }
		}
		
		////
		// SFP vendor.

		[XmlElement("vendor")]
		public string Vendor {
			get { return this.VendorField; }
			set { this.VendorField = value; }
		}
	}
}
