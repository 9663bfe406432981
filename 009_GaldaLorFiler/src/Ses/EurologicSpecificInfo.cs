namespace GaldaLor.Filer.Ses {
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>Specific info for Eurologic enclosures</summary>
[XmlRoot("eurologic-specific-info")]
public class EurologicSpecificInfo: NaSerializable {
    /// <summary>
    /// Version of the application residing in the enclosure
    /// </summary>
  [XmlElement("eurologic-application-version")]
    public string EurologicApplicationVersion { get; set; }

    /// <summary>
    /// Backplane byte to use in some commands(eg. Fan Speed)
    /// </summary>
  [XmlElement("eurologic-backplane-byte")]
    public string EurologicBackplaneByte { get; set; }

    /// <summary>
    /// Function of the backplane; primary(0x00/0x01) or secondary(0x02)
    /// </summary>
  [XmlElement("eurologic-backplane-function")]
    public string EurologicBackplaneFunction { get; set; }

    /// <summary>Backplane identifier(ACSI)</summary>
  [XmlElement("eurologic-backplane-id")]
    public string EurologicBackplaneId { get; set; }

    /// <summary>Cabinet identifier(ACSI)</summary>
  [XmlElement("eurologic-cabinet-id")]
    public string EurologicCabinetId { get; set; }

    /// <summary>Version of the kernel residing in the enclosure</summary>
  [XmlElement("eurologic-kernel-version")]
    public string EurologicKernelVersion { get; set; }

    /// <summary>The serial number of the enclosure</summary>
  [XmlElement("eurologic-serial-no")]
    public string EurologicSerialNo { get; set; }
} }
