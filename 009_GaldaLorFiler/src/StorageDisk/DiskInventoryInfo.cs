/*
 * Holds one disk's inventory record: identity strings such as serial number, model, vendor and
 * uid, and location strings for shelf, bay and carrier. It also carries numeric counts and sizes,
 * four flags, and nested StorageSedInfo, StorageSsdInfo, VirtualMachineDiskInfo and
 * VmdiskBackingInfo objects. Thirteen values follow XmlSerializer's Specified convention: each has
 * a public flag its setter raises. The serializer writes the element only while that flag is true
 * and sets the flag when it reads the element. Strings and nested objects have no flag and are
 * left out when null.
 */
namespace GaldaLor.Filer.StorageDisk {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("disk-inventory-info")]
    public partial class DiskInventoryInfo : NaSerializable {
        /// <summary>
        /// Marked XmlIgnore so it never appears as an element itself; it only gates whether
        /// bytes-per-sector is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BytesPerSectorSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CapacitySectorsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GrownDefectListCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HealthMonitorTimeIntervalSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDynamicallyQualifiedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsForeignSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMultidiskCarrierSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSharedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MediaScrubCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MediaScrubLastDoneTimeIntervalSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RightSizeSectorsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpmSpecified;
        /// <summary>
        /// Last of the thirteen flags. Each pairs with the property whose name it extends, and the
        /// serializer matches them by that name alone, so renaming either side silently breaks the
        /// pairing.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StackIdSpecified;
        
        /// <summary>
        /// An int, unlike the sector and count fields below, which are decimal.
        /// </summary>
        private int? bytesPerSectorField;
        
        /// <summary>
        /// decimal keeps whole numbers up to about 7.9 × 10^28, far past the long limit of about
        /// 9.2 × 10^18, so large values read without overflow. Arithmetic with BytesPerSector lifts
        /// to decimal?: 1000 × 512 gives 512000, while null on either side gives null.
        /// </summary>
        private decimal? capacitySectorsField;
        
        private string carrierIdField;
        
        private string carrierSerialnoField;

        /// <summary>
        /// Text only; no compatibility rule is evaluated here.
        /// </summary>
        private string checksumCompatibilityField;
        
        private string diskClusterNameField;
        
        private string diskTypeField;
        
        /// <summary>
        /// An opaque string; nothing here parses or validates it.
        /// </summary>
        private string diskUidField;
        
        private string firmwareRevisionField;
        
        /// <summary>
        /// Uses decimal? like the sector fields, so any integer size in the reply fits; an absent
        /// element leaves null and its flag false.
        /// </summary>
        private decimal? grownDefectListCountField;
        
        /// <summary>
        /// No unit is attached in the code; interval values are plain decimals as read.
        /// </summary>
        private decimal? healthMonitorTimeIntervalField;
        
        /// <summary>
        /// Each of the four bool? fields pairs with a Specified flag, so an unset one is left out
        /// entirely instead of being written as false.
        /// </summary>
        private bool? isDynamicallyQualifiedField;
        
        private bool? isForeignField;
        
        private bool? isMultidiskCarrierField;
        
        private bool? isSharedField;
        
        private decimal? mediaScrubCountField;
        
        private decimal? mediaScrubLastDoneTimeIntervalField;
        
        private string modelField;
        
        /// <summary>
        /// Reservation key and type are separate strings with no link enforced between them.
        /// </summary>
        private string reservationKeyField;
        
        private string reservationTypeField;
        
        /// <summary>
        /// Decimal like CapacitySectors; nothing here relates the two sizes or checks one against
        /// the other.
        /// </summary>
        private decimal? rightSizeSectorsField;
        
        private long? rpmField;
        
        private string serialNumberField;
        
        /// <summary>
        /// Shelf, bay and uid are strings, so bay "10" sorts before "2" in string order; parse to a
        /// number before ordering.
        /// </summary>
        private string shelfField;
        
        private string shelfBayField;
        
        private string shelfUidField;
        
        private long? stackIdField;
        
        /// <summary>
        /// Nested objects carry no Specified flag; a null leaves the element out, and an absent
        /// element leaves null.
        /// </summary>
        private GaldaLor.Filer.StorageDisk.StorageSedInfo storageSedInfoField;
        
        private GaldaLor.Filer.Disk.StorageSsdInfo storageSsdInfoField;
        
        private string vendorField;
        
        private GaldaLor.Filer.StorageDisk.VirtualMachineDiskInfo virtualMachineDiskInfoField;

        private GaldaLor.Filer.StorageDisk.VmdiskBackingInfo vmdiskBackingInfoField;

        [System.Xml.Serialization.XmlElementAttribute("bytes-per-sector")]
        public int? BytesPerSector {
            get {
                return this.bytesPerSectorField;
            }
            set {
                this.bytesPerSectorField = value;
                // Raised on any assignment, null included, so bytes-per-sector stays in the output
                // until BytesPerSectorSpecified is reset by hand.
                BytesPerSectorSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("capacity-sectors")]
        public decimal? CapacitySectors {
            get {
                return this.capacitySectorsField;
            }
            set {
                this.capacitySectorsField = value;
                // Same assign-then-flag order as every flagged setter; reading the element also
                // sets the flag through the serializer.
                CapacitySectorsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("carrier-id")]
        public string CarrierId {
            get {
                return this.carrierIdField;
            }
            set {
                this.carrierIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("carrier-serialno")]
        public string CarrierSerialno {
            get {
                return this.carrierSerialnoField;
            }
            set {
                this.carrierSerialnoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("checksum-compatibility")]
        public string ChecksumCompatibility {
            get {
                return this.checksumCompatibilityField;
            }
            set {
                this.checksumCompatibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk-cluster-name")]
        public string DiskClusterName {
            get {
                return this.diskClusterNameField;
            }
            set {
                this.diskClusterNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk-type")]
        public string DiskType {
            get {
                return this.diskTypeField;
            }
            set {
                this.diskTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk-uid")]
        public string DiskUid {
            get {
                return this.diskUidField;
            }
            set {
                this.diskUidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("firmware-revision")]
        public string FirmwareRevision {
            get {
                return this.firmwareRevisionField;
            }
            set {
                this.firmwareRevisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("grown-defect-list-count")]
        public decimal? GrownDefectListCount {
            get {
                return this.grownDefectListCountField;
            }
            set {
                this.grownDefectListCountField = value;
                // Assigning zero still raises the flag, so a zero count is written explicitly
                // rather than omitted.
                GrownDefectListCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("health-monitor-time-interval")]
        public decimal? HealthMonitorTimeInterval {
            get {
                return this.healthMonitorTimeIntervalField;
            }
            set {
                this.healthMonitorTimeIntervalField = value;
                HealthMonitorTimeIntervalSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-dynamically-qualified")]
        public bool? IsDynamicallyQualified {
            get {
                return this.isDynamicallyQualifiedField;
            }
            set {
                this.isDynamicallyQualifiedField = value;
                // Assigning false raises the flag too, so false goes out as an explicit value
                // rather than being dropped.
                IsDynamicallyQualifiedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-foreign")]
        public bool? IsForeign {
            get {
                return this.isForeignField;
            }
            set {
                this.isForeignField = value;
                IsForeignSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-multidisk-carrier")]
        public bool? IsMultidiskCarrier {
            get {
                return this.isMultidiskCarrierField;
            }
            set {
                this.isMultidiskCarrierField = value;
                IsMultidiskCarrierSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-shared")]
        public bool? IsShared {
            get {
                return this.isSharedField;
            }
            set {
                this.isSharedField = value;
                IsSharedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("media-scrub-count")]
        public decimal? MediaScrubCount {
            get {
                return this.mediaScrubCountField;
            }
            set {
                this.mediaScrubCountField = value;
                MediaScrubCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("media-scrub-last-done-time-interval")]
        public decimal? MediaScrubLastDoneTimeInterval {
            get {
                return this.mediaScrubLastDoneTimeIntervalField;
            }
            set {
                this.mediaScrubLastDoneTimeIntervalField = value;
                MediaScrubLastDoneTimeIntervalSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("model")]
        public string Model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reservation-key")]
        public string ReservationKey {
            get {
                return this.reservationKeyField;
            }
            set {
                this.reservationKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reservation-type")]
        public string ReservationType {
            get {
                return this.reservationTypeField;
            }
            set {
                this.reservationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("right-size-sectors")]
        public decimal? RightSizeSectors {
            get {
                return this.rightSizeSectorsField;
            }
            set {
                this.rightSizeSectorsField = value;
                // Once set, right-size-sectors is emitted even if later reassigned to null, unless
                // the flag is cleared.
                RightSizeSectorsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rpm")]
        public long? Rpm {
            get {
                return this.rpmField;
            }
            set {
                this.rpmField = value;
                // Note that rpm is a long here, while CoolingElementInfo keeps its own rpm as an
                // int; the two are unrelated fields.
                RpmSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("shelf")]
        public string Shelf {
            get {
                return this.shelfField;
            }
            set {
                this.shelfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("shelf-bay")]
        public string ShelfBay {
            get {
                return this.shelfBayField;
            }
            set {
                this.shelfBayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("shelf-uid")]
        public string ShelfUid {
            get {
                return this.shelfUidField;
            }
            set {
                this.shelfUidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stack-id")]
        public long? StackId {
            get {
                return this.stackIdField;
            }
            set {
                this.stackIdField = value;
                // The last of the flagged setters, following the same pattern as the other twelve.
                StackIdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("storage-sed-info")]
        public GaldaLor.Filer.StorageDisk.StorageSedInfo StorageSedInfo {
            get {
                return this.storageSedInfoField;
            }
            set {
                this.storageSedInfoField = value;
            }
        }
        
        /// <summary>
        /// This type comes from GaldaLor.Filer.Disk, unlike the sibling nested types, which come from
        /// GaldaLor.Filer.StorageDisk.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("storage-ssd-info")]
        public GaldaLor.Filer.Disk.StorageSsdInfo StorageSsdInfo {
            get {
                return this.storageSsdInfoField;
            }
            set {
                this.storageSsdInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vendor")]
        public string Vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
        
        /// <summary>
        /// The virtual-machine and backing objects are independent; both, one or neither may be
        /// present in a record.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("virtual-machine-disk-info")]
        public GaldaLor.Filer.StorageDisk.VirtualMachineDiskInfo VirtualMachineDiskInfo {
            get {
                return this.virtualMachineDiskInfoField;
            }
            set {
                this.virtualMachineDiskInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-info")]
        public GaldaLor.Filer.StorageDisk.VmdiskBackingInfo VmdiskBackingInfo {
            get {
                return this.vmdiskBackingInfoField;
            }
            set {
                this.vmdiskBackingInfoField = value;
            }
        }
    }
}
