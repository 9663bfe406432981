namespace GaldaLor.Filer.Perf {
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>Returns the service name and count</summary>
[XmlRoot("counter-data")]
public class CounterData: NaSerializable {
    /// <summary>Name of the counter</summary>
  [XmlElement("name")]
    public string Name { get; set; }

    /// <summary>Value of the counter</summary>
  [XmlElement("value")]
    public string Value { get; set; }
} }
