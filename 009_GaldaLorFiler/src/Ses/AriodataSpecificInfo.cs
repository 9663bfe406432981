namespace GaldaLor.Filer.Ses {
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>Specific info for Ariodata enclosures</summary>
[XmlRoot("ariodata-specific-info")]
public class AriodataSpecificInfo: NaSerializable {
    /// <summary>The serial number of the enclosure</summary>
  [XmlElement("ariodata-serial-no")]
    public string AriodataSerialNo { get; set; }
} }
