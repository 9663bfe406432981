using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageAdapter {
/// <summary>
/// Detailed information specific to adapters of type FC.
/// </summary>
[XmlRoot("adapter-fc-info")]
public partial class AdapterFcInfo : NaSerializable {
    private AdapterBarInfo[] AdapterBarField;
    private string AdapterModelField;
    private AdapterSffInfo AdapterSffInfoField;
    private AdapterSfpInfo AdapterSfpInfoField;
    private int? CacheLineSzField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CacheLineSzSpecified;
    private int? FcLinkRateField;
    private string FcNodeNameField;
    private long? FcPacketSizeField;
    private string FcPortNameField;
    private string FirmwareRevField;
    private string HardwareRevField;
    private int? HostLoopIdField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HostLoopIdSpecified;
    private int? HostPortIdField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HostPortIdSpecified;
    private bool? IsEnabledField;
    private bool? IsExtGbicField;
    private bool? IsInUseField;
    private bool? IsPci64CapableField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPci64CapableSpecified;
    private bool? IsRedundantField;
    private bool? IsSramParityField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSramParitySpecified;
    private string PreloadTableRevField;
    /// <summary>
    /// Holds information on the status of the adapter bars
    /// </summary>
    [XmlArray("adapter-bar"), XmlArrayItem("adapter-bar-info")]
    public AdapterBarInfo[] AdapterBar {
        // Written as one "adapter-bar" wrapper holding one "adapter-bar-info" per entry; a null
        // array omits the wrapper.
        get { return AdapterBarField; }
        set { AdapterBarField = value; }
    }

    /// <summary>
    /// Model of the adapter.
    /// </summary>
    [XmlElement("adapter-model")]
    public string AdapterModel {
        get { return AdapterModelField; }
        set { AdapterModelField = value; }
    }

    /// <summary>
    /// Synopsis of the SFF (Small Form-factor) information as per SFF-8483
    /// specifications.
    /// </summary>
    [XmlElement("adapter-sff-info")]
    public AdapterSffInfo AdapterSffInfo {
        get { return AdapterSffInfoField; }
        set { AdapterSffInfoField = value; }
    }

    /// <summary>
    /// Synopsis of the SFP (Small Form-factor Pluggable) information.
    /// </summary>
    [XmlElement("adapter-sfp-info")]
    public AdapterSfpInfo AdapterSfpInfo {
        get { return AdapterSfpInfoField; }
        set { AdapterSfpInfoField = value; }
    }

    /// <summary>
    /// The size of a cache-line (in 32-bit words)
    /// </summary>
    [XmlElement("cache-line-sz")]
    public int? CacheLineSz {
        // Counts 32-bit words, not bytes: a value of 8 means 32 bytes.
        get { return CacheLineSzField; }
        set {
            // Any assignment, null included, sets CacheLineSzSpecified; nothing here resets it.
            CacheLineSzField = value;
            CacheLineSzSpecified = true;
        }
    }

    /// <summary>
    /// The operating speed (in Gb/s) of the FC port. If being autonegotiated,
    /// the actual rate may be shown as, for example "8@". 
    /// </summary>
    [XmlElement("fc-link-rate")]
    public int? FcLinkRate {
        get { return FcLinkRateField; }
        set { FcLinkRateField = value; }
    }

    /// <summary>
    /// The WWN of the node.
    /// </summary>
    [XmlElement("fc-node-name")]
    public string FcNodeName {
        get { return FcNodeNameField; }
        set { FcNodeNameField = value; }
    }

    /// <summary>
    /// The payload size (in bytes) of the largest packet that can be handled
    /// according to the FC parameters negotiated.
    /// </summary>
    [XmlElement("fc-packet-size")]
    public long? FcPacketSize {
        // Measured in bytes, unlike CacheLineSz, which counts 32-bit words.
        get { return FcPacketSizeField; }
        set { FcPacketSizeField = value; }
    }

    /// <summary>
    /// The WWN port name of the port.
    /// </summary>
    [XmlElement("fc-port-name")]
    public string FcPortName {
        get { return FcPortNameField; }
        set { FcPortNameField = value; }
    }

    /// <summary>
    /// Firmware revision (format x.y.z, where 'y' and 'z' are two digits -
    /// for example "2.1.0" for revision 2 of the firmware - release 1,
    /// update 0).
    /// </summary>
    [XmlElement("firmware-rev")]
    public string FirmwareRev {
        // Held as text; any numeric comparison of revisions needs the parts split on '.' first.
        get { return FirmwareRevField; }
        set { FirmwareRevField = value; }
    }

    /// <summary>
    /// Hardware revision (single-digit numeric value). Currently restricted
    /// to single digit.
    /// </summary>
    [XmlElement("hardware-rev")]
    public string HardwareRev {
        // Text even though documented as a single digit; no range check is applied on assignment.
        get { return HardwareRevField; }
        set { HardwareRevField = value; }
    }

    /// <summary>
    /// The loop ID that uniquely identifies the node that initialized the
    /// FC link.
    /// </summary>
    [XmlElement("host-loop-id")]
    public int? HostLoopId {
        get { return HostLoopIdField; }
        set {
            // Any assignment, null included, sets HostLoopIdSpecified; nothing here resets it.
            HostLoopIdField = value;
            HostLoopIdSpecified = true;
        }
    }

    /// <summary>
    /// The port ID, which uniquely identifies the port of HBA that
    /// initialized the FC link.
    /// </summary>
    [XmlElement("host-port-id")]
    public int? HostPortId {
        get { return HostPortIdField; }
        set {
            // Any assignment, null included, sets HostPortIdSpecified; nothing here resets it.
            HostPortIdField = value;
            HostPortIdSpecified = true;
        }
    }

    /// <summary>
    /// Flag indicating if the adapter is enabled or not.
    /// </summary>
    [XmlElement("is-enabled")]
    public bool? IsEnabled {
        // Null means no value was supplied, which is distinct from false.
        get { return IsEnabledField; }
        set { IsEnabledField = value; }
    }

    /// <summary>
    /// Flag indicating whether the port uses an extended GBIC or not.
    /// </summary>
    [XmlElement("is-ext-gbic")]
    public bool? IsExtGbic {
        get { return IsExtGbicField; }
        set { IsExtGbicField = value; }
    }

    /// <summary>
    /// Flag indicating whether the adapter is in use. For storage adapters,
    /// this means that disks are attached to the adapter.
    /// </summary>
    [XmlElement("is-in-use")]
    public bool? IsInUse {
        get { return IsInUseField; }
        set { IsInUseField = value; }
    }

    /// <summary>
    /// Flag indicating whether the PCI device is a 64-bit device.
    /// </summary>
    [XmlElement("is-pci-64-capable")]
    public bool? IsPci64Capable {
        get { return IsPci64CapableField; }
        set {
            // Any assignment, null included, sets IsPci64CapableSpecified; nothing here resets it.
            IsPci64CapableField = value;
            IsPci64CapableSpecified = true;
        }
    }

    /// <summary>
    /// Flag indicating whether the adapter is redundant.
    /// </summary>
    [XmlElement("is-redundant")]
    public bool? IsRedundant {
        get { return IsRedundantField; }
        set { IsRedundantField = value; }
    }

    /// <summary>
    /// Flag indicating whether the adapter has SRAM parity or not. Usually
    /// applicable to Host generation_5 FC adapters.
    /// </summary>
    [XmlElement("is-sram-parity")]
    public bool? IsSramParity {
        get { return IsSramParityField; }
        set {
            // Any assignment, null included, sets IsSramParitySpecified; nothing here resets it.
            IsSramParityField = value;
            IsSramParitySpecified = true;
        }
    }

    /// <summary>
    /// Preload table revision (format x.y, where 'x' and 'y' are two single-
    /// digit values - for example "2.1" for revision 2 of the preload
    /// table, release 1).
    /// </summary>
    [XmlElement("preload-table-rev")]
    public string PreloadTableRev {
        get { return PreloadTableRevField; }
        set { PreloadTableRevField = value; }
    }
}

}
