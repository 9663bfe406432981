using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.StorageAdapter {
/// <summary>
/// Retrieves the details of the specified storage adapter.
///
/// * &lt;b&gt;node-name&lt;/b&gt; - Name of the node that owns the adapter.
///
/// * &lt;b&gt;adapter-name&lt;/b&gt; - Name of the adapter.
/// </summary>
[XmlRoot("storage-adapter-get-adapter-info")]
public partial class StorageAdapterGetAdapterInfo : NaApi<StorageAdapterGetAdapterInfoResult> {
private string AdapterNameField;
private string NodeNameField;
/// <summary>
/// A null name drops its element from the request. Nothing here checks that both AdapterName and
/// NodeName are set before the call.
/// </summary>
[XmlElement("adapter-name")]
public string AdapterName  {
    get {
        return this.AdapterNameField;
    }
    set {
        this.AdapterNameField = value;
    }
}

[XmlElement("node-name")]
public string NodeName  {
    get {
        return this.NodeNameField;
    }
    set {
        this.NodeNameField = value;
    }
}
}

[XmlRoot("results")]
public partial class StorageAdapterGetAdapterInfoResult : ApiResult {
private AdapterDetailInfo[] AdapterDetailsField;
/// <summary>
/// The reply wraps the list in adapter-details, with one adapter-detail-info per adapter. A missing
/// wrapper leaves the array null, and an empty wrapper gives a zero-length array, so callers must
/// check for both.
/// </summary>
[XmlArrayItem("adapter-detail-info")]
[XmlArray("adapter-details")]
public AdapterDetailInfo[] AdapterDetails  {
    get {
        return this.AdapterDetailsField;
    }
    set {
        this.AdapterDetailsField = value;
    }
}
}



/// <summary>
/// Detailed SAS adapter information.
///
/// * &lt;b&gt;adapter-board-revision&lt;/b&gt; - Circuit board revision of the
/// adapter.
///
/// * &lt;b&gt;adapter-date-code&lt;/b&gt; - Production date code of the adapter.
///
/// * &lt;b&gt;adapter-family&lt;/b&gt; - Marketing family of the adapter.
///
/// * &lt;b&gt;adapter-manufacturer&lt;/b&gt; - Manufacturer of the adapter.
///
/// * &lt;b&gt;adapter-manufacturer-part-number&lt;/b&gt; - Manufacturer part number
/// for the adapter.
///
/// * &lt;b&gt;adapter-model&lt;/b&gt; - Manufacturer model of the adapter.
///
/// * &lt;b&gt;adapter-part-number&lt;/b&gt; - Part number of the adapter.
///
/// * &lt;b&gt;adapter-serial-number&lt;/b&gt; - Serial number of the adapter.
///
/// * &lt;b&gt;adapter-slot&lt;/b&gt; - Number of the expansion slot if the adapter is on an
/// expansion card.
///
/// * &lt;b&gt;adapter-state&lt;/b&gt; - State of the disk adapter.
///
/// * &lt;b&gt;adapter-vendor&lt;/b&gt; - Name of the adapter vendor.
///
/// * &lt;b&gt;base-wwn&lt;/b&gt; - World Wide Name of the adapter.
///
/// * &lt;b&gt;firmware-rev&lt;/b&gt; - Firmware revision of the adapter.
///
/// * &lt;b&gt;hardware-rev&lt;/b&gt; - Hardware revision of the adapter.
///
/// * &lt;b&gt;is-enabled&lt;/b&gt; - Reports if the adapter is enabled.
///
/// * &lt;b&gt;is-in-use&lt;/b&gt; - Reports if the adapter is being used for one or more
/// connections.
///
/// * &lt;b&gt;is-redundant&lt;/b&gt; - Reports if the adapter is redundant.
///
/// * &lt;b&gt;sas-adapter-disabled-phy-count&lt;/b&gt; - Number of SAS PHYs that are
/// disabled on the adapter.
///
/// * &lt;b&gt;sas-adapter-enabled-phy-count&lt;/b&gt; - Number of SAS PHYs that are
/// enabled on the adapter.
///
/// * &lt;b&gt;sas-adapter-expander-phy-states&lt;/b&gt; - List of PHY state
/// information for an expander attached to the adapter.
///
/// * &lt;b&gt;sas-phy&lt;/b&gt; - List of PHY state information for the SAS PHYs of
/// the adapter.
///
/// * &lt;b&gt;sas-qsfp-cable&lt;/b&gt; - QSFP cable information for the specified
/// adapter, if the adapter supports a QSFP cable connection.
/// </summary>
[XmlRoot("adapter-sas-info")]
public partial class AdapterSasInfo : NaSerializable {
private string AdapterBoardRevisionField;
private string AdapterDateCodeField;
private string AdapterFamilyField;
private string AdapterManufacturerField;
private string AdapterManufacturerPartNumberField;
private string AdapterModelField;
private string AdapterPartNumberField;
private string AdapterSerialNumberField;
private int? AdapterSlotField;
private string AdapterStateField;
private string AdapterVendorField;
private string BaseWwnField;
private string FirmwareRevField;
private string HardwareRevField;
private bool? IsEnabledField;
private bool? IsInUseField;
private bool? IsRedundantField;
private int? SasAdapterDisabledPhyCountField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SasAdapterDisabledPhyCountSpecified;
private int? SasAdapterEnabledPhyCountField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SasAdapterEnabledPhyCountSpecified;
private SasAdapterExpanderPhyStateInfo[] SasAdapterExpanderPhyStatesField;
private PhyStateInfo[] SasPhyField;
private SasQsfpCableInfo SasQsfpCableField;
/// <summary>
/// Revision, date code, part number and serial fields are kept as the text the cluster sends.
/// Nothing here parses or validates them.
/// </summary>
[XmlElement("adapter-board-revision")]
public string AdapterBoardRevision  {
    get {
        return this.AdapterBoardRevisionField;
    }
    set {
        this.AdapterBoardRevisionField = value;
    }
}

[XmlElement("adapter-date-code")]
public string AdapterDateCode  {
    get {
        return this.AdapterDateCodeField;
    }
    set {
        this.AdapterDateCodeField = value;
    }
}

[XmlElement("adapter-family")]
public string AdapterFamily  {
    get {
        return this.AdapterFamilyField;
    }
    set {
        this.AdapterFamilyField = value;
    }
}

[XmlElement("adapter-manufacturer")]
public string AdapterManufacturer  {
    get {
        return this.AdapterManufacturerField;
    }
    set {
        this.AdapterManufacturerField = value;
    }
}

[XmlElement("adapter-manufacturer-part-number")]
public string AdapterManufacturerPartNumber  {
    get {
        return this.AdapterManufacturerPartNumberField;
    }
    set {
        this.AdapterManufacturerPartNumberField = value;
    }
}

[XmlElement("adapter-model")]
public string AdapterModel  {
    get {
        return this.AdapterModelField;
    }
    set {
        this.AdapterModelField = value;
    }
}

[XmlElement("adapter-part-number")]
public string AdapterPartNumber  {
    get {
        return this.AdapterPartNumberField;
    }
    set {
        this.AdapterPartNumberField = value;
    }
}

[XmlElement("adapter-serial-number")]
public string AdapterSerialNumber  {
    get {
        return this.AdapterSerialNumberField;
    }
    set {
        this.AdapterSerialNumberField = value;
    }
}

/// <summary>
/// This setter sets no Specified flag, so null only means that no adapter-slot element was read.
/// </summary>
[XmlElement("adapter-slot")]
public int? AdapterSlot  {
    get {
        return this.AdapterSlotField;
    }
    set {
        this.AdapterSlotField = value;
    }
}

[XmlElement("adapter-state")]
public string AdapterState  {
    get {
        return this.AdapterStateField;
    }
    set {
        this.AdapterStateField = value;
    }
}

[XmlElement("adapter-vendor")]
public string AdapterVendor  {
    get {
        return this.AdapterVendorField;
    }
    set {
        this.AdapterVendorField = value;
    }
}

[XmlElement("base-wwn")]
public string BaseWwn  {
    get {
        return this.BaseWwnField;
    }
    set {
        this.BaseWwnField = value;
    }
}

[XmlElement("firmware-rev")]
public string FirmwareRev  {
    get {
        return this.FirmwareRevField;
    }
    set {
        this.FirmwareRevField = value;
    }
}

[XmlElement("hardware-rev")]
public string HardwareRev  {
    get {
        return this.HardwareRevField;
    }
    set {
        this.HardwareRevField = value;
    }
}

/// <summary>
/// Like the two flags after it, this is a three-state value with no Specified flag. Null means the
/// element was absent, not false.
/// </summary>
[XmlElement("is-enabled")]
public bool? IsEnabled  {
    get {
        return this.IsEnabledField;
    }
    set {
        this.IsEnabledField = value;
    }
}

[XmlElement("is-in-use")]
public bool? IsInUse  {
    get {
        return this.IsInUseField;
    }
    set {
        this.IsInUseField = value;
    }
}

[XmlElement("is-redundant")]
public bool? IsRedundant  {
    get {
        return this.IsRedundantField;
    }
    set {
        this.IsRedundantField = value;
    }
}

/// <summary>
/// The enabled and disabled counts are separate fields, and no total is stored. A caller adding,
/// for example, 6 enabled and 2 disabled gets 8 counted PHYs.
/// </summary>
[XmlElement("sas-adapter-disabled-phy-count")]
public int? SasAdapterDisabledPhyCount  {
    get {
        return this.SasAdapterDisabledPhyCountField;
    }
    set {
        this.SasAdapterDisabledPhyCountField = value;
        this.SasAdapterDisabledPhyCountSpecified = true;
    }
}

[XmlElement("sas-adapter-enabled-phy-count")]
public int? SasAdapterEnabledPhyCount  {
    get {
        return this.SasAdapterEnabledPhyCountField;
    }
    set {
        this.SasAdapterEnabledPhyCountField = value;
        this.SasAdapterEnabledPhyCountSpecified = true;
    }
}

/// <summary>
/// sas-adapter-expander-phy-states is the wrapper, and each entry is a
/// sas-adapter-expander-phy-state-info. An absent wrapper gives null and an empty one gives zero
/// items.
/// </summary>
[XmlArrayItem("sas-adapter-expander-phy-state-info")]
[XmlArray("sas-adapter-expander-phy-states")]
public SasAdapterExpanderPhyStateInfo[] SasAdapterExpanderPhyStates  {
    get {
        return this.SasAdapterExpanderPhyStatesField;
    }
    set {
        this.SasAdapterExpanderPhyStatesField = value;
    }
}

/// <summary>
/// The order of the two attributes has no effect. sas-phy is the wrapper and each item is a
/// phy-state-info.
/// </summary>
[XmlArray("sas-phy")]
[XmlArrayItem("phy-state-info")]
public PhyStateInfo[] SasPhy  {
    get {
        return this.SasPhyField;
    }
    set {
        this.SasPhyField = value;
    }
}

/// <summary>
/// This is a single nested element, not a list. It is null when the reply has no sas-qsfp-cable
/// element.
/// </summary>
[XmlElement("sas-qsfp-cable")]
public SasQsfpCableInfo SasQsfpCable  {
    get {
        return this.SasQsfpCableField;
    }
    set {
        this.SasQsfpCableField = value;
    }
}
}



/// <summary>
/// Parallel SCSI adapter information.
///
/// * &lt;b&gt;adapter-model&lt;/b&gt; - Model of the adapter.
///
/// * &lt;b&gt;bus-width&lt;/b&gt; - This field contains the bus width detail for the
/// adapter.
///
/// * &lt;b&gt;firmware-rev&lt;/b&gt; - This field contains the firmware revision of
/// the adapter.
///
/// * &lt;b&gt;hardware-rev&lt;/b&gt; - This field contains the hardware revision of the
/// adapter.
///
/// * &lt;b&gt;is-enabled&lt;/b&gt; - This field contains the status of the adapter.
/// </summary>
[XmlRoot("adapter-parallel-scsi-info")]
public partial class AdapterParallelScsiInfo : NaSerializable {
private string AdapterModelField;
private string BusWidthField;
private string FirmwareRevField;
private string HardwareRevField;
private bool? IsEnabledField;
[XmlElement("adapter-model")]
public string AdapterModel  {
    get {
        return this.AdapterModelField;
    }
    set {
        this.AdapterModelField = value;
    }
}

/// <summary>
/// The bus width is kept as text, not as a number.
/// </summary>
[XmlElement("bus-width")]
public string BusWidth  {
    get {
        return this.BusWidthField;
    }
    set {
        this.BusWidthField = value;
    }
}

[XmlElement("firmware-rev")]
public string FirmwareRev  {
    get {
        return this.FirmwareRevField;
    }
    set {
        this.FirmwareRevField = value;
    }
}

[XmlElement("hardware-rev")]
public string HardwareRev  {
    get {
        return this.HardwareRevField;
    }
    set {
        this.HardwareRevField = value;
    }
}

/// <summary>
/// This has no Specified flag, so null means that is-enabled was absent from the reply.
/// </summary>
[XmlElement("is-enabled")]
public bool? IsEnabled  {
    get {
        return this.IsEnabledField;
    }
    set {
        this.IsEnabledField = value;
    }
}
}

} /// namespace
