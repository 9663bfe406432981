namespace GaldaLor.Filer.StorageArray {
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>
/// Information about a GaldaLor array or gateway to third-party array storage and its
/// virtual LUNs
/// </summary>
[XmlRoot("storage-array-profile")]
public class StorageArrayProfile: NaSerializable {
    /// <summary>
    /// Unique identifier for the array or gateway. <literal>0</literal> identifies the
    /// filer's disks.
    /// </summary>
  [XmlElement("array-id")]
    public global::System.Nullable<decimal> ArrayId { get; set; }

    /// <summary>
    /// Firmware version reported by the array or gateway
    /// </summary>
  [XmlElement("firmware")]
    public string Firmware { get; set; }

    /// <summary>
    /// Model of the array or gateway
    /// </summary>
  [XmlElement("model")]
    public string Model { get; set; }

    /// <summary>Name assigned to the array or gateway</summary>
  [XmlElement("name")]
    public string Name { get; set; }

    /// <summary>
    /// Network address of the array or gateway
    /// </summary>
  [XmlElement("network-address")]
    public string NetworkAddress { get; set; }

    /// <summary>
    /// Option list for the array or gateway
    /// </summary>
  [XmlElement("options")]
    public string Options { get; set; }

    /// <summary>
    /// Type of port failover support (<literal>primary</literal>, <literal>alua</literal>
    /// (Asymmetric Logical Unit Access), or <literal>unknown</literal>)
    /// </summary>
  [XmlElement("port-failover-type")]
    public string PortFailoverType { get; set; }

    /// <summary>
    /// Prefix string for LUN names on the array or gateway
    /// </summary>
  [XmlElement("prefix")]
    public string Prefix { get; set; }

    /// <summary>
    /// Serial number of the array or gateway
    /// </summary>
  [XmlElement("serial-number")]
    public string SerialNumber { get; set; }

    /// <summary>
    /// Vendor of the array or gateway
    /// </summary>
  [XmlElement("vendor")]
    public string Vendor { get; set; }
} }
