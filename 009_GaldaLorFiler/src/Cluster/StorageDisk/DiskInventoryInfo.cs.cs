/*
 * Describes one disk's inventory as an XML record: sector geometry, identity strings, shelf
 * location, health and scrub figures, boolean traits, and optional nested objects for encryption,
 * SSD and virtual-disk details. Values enter and leave only through XmlSerializer and the property
 * setters, and nothing here computes or checks them. Each nullable number or boolean pairs with a
 * public Specified flag that its setter raises, so its element is written only after the property
 * was assigned or the element was read. Strings and nested objects have no flag, and a null one is
 * left out of the output.
 */
namespace GaldaLor.Filer.Cluster.StorageDisk
{
  using GaldaLor.Filer.Cluster.Disk;
  using GaldaLor;
  using global::System.Xml.Serialization;
  
  
  /// <summary>
  /// Disk inventory info.
  /// </summary>
  [XmlRoot("disk-inventory-info")]
  public partial class DiskInventoryInfo : NaSerializable {
    /// <summary>
    /// Bytes per sector is an int?, while the sector counts are decimal?, so those counts are not
    /// limited to the long range.
    /// </summary>
    private int? BytesPerSectorField;
    /// <summary>
    /// XmlIgnore keeps this flag out of the XML. XmlSerializer pairs it with BytesPerSector by the
    /// Specified suffix, so both names must change together.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BytesPerSectorSpecified;
    /// <summary>
    /// Capacity and right-size are both counted in sectors. Multiplying either by BytesPerSector
    /// gives bytes, for example 1,000,000 sectors at 512 bytes is 512,000,000 bytes, but this class
    /// never computes that product.
    /// </summary>
    private decimal? CapacitySectorsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CapacitySectorsSpecified;
    /// <summary>
    /// Carrier, checksum, cluster name, type, UID and firmware are plain strings with no flag. A
    /// null one omits the element, while an empty string is written as an empty element.
    /// </summary>
    private string CarrierIdField;
    private string CarrierSerialnoField;
    private string ChecksumCompatibilityField;
    private string DiskClusterNameField;
    private string DiskTypeField;
    private string DiskUidField;
    private string FirmwareRevisionField;
    private decimal? GrownDefectListCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GrownDefectListCountSpecified;
    /// <summary>
    /// The time-interval members are stored as read, with no unit attached and no conversion
    /// applied.
    /// </summary>
    private decimal? HealthMonitorTimeIntervalField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HealthMonitorTimeIntervalSpecified;
    /// <summary>
    /// These booleans are tri-state. Null with the flag false means the element is not sent, while
    /// an assigned true or false raises the flag and is written as the element's value.
    /// </summary>
    private bool? IsDynamicallyQualifiedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDynamicallyQualifiedSpecified;
    private bool? IsForeignField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsForeignSpecified;
    private bool? IsMultidiskCarrierField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMultidiskCarrierSpecified;
    private bool? IsSharedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSharedSpecified;
    private decimal? MediaScrubCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MediaScrubCountSpecified;
    private decimal? MediaScrubLastDoneTimeIntervalField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MediaScrubLastDoneTimeIntervalSpecified;
    private string ModelField;
    /// <summary>
    /// Reservation key and type are carried as opaque strings, and no parsing or comparison happens
    /// here.
    /// </summary>
    private string ReservationKeyField;
    private string ReservationTypeField;
    private decimal? RightSizeSectorsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RightSizeSectorsSpecified;
    /// <summary>
    /// Rpm follows the same flag pattern. An assigned 0 is a real value and is written, unlike an
    /// Rpm that was never assigned.
    /// </summary>
    private long? RpmField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpmSpecified;
    private string SerialNumberField;
    private string ShelfField;
    private string ShelfBayField;
    private string ShelfUidField;
    /// <summary>
    /// When the stack-id element is absent from the XML, deserialization leaves StackId null and
    /// StackIdSpecified false.
    /// </summary>
    private long? StackIdField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StackIdSpecified;
    /// <summary>
    /// The four nested info objects are references with no Specified flag. Each is null unless its
    /// element was present, so callers must null-check before reading their members, and a null one
    /// is omitted on serialization.
    /// </summary>
    private StorageSedInfo StorageSedInfoField;
    private StorageSsdInfo StorageSsdInfoField;
    private string VendorField;
    private VirtualMachineDiskInfo VirtualMachineDiskInfoField;
    private VmdiskBackingInfo VmdiskBackingInfoField;
    /// <summary>
    /// Number of bytes per sector
    /// </summary>
    [XmlElement("bytes-per-sector")]
    public int? BytesPerSector {
      get {
        return this.BytesPerSectorField;
      }
      set {
        this.BytesPerSectorField = value;
        // The setter raises the flag even for null. To suppress the element after assigning, set
        // BytesPerSectorSpecified back to false.
        this.BytesPerSectorSpecified = true;
      }
    }
    
