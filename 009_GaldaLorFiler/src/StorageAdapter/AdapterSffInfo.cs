namespace GaldaLor.Filer.StorageAdapter {
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>FCVI adapter SFF specific information</summary>
[XmlRoot("adapter-sff-info")]
public class AdapterSffInfo: NaSerializable {
    /// <summary>Part number of the adapter</summary>
  [XmlElement("part-number")]
    public string PartNumber { get; set; }

    /// <summary>Serial number of the adapter</summary>
  [XmlElement("serial-number")]
    public string SerialNumber { get; set; }

    /// <summary>
    /// Speed capabilities of the transceiver on the adapter
    /// </summary>
  [XmlElement("speed-capabilities")]
    public string SpeedCapabilities { get; set; }

    /// <summary>Vendor of the adapter</summary>
  [XmlElement("vendor")]
    public string Vendor { get; set; }
} }
