using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageShelf {
/// <summary>
/// Returns the information about a node's entire shelf firmware inventory.
/// When you do not specify the installed firmware revision and status, the
/// API returns the firmware update status for all nodes.
/// </summary>
[XmlRoot("storage-shelf-firmware-update-info-get")]
public partial class StorageShelfFirmwareUpdateInfoGet
        :NaApi<StorageShelfFirmwareUpdateInfoGetResult> {
    private StorageShelfFirmwareUpdateInfo DesiredAttributesField;
    private string NodeField;
    /// <summary>
    /// Specifies the attributes that, if true, are shown in the result. By
    /// default, all attributes are enabled.
    /// </summary>
    [XmlElement("desired-attributes")]
    public StorageShelfFirmwareUpdateInfo DesiredAttributes {
        // The same StorageShelfFirmwareUpdateInfo type serves as the attribute mask here and as
        // the data in the result; left null, every attribute is returned.
        get { return DesiredAttributesField; }
        set { DesiredAttributesField = value; }
    }

    /// <summary>
    /// Specifies the name of the node whose firmware version is being
    /// stored. If no node is specified, the API returns the firmware
    /// update status for all nodes.
    /// </summary>
    [XmlElement("node")]
    public string Node {
        // A null value leaves the node element out of the request, which widens the query to all
        // nodes.
        get { return NodeField; }
        set { NodeField = value; }
    }
}

/// <summary>
/// Returns the information about a node's entire shelf firmware inventory.
/// When you do not specify the installed firmware revision and status, the
/// API returns the firmware update status for all nodes.
/// </summary>
[XmlRoot("results")]
public partial class StorageShelfFirmwareUpdateInfoGetResult
        :ApiResult {
    private StorageShelfFirmwareUpdateInfo AttributesField;
    /// <summary>
    /// A single StorageShelfFirmwareUpdateInfo, not an array.
    /// </summary>
    [XmlElement("attributes")]
    public StorageShelfFirmwareUpdateInfo Attributes {
        get { return AttributesField; }
        set { AttributesField = value; }
    }
}
}
