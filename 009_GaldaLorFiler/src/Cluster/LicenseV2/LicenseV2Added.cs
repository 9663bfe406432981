/*
 * Maps a license-v2-added element to seven members. Customer id, license key, package, package
 * description, serial number and type are strings, and expiration-time is a plain int.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.LicenseV2;
using System;

namespace GaldaLor.Filer.Cluster.LicenseV2 {
[global::System.Xml.Serialization.XmlRootAttribute("license-v2-added")]
public partial class LicenseV2Added : NaSerializable {
    private string CustomerIdField;
    /// <summary>
    /// An int with no Specified flag, so it holds 0 when expiration-time is absent, and a value
    /// outside the Int32 range makes parsing fail.
    /// </summary>
    private int ExpirationTimeField;
    /// <summary>
    /// The key string is kept exactly as read, and nothing here checks its format.
    /// </summary>
    private string LicenseKeyField;
    private string PackageField;
    private string PackageDescriptionField;
    private string SerialNumberField;
    private string TypeField;
    [XmlElement("customer-id")]
    public string CustomerId {
      get { return CustomerIdField; }
      set { CustomerIdField = value; }
    }
    
    [XmlElement("expiration-time")]
    public int ExpirationTime {
      get { return ExpirationTimeField; }
      set { ExpirationTimeField = value; }
    }
    
    [XmlElement("license-key")]
    public string LicenseKey {
      get { return LicenseKeyField; }
      set { LicenseKeyField = value; }
    }
    
    [XmlElement("package")]
    public string Package {
      get { return PackageField; }
      set { PackageField = value; }
    }
    
    [XmlElement("package-description")]
    public string PackageDescription {
      get { return PackageDescriptionField; }
      set { PackageDescriptionField = value; }
    }
    
    [XmlElement("serial-number")]
    public string SerialNumber {
      get { return SerialNumberField; }
      set { SerialNumberField = value; }
    }
    
    [XmlElement("type")]
    public string Type {
      get { return TypeField; }
      set { TypeField = value; }
    }
}
}
