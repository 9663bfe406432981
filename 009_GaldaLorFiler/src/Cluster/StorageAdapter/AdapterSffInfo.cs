/*
 * Plain string record for an adapter's SFF module: part number, serial number, speed capabilities
 * and vendor. Members left null are not written.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageAdapter {
	[XmlRoot("adapter-sff-info")]
	public class AdapterSffInfo : NaSerializable {
		[XmlElement("part-number")]
		public string PartNumber { get; set; }
		[XmlElement("serial-number")]
		public string SerialNumber { get; set; }
		[XmlElement("speed-capabilities")]
		public string SpeedCapabilities { get; set; }
		[XmlElement("vendor")]
		public string Vendor { get; set; }
	}
}
