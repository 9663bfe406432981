using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ses {
/// <summary>
/// Connector and Cable information about a shelf.
/// </summary>
[XmlRoot("sas-connector-info")]
public partial class SasConnectorInfo : NaSerializable {
    private string AttachedSerialNoField;
    private string CableEndIdentifierField;
    private string CableLengthField;
    private string CableManufacturerField;
    private string CablePartNoField;
    private string CableSerialNoField;
    private string CableTechnologyField;
    private string CableTypeField;
    private string ConnectorDesignatorField;
    private int? ConnectorNoField;
    private bool? IsCableConnectedField;
    private bool? IsConnectorErrorField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConnectorErrorSpecified;
    private string ShelfModuleField;
    private int? SwapCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SwapCountSpecified;
    /// <summary>
    /// Serial number of other shelf attached to this cable.
    /// </summary>
    [XmlElement("attached-serial-no")]
    public string AttachedSerialNo {
        get { return AttachedSerialNoField; }
        set { AttachedSerialNoField = value; }
    }

    /// <summary>
    /// End identifier: "A" or "B".
    /// </summary>
    [XmlElement("cable-end-identifier")]
    public string CableEndIdentifier {
        // Documented as "A" or "B" only; the setter accepts any string.
        get { return CableEndIdentifierField; }
        set { CableEndIdentifierField = value; }
    }

    /// <summary>
    /// Cable length is in meters.
    /// </summary>
    [XmlElement("cable-length")]
    public string CableLength {
        // Meters, but kept as a string; parse it before any arithmetic.
        get { return CableLengthField; }
        set { CableLengthField = value; }
    }

    /// <summary>
    /// Cable manufacturer.
    /// </summary>
    [XmlElement("cable-manufacturer")]
    public string CableManufacturer {
        get { return CableManufacturerField; }
        set { CableManufacturerField = value; }
    }

    /// <summary>
    /// Cable part number.
    /// </summary>
    [XmlElement("cable-part-no")]
    public string CablePartNo {
        get { return CablePartNoField; }
        set { CablePartNoField = value; }
    }

    /// <summary>
    /// Cable serial number.
    /// </summary>
    [XmlElement("cable-serial-no")]
    public string CableSerialNo {
        get { return CableSerialNoField; }
        set { CableSerialNoField = value; }
    }

    /// <summary>
    /// Cable technology. Possible values: "Passive Copper", "Active Optical",
    /// "Active Copper", "Unknown", "Unsupported".
    /// </summary>
    [XmlElement("cable-technology")]
    public string CableTechnology {
        // Separate from CableType; "Unknown" and "Unsupported" can appear in either field.
        get { return CableTechnologyField; }
        set { CableTechnologyField = value; }
    }

    /// <summary>
    /// Cable type. Possible values: "Copper", "Optical", "Unknown",
    /// "Unsupported".
    /// </summary>
    [XmlElement("cable-type")]
    public string CableType {
        get { return CableTypeField; }
        set { CableTypeField = value; }
    }

    /// <summary>
    /// Connector designator for SAS adapter as per site instruction.
    /// </summary>
    [XmlElement("connector-designator")]
    public string ConnectorDesignator {
        get { return ConnectorDesignatorField; }
        set { ConnectorDesignatorField = value; }
    }

    /// <summary>
    /// Connector Number is numeric, based on site instruction, if they expect
    /// to see a number as an internal field. For internal diagnostic use, this
    /// is expected to be an integer value.
    /// </summary>
    [XmlElement("connector-no")]
    public int? ConnectorNo {
        // Numeric, while ConnectorDesignator carries the text label; null when absent.
        get { return ConnectorNoField; }
        set { ConnectorNoField = value; }
    }

    /// <summary>
    /// Is cable connected.
    /// </summary>
    [XmlElement("is-cable-connected")]
    public bool? IsCableConnected {
        get { return IsCableConnectedField; }
        set { IsCableConnectedField = value; }
    }

    /// <summary>
    /// Is the connector of Error Type "ERR" or "CRIT".
    /// </summary>
    [XmlElement("is-connector-error")]
    public bool? IsConnectorError {
        get { return IsConnectorErrorField; }
        set {
            // Any assignment, null included, sets IsConnectorErrorSpecified; nothing here resets
            // it.
            IsConnectorErrorField = value;
            IsConnectorErrorSpecified = true;
        }
    }

    /// <summary>
    /// The associated module number for the connector.
    /// </summary>
    [XmlElement("shelf-module")]
    public string ShelfModule {
        get { return ShelfModuleField; }
        set { ShelfModuleField = value; }
    }

    /// <summary>
    /// Swap count is number of times cable has been swapped.
    /// </summary>
    [XmlElement("swap-count")]
    public int? SwapCount {
        // 0 means the cable has never been swapped, which differs from null.
        get { return SwapCountField; }
        set {
            // Any assignment, null included, sets SwapCountSpecified; nothing here resets it.
            SwapCountField = value;
            SwapCountSpecified = true;
        }
    }
}

}
