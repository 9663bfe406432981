namespace GaldaLor.Filer.Snapvault {
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>A snapshot locked by the snapvault softlock facility</summary>
[XmlRoot("snapvault-softlock-info")]
public class SnapvaultSoftlockInfo: NaSerializable {
    /// <summary>Snapshot name</summary>
  [XmlElement("softlock-name")]
    public string SoftlockName { get; set; }

    /// <summary>
    /// Type of snapshot, either 'src' (source) or 'dst' (destination)
    /// </summary>
  [XmlElement("type")]
    public string Type { get; set; }
} }