    /// <summary>
    /// Disk capacity in sectors.
    /// </summary>
    [XmlElement("capacity-sectors")]
    public decimal? CapacitySectors {
      get {
        return this.CapacitySectorsField;
      }
      set {
        this.CapacitySectorsField = value;
        // Same flag pattern as BytesPerSector. Decimal keeps large whole sector counts exact,
        // where double could round them.
        this.CapacitySectorsSpecified = true;
      }
    }
    
    /// <summary>
    /// Disk carrier ID.
    /// </summary>
    [XmlElement("carrier-id")]
    public string CarrierId {
      get {
        return this.CarrierIdField;
      }
      set {
        this.CarrierIdField = value;
      }
    }
    
    /// <summary>
    /// Disk carrier serialno.
    /// </summary>
    [XmlElement("carrier-serialno")]
    public string CarrierSerialno {
      get {
        return this.CarrierSerialnoField;
      }
      set {
        this.CarrierSerialnoField = value;
      }
    }
    
    /// <summary>
    /// Checksum compatibility.
    /// </summary>
    [XmlElement("checksum-compatibility")]
    public string ChecksumCompatibility {
      get {
        return this.ChecksumCompatibilityField;
      }
      set {
        this.ChecksumCompatibilityField = value;
      }
    }
    
    /// <summary>
    /// Disk cluster name
    /// </summary>
    [XmlElement("disk-cluster-name")]
    public string DiskClusterName {
      get {
        return this.DiskClusterNameField;
      }
      set {
        this.DiskClusterNameField = value;
      }
    }
    
    /// <summary>
    /// Disk type
    /// </summary>
    [XmlElement("disk-type")]
    public string DiskType {
      get {
        return this.DiskTypeField;
      }
      set {
        this.DiskTypeField = value;
      }
    }
    
    /// <summary>
    /// Disk UID
    /// </summary>
    [XmlElement("disk-uid")]
    public string DiskUid {
      get {
        return this.DiskUidField;
      }
      set {
        this.DiskUidField = value;
      }
    }
    
    /// <summary>
    /// Firmware revision
    /// </summary>
    [XmlElement("firmware-revision")]
    public string FirmwareRevision {
      get {
        return this.FirmwareRevisionField;
      }
      set {
        this.FirmwareRevisionField = value;
      }
    }
    
    /// <summary>
    /// Grown defect list count
    /// </summary>
    [XmlElement("grown-defect-list-count")]
    public decimal? GrownDefectListCount {
      get {
        return this.GrownDefectListCountField;
      }
      set {
        this.GrownDefectListCountField = value;
        this.GrownDefectListCountSpecified = true;
      }
    }
    
    /// <summary>
    /// The amount of time since a disk check was last requested.
    /// </summary>
    [XmlElement("health-monitor-time-interval")]
    public decimal? HealthMonitorTimeInterval {
      get {
        return this.HealthMonitorTimeIntervalField;
      }
      set {
        this.HealthMonitorTimeIntervalField = value;
        this.HealthMonitorTimeIntervalSpecified = true;
      }
    }
    
    /// <summary>
    /// Is dynamically qualified flag
    /// </summary>
    [XmlElement("is-dynamically-qualified")]
    public bool? IsDynamicallyQualified {
      get {
        return this.IsDynamicallyQualifiedField;
      }
      set {
        this.IsDynamicallyQualifiedField = value;
        // Because the setter always raises the flag, an assigned false is still sent, which tells
        // an explicit false apart from an omitted element.
        this.IsDynamicallyQualifiedSpecified = true;
      }
    }
    
    /// <summary>
    /// Indicates whether this disk is foreign to the local filer.
    /// </summary>
    [XmlElement("is-foreign")]
    public bool? IsForeign {
      get {
        return this.IsForeignField;
      }
      set {
        this.IsForeignField = value;
        this.IsForeignSpecified = true;
      }
    }
    
    /// <summary>
    /// Flag indicating whether it is multi-disk carrier
    /// </summary>
    [XmlElement("is-multidisk-carrier")]
    public bool? IsMultidiskCarrier {
      get {
        return this.IsMultidiskCarrierField;
      }
      set {
        this.IsMultidiskCarrierField = value;
        this.IsMultidiskCarrierSpecified = true;
      }
    }
    
    /// <summary>
    /// Flag indicating whether it is shared
    /// </summary>
    [XmlElement("is-shared")]
    public bool? IsShared {
      get {
        return this.IsSharedField;
      }
      set {
        this.IsSharedField = value;
        this.IsSharedSpecified = true;
      }
    }
    
    /// <summary>
    /// Media scrub count
    /// </summary>
    [XmlElement("media-scrub-count")]
    public decimal? MediaScrubCount {
      get {
        return this.MediaScrubCountField;
      }
      set {
        this.MediaScrubCountField = value;
        this.MediaScrubCountSpecified = true;
      }
    }
    
