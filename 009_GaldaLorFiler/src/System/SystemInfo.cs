namespace GaldaLor.Filer.System {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the system-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("system-info")]
    public partial class SystemInfo : NaSerializable {
        private String BackplanePartNumberField;
        private String BackplaneRevisionField;
        private String BackplaneSerialNumberField;
        private Nullable<Int64> BoardSpeedField;
        private String BoardTypeField;
        private String ControllerAddressField;
        private String CpuFirmwareReleaseField;
        private String CpuMicrocodeVersionField;
        private String CpuPartNumberField;
        private String CpuProcessorIdField;
        private String CpuProcessorTypeField;
        private String CpuRevisionField;
        private String CpuSerialNumberField;
        private Nullable<Decimal> MaximumAggregateSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumAggregateSizeSpecified;
        private Nullable<Int64> MaximumFlexibleVolumeCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumFlexibleVolumeCountSpecified;
        private Nullable<Decimal> MaximumFlexibleVolumeSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumFlexibleVolumeSizeSpecified;
        private Nullable<Int64> MemorySizeField;
        private Nullable<Int64> NumberOfProcessorsField;
        private String PartnerSystemIdField;
        private String PartnerSystemNameField;
        private String PartnerSystemSerialNumberField;
        private String ProdTypeField;
        private String StorageConfigurationField;
        private Nullable<Boolean> SupportsRaidArrayField;
        private String SystemIdField;
        private String SystemMachineTypeField;
        private String SystemModelField;
        private String SystemNameField;
        private String SystemRevisionField;
        private String SystemSerialNumberField;
        private String VendorIdField;
        private VmSystemDisks VmSystemDisksField;
        private VmhostInfo VmhostInfoField;

        /// <summary>
        /// Initializes a new instance of the SystemInfo class.
        /// </summary>
        public SystemInfo() {
        }

        /// <summary>
        /// Gets or sets the backplane-part-number value for this system-info.
        /// </summary>
        [XmlElement("backplane-part-number")]
        public String BackplanePartNumber {
            // Part, revision and serial numbers are kept as strings, so leading zeros and letters
            // arrive unchanged.
            get { return BackplanePartNumberField; }
            set { this.BackplanePartNumberField = value; }
        }
        /// <summary>
        /// Gets or sets the backplane-revision value for this system-info.
        /// </summary>
        [XmlElement("backplane-revision")]
        public String BackplaneRevision {
            get { return BackplaneRevisionField; }
            set { this.BackplaneRevisionField = value; }
        }
        /// <summary>
        /// Gets or sets the backplane-serial-number value for this system-info.
        /// </summary>
        [XmlElement("backplane-serial-number")]
        public String BackplaneSerialNumber {
            get { return BackplaneSerialNumberField; }
            set { this.BackplaneSerialNumberField = value; }
        }
        /// <summary>
        /// Gets or sets the board-speed value for this system-info.
        /// </summary>
        [XmlElement("board-speed")]
        public Nullable<Int64> BoardSpeed {
            // Unlike the maximum-* members, this setter sets no Specified flag, so assigning it
            // never changes whether the element is written.
            get { return BoardSpeedField; }
            set { this.BoardSpeedField = value; }
        }
        /// <summary>
        /// Gets or sets the board-type value for this system-info.
        /// </summary>
        [XmlElement("board-type")]
        public String BoardType {
            get { return BoardTypeField; }
            set { this.BoardTypeField = value; }
        }
        /// <summary>
        /// Gets or sets the controller-address value for this system-info.
        /// </summary>
        [XmlElement("controller-address")]
        public String ControllerAddress {
            get { return ControllerAddressField; }
            set { this.ControllerAddressField = value; }
        }
        /// <summary>
        /// Gets or sets the cpu-firmware-release value for this system-info.
        /// </summary>
        [XmlElement("cpu-firmware-release")]
        public String CpuFirmwareRelease {
            get { return CpuFirmwareReleaseField; }
            set { this.CpuFirmwareReleaseField = value; }
        }
        /// <summary>
        /// Gets or sets the cpu-microcode-version value for this system-info.
        /// </summary>
        [XmlElement("cpu-microcode-version")]
        public String CpuMicrocodeVersion {
            get { return CpuMicrocodeVersionField; }
            set { this.CpuMicrocodeVersionField = value; }
        }
        /// <summary>
        /// Gets or sets the cpu-part-number value for this system-info.
        /// </summary>
        [XmlElement("cpu-part-number")]
        public String CpuPartNumber {
            get { return CpuPartNumberField; }
            set { this.CpuPartNumberField = value; }
        }
        /// <summary>
        /// Gets or sets the cpu-processor-id value for this system-info.
        /// </summary>
        [XmlElement("cpu-processor-id")]
        public String CpuProcessorId {
            get { return CpuProcessorIdField; }
            set { this.CpuProcessorIdField = value; }
        }
        /// <summary>
        /// Gets or sets the cpu-processor-type value for this system-info.
        /// </summary>
        [XmlElement("cpu-processor-type")]
        public String CpuProcessorType {
            get { return CpuProcessorTypeField; }
            set { this.CpuProcessorTypeField = value; }
        }
        /// <summary>
        /// Gets or sets the cpu-revision value for this system-info.
        /// </summary>
        [XmlElement("cpu-revision")]
        public String CpuRevision {
            get { return CpuRevisionField; }
            set { this.CpuRevisionField = value; }
        }
        /// <summary>
        /// Gets or sets the cpu-serial-number value for this system-info.
        /// </summary>
        [XmlElement("cpu-serial-number")]
        public String CpuSerialNumber {
            get { return CpuSerialNumberField; }
            set { this.CpuSerialNumberField = value; }
        }
        /// <summary>
        /// Gets or sets the maximum-aggregate-size value for this system-info.
        /// </summary>
        [XmlElement("maximum-aggregate-size")]
        public Nullable<Decimal> MaximumAggregateSize {
            // Decimal reads digit strings beyond the Int64 range, for example
            // 9,223,372,036,854,775,808. The Int64 members of this record would fail to read that
            // value.
            get { return MaximumAggregateSizeField; }
            set {
                // Any assignment, null included, sets the Specified flag that the serializer
                // checks before writing this element. This setter never clears the flag.
                this.MaximumAggregateSizeField = value;
                MaximumAggregateSizeSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the maximum-flexible-volume-count value for this system-info.
        /// </summary>
        [XmlElement("maximum-flexible-volume-count")]
        public Nullable<Int64> MaximumFlexibleVolumeCount {
            // Int64 count. A value above 9,223,372,036,854,775,807 fails when the record is read.
            get { return MaximumFlexibleVolumeCountField; }
            set {
                // Setting null here still marks the element as specified. Only the maximum-*
                // members of this record touch a Specified flag.
                this.MaximumFlexibleVolumeCountField = value;
                MaximumFlexibleVolumeCountSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the maximum-flexible-volume-size value for this system-info.
        /// </summary>
        [XmlElement("maximum-flexible-volume-size")]
        public Nullable<Decimal> MaximumFlexibleVolumeSize {
            // Decimal for the same reason as maximum-aggregate-size.
            get { return MaximumFlexibleVolumeSizeField; }
            set {
                // Same pattern as maximum-aggregate-size: every assignment sets the flag, and
                // nothing in this setter resets it.
                this.MaximumFlexibleVolumeSizeField = value;
                MaximumFlexibleVolumeSizeSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the memory-size value for this system-info.
        /// </summary>
        [XmlElement("memory-size")]
        public Nullable<Int64> MemorySize {
            // Int64 with no Specified flag. Reading a value outside the Int64 range fails instead
            // of clamping.
            get { return MemorySizeField; }
            set { this.MemorySizeField = value; }
        }
        /// <summary>
        /// Gets or sets the number-of-processors value for this system-info.
        /// </summary>
        [XmlElement("number-of-processors")]
        public Nullable<Int64> NumberOfProcessors {
            get { return NumberOfProcessorsField; }
            set { this.NumberOfProcessorsField = value; }
        }
        /// <summary>
        /// Gets or sets the partner-system-id value for this system-info.
        /// </summary>
        [XmlElement("partner-system-id")]
        public String PartnerSystemId {
            // The partner-system members are plain strings. A missing element reads back as null.
            get { return PartnerSystemIdField; }
            set { this.PartnerSystemIdField = value; }
        }
        /// <summary>
        /// Gets or sets the partner-system-name value for this system-info.
        /// </summary>
        [XmlElement("partner-system-name")]
        public String PartnerSystemName {
            get { return PartnerSystemNameField; }
            set { this.PartnerSystemNameField = value; }
        }
        /// <summary>
        /// Gets or sets the partner-system-serial-number value for this system-info.
        /// </summary>
        [XmlElement("partner-system-serial-number")]
        public String PartnerSystemSerialNumber {
            get { return PartnerSystemSerialNumberField; }
            set { this.PartnerSystemSerialNumberField = value; }
        }
        /// <summary>
        /// Gets or sets the prod-type value for this system-info.
        /// </summary>
        [XmlElement("prod-type")]
        public String ProdType {
            get { return ProdTypeField; }
            set { this.ProdTypeField = value; }
        }
        /// <summary>
        /// Gets or sets the storage-configuration value for this system-info.
        /// </summary>
        [XmlElement("storage-configuration")]
        public String StorageConfiguration {
            get { return StorageConfigurationField; }
            set { this.StorageConfigurationField = value; }
        }
        /// <summary>
        /// Gets or sets the supports-raid-array value for this system-info.
        /// </summary>
        [XmlElement("supports-raid-array")]
        public Nullable<Boolean> SupportsRaidArray {
            // Read and written as xs:boolean. Text is "true" or "false" on output, and "1" or "0"
            // are also accepted on input.
            get { return SupportsRaidArrayField; }
            set { this.SupportsRaidArrayField = value; }
        }
        /// <summary>
        /// Gets or sets the system-id value for this system-info.
        /// </summary>
        [XmlElement("system-id")]
        public String SystemId {
            get { return SystemIdField; }
            set { this.SystemIdField = value; }
        }
        /// <summary>
        /// Gets or sets the system-machine-type value for this system-info.
        /// </summary>
        [XmlElement("system-machine-type")]
        public String SystemMachineType {
            get { return SystemMachineTypeField; }
            set { this.SystemMachineTypeField = value; }
        }
        /// <summary>
        /// Gets or sets the system-model value for this system-info.
        /// </summary>
        [XmlElement("system-model")]
        public String SystemModel {
            get { return SystemModelField; }
            set { this.SystemModelField = value; }
        }
        /// <summary>
        /// Gets or sets the system-name value for this system-info.
        /// </summary>
        [XmlElement("system-name")]
        public String SystemName {
            get { return SystemNameField; }
            set { this.SystemNameField = value; }
        }
        /// <summary>
        /// Gets or sets the system-revision value for this system-info.
        /// </summary>
        [XmlElement("system-revision")]
        public String SystemRevision {
            get { return SystemRevisionField; }
            set { this.SystemRevisionField = value; }
        }
        /// <summary>
        /// Gets or sets the system-serial-number value for this system-info.
        /// </summary>
        [XmlElement("system-serial-number")]
        public String SystemSerialNumber {
            get { return SystemSerialNumberField; }
            set { this.SystemSerialNumberField = value; }
        }
        /// <summary>
        /// Gets or sets the vendor-id value for this system-info.
        /// </summary>
        [XmlElement("vendor-id")]
        public String VendorId {
            get { return VendorIdField; }
            set { this.VendorIdField = value; }
        }
        /// <summary>
        /// Gets or sets the vm-system-disks value for this system-info.
        /// </summary>
        [XmlElement("vm-system-disks")]
        public VmSystemDisks VmSystemDisks {
            // Nested record. A null reference leaves the whole vm-system-disks element out.
            get { return VmSystemDisksField; }
            set { this.VmSystemDisksField = value; }
        }
        /// <summary>
        /// Gets or sets the vmhost-info value for this system-info.
        /// </summary>
        [XmlElement("vmhost-info")]
        public VmhostInfo VmhostInfo {
            // Nested record written as one vmhost-info element. It is omitted when null.
            get { return VmhostInfoField; }
            set { this.VmhostInfoField = value; }
        }
    }
}
