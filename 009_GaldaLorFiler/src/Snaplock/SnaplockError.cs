namespace GaldaLor.Filer.Snaplock {
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>SnapLock error information</summary>
[XmlRoot("snaplock-error")]
public class SnaplockError: NaSerializable {
    /// <summary>Error number</summary>
  [XmlElement("errno")]
    public global::System.Nullable<decimal> Errno { get; set; }

    /// <summary>Error description</summary>
  [XmlElement("reason")]
    public string Reason { get; set; }
} }