    /// <summary>
    /// Time interval since last media scrub.
    /// </summary>
    [XmlElement("media-scrub-last-done-time-interval")]
    public decimal? MediaScrubLastDoneTimeInterval {
      get {
        return this.MediaScrubLastDoneTimeIntervalField;
      }
      set {
        this.MediaScrubLastDoneTimeIntervalField = value;
        // Assigning null here still marks the element as present, the same as the other flagged
        // members.
        this.MediaScrubLastDoneTimeIntervalSpecified = true;
      }
    }
    
    /// <summary>
    /// Disk model
    /// </summary>
    [XmlElement("model")]
    public string Model {
      get {
        return this.ModelField;
      }
      set {
        this.ModelField = value;
      }
    }
    
    /// <summary>
    /// Reservation key
    /// </summary>
    [XmlElement("reservation-key")]
    public string ReservationKey {
      get {
        return this.ReservationKeyField;
      }
      set {
        this.ReservationKeyField = value;
      }
    }
    
    /// <summary>
    /// Reservation type
    /// </summary>
    [XmlElement("reservation-type")]
    public string ReservationType {
      get {
        return this.ReservationTypeField;
      }
      set {
        this.ReservationTypeField = value;
      }
    }
    
    /// <summary>
    /// Right size capacity in sectors.
    /// </summary>
    [XmlElement("right-size-sectors")]
    public decimal? RightSizeSectors {
      get {
        return this.RightSizeSectorsField;
      }
      set {
        this.RightSizeSectorsField = value;
        // Right-size sectors is a separate reading from CapacitySectors, and the two are never
        // compared or reconciled in this class.
        this.RightSizeSectorsSpecified = true;
      }
    }
    
    /// <summary>
    /// Rotational speed (Revolutions per Minute)
    /// </summary>
    [XmlElement("rpm")]
    public long? Rpm {
      get {
        return this.RpmField;
      }
      set {
        this.RpmField = value;
        this.RpmSpecified = true;
      }
    }
    
    /// <summary>
    /// Serial number
    /// </summary>
    [XmlElement("serial-number")]
    public string SerialNumber {
      get {
        return this.SerialNumberField;
      }
      set {
        this.SerialNumberField = value;
      }
    }
    
    /// <summary>
    /// Disk shelf
    /// </summary>
    [XmlElement("shelf")]
    public string Shelf {
      get {
        return this.ShelfField;
      }
      set {
        this.ShelfField = value;
      }
    }
    
    /// <summary>
    /// Disk shelf bay
    /// </summary>
    [XmlElement("shelf-bay")]
    public string ShelfBay {
      get {
        return this.ShelfBayField;
      }
      set {
        this.ShelfBayField = value;
      }
    }
    
    /// <summary>
    /// Disk shelf UID
    /// </summary>
    [XmlElement("shelf-uid")]
    public string ShelfUid {
      get {
        return this.ShelfUidField;
      }
      set {
        this.ShelfUidField = value;
      }
    }
    
    /// <summary>
    /// Stack ID number.  Only valid for SAS shelves in a stack topology.
    /// </summary>
    [XmlElement("stack-id")]
    public long? StackId {
      get {
        return this.StackIdField;
      }
      set {
        this.StackIdField = value;
        // Setting StackId for a disk outside a SAS stack is not prevented here. Whatever is
        // assigned is written.
        this.StackIdSpecified = true;
      }
    }
    
    /// <summary>
    /// If applicable, contains information regarding physical drive's Self Encryption Deployment (SED) state
    /// </summary>
    [XmlElement("storage-sed-info")]
    public StorageSedInfo StorageSedInfo {
      get {
        return this.StorageSedInfoField;
      }
      set {
        // Replacing a nested object swaps the whole reference, and no members are merged with the
        // previous value.
        this.StorageSedInfoField = value;
      }
    }
    
    /// <summary>
    /// If applicable, contains information regarding physical SSD
    /// </summary>
    [XmlElement("storage-ssd-info")]
    public StorageSsdInfo StorageSsdInfo {
      get {
        return this.StorageSsdInfoField;
      }
      set {
        this.StorageSsdInfoField = value;
      }
    }
    
    /// <summary>
    /// Disk vendor
    /// </summary>
    [XmlElement("vendor")]
    public string Vendor {
      get {
        return this.VendorField;
      }
      set {
        this.VendorField = value;
      }
    }
    
    /// <summary>
    /// If applicable, contains information regarding VM Disk
    /// </summary>
    [XmlElement("virtual-machine-disk-info")]
    public VirtualMachineDiskInfo VirtualMachineDiskInfo {
      get {
        return this.VirtualMachineDiskInfoField;
      }
      set {
        // The virtual-disk and backing objects are independent fields, and nothing here requires
        // both to be set together.
        this.VirtualMachineDiskInfoField = value;
      }
    }
    
    /// <summary>
    /// If applicable, contains information regarding VM Disk's physical backing information
    /// </summary>
    [XmlElement("vmdisk-backing-info")]
    public VmdiskBackingInfo VmdiskBackingInfo {
      get {
        return this.VmdiskBackingInfoField;
      }
      set {
        this.VmdiskBackingInfoField = value;
      }
    }
  }
}
