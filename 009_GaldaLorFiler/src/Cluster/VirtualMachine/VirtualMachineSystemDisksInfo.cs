/*
 * Carries one record of disk attributes as a virtual-machine-system-disks-info element, flattening
 * the disk, its backing adapter, backing device, backing store and iSCSI target into a single
 * level of child elements. Strings are written only when not null. The three decimal capacities
 * and the long partition number each carry a Specified flag that their setters raise. Nothing ties
 * the groups together: the class stores whatever combination the XML holds, whatever the store
 * type says.
 */
namespace GaldaLor.Filer.Cluster.VirtualMachine
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("virtual-machine-system-disks-info")]
    public partial class VirtualMachineSystemDisksInfo : global::GaldaLor.NaSerializable
    {
        private string NodeField;
        /// <summary>
        /// VmdiskAreaName, like every string member here, is left out of the XML while null and
        /// stays null after reading if its element is missing.
        /// </summary>
        private string VmdiskAreaNameField;
        /// <summary>
        /// The four backing-adapter strings travel as separate sibling elements; the class neither
        /// groups nor validates them, so a partial set is kept as it is.
        /// </summary>
        private string VmdiskBackingAdapterDeviceField;
        private string VmdiskBackingAdapterDriverField;
        private string VmdiskBackingAdapterModelField;
        /// <summary>
        /// The PCI value is held as a string, so its text format is whatever the XML contains;
        /// nothing here parses it.
        /// </summary>
        private string VmdiskBackingAdapterPciField;
        private string VmdiskBackingDeviceAddressField;
        /// <summary>
        /// Capacities use decimal, which holds whole numbers far above long.MaxValue (about
        /// 9.2e18), up to about 7.9e28, so a very large value read from XML does not overflow.
        /// </summary>
        private global::System.Nullable<decimal> VmdiskBackingDeviceCapacityField;
        /// <summary>
        /// Each Specified flag in this class is hidden from the XML by XmlIgnore and tells the
        /// serializer whether to write its paired element; the setters raise it on any assignment,
        /// including null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskBackingDeviceCapacitySpecified;
        /// <summary>
        /// The partition is a nullable long rather than a decimal, so a reply value beyond the long
        /// range fails to deserialize.
        /// </summary>
        private global::System.Nullable<long> VmdiskBackingDevicePartitionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskBackingDevicePartitionSpecified;
        private string VmdiskBackingDeviceUuidField;
        /// <summary>
        /// The backing-store capacity is a value apart from the backing-device capacity and from
        /// VmdiskCapacity; nothing here keeps any of the three consistent with the others.
        /// </summary>
        private global::System.Nullable<decimal> VmdiskBackingStoreCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskBackingStoreCapacitySpecified;
        /// <summary>
        /// The NAS path and the store type are independent strings, so a record can carry a path
        /// whatever the type says.
        /// </summary>
        private string VmdiskBackingStoreNasPathField;
        private string VmdiskBackingStoreTypeField;
        /// <summary>
        /// Both iSCSI target strings are kept even when other fields point elsewhere; deciding
        /// which ones matter is left to the caller.
        /// </summary>
        private string VmdiskBackingTargetIscsiAddressField;
        private string VmdiskBackingTargetIscsiNameField;
        /// <summary>
        /// VmdiskCapacity follows the same decimal-plus-flag pattern as the backing capacities; an
        /// unset value is null and is not written.
        /// </summary>
        private global::System.Nullable<decimal> VmdiskCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskCapacitySpecified;
        /// <summary>
        /// The file name, disk name, serial number and disk type are free text with no format check
        /// here.
        /// </summary>
        private string VmdiskFileNameField;
        private string VmdiskNameField;
        private string VmdiskSerialNumberField;
        private string VmdiskTypeField;
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-area-name")]
        public string VmdiskAreaName {
            get {
                return this.VmdiskAreaNameField;
            }
            set {
                this.VmdiskAreaNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-adapter-device")]
        public string VmdiskBackingAdapterDevice {
            get {
                return this.VmdiskBackingAdapterDeviceField;
            }
            set {
                this.VmdiskBackingAdapterDeviceField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-adapter-driver")]
        public string VmdiskBackingAdapterDriver {
            get {
                return this.VmdiskBackingAdapterDriverField;
            }
            set {
                this.VmdiskBackingAdapterDriverField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-adapter-model")]
        public string VmdiskBackingAdapterModel {
            get {
                return this.VmdiskBackingAdapterModelField;
            }
            set {
                this.VmdiskBackingAdapterModelField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-adapter-pci")]
        public string VmdiskBackingAdapterPci {
            get {
                return this.VmdiskBackingAdapterPciField;
            }
            set {
                this.VmdiskBackingAdapterPciField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-device-address")]
        public string VmdiskBackingDeviceAddress {
            get {
                return this.VmdiskBackingDeviceAddressField;
            }
            set {
                this.VmdiskBackingDeviceAddressField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-device-capacity")]
        public global::System.Nullable<decimal> VmdiskBackingDeviceCapacity {
            get {
                return this.VmdiskBackingDeviceCapacityField;
            }
            set {
                this.VmdiskBackingDeviceCapacityField = value;
                // Because the flag is raised inside the setter, code that builds a record by hand
                // gets the capacity written without touching the flag.
                this.VmdiskBackingDeviceCapacitySpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-device-partition")]
        public global::System.Nullable<long> VmdiskBackingDevicePartition {
            get {
                return this.VmdiskBackingDevicePartitionField;
            }
            set {
                this.VmdiskBackingDevicePartitionField = value;
                // Assigning null here still sets the flag; reset
                // VmdiskBackingDevicePartitionSpecified to false to keep the element out.
                this.VmdiskBackingDevicePartitionSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-device-uuid")]
        public string VmdiskBackingDeviceUuid {
            get {
                return this.VmdiskBackingDeviceUuidField;
            }
            set {
                this.VmdiskBackingDeviceUuidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-store-capacity")]
        public global::System.Nullable<decimal> VmdiskBackingStoreCapacity {
            get {
                return this.VmdiskBackingStoreCapacityField;
            }
            set {
                this.VmdiskBackingStoreCapacityField = value;
                this.VmdiskBackingStoreCapacitySpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-store-nas-path")]
        public string VmdiskBackingStoreNasPath {
            get {
                return this.VmdiskBackingStoreNasPathField;
            }
            set {
                this.VmdiskBackingStoreNasPathField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-store-type")]
        public string VmdiskBackingStoreType {
            get {
                return this.VmdiskBackingStoreTypeField;
            }
            set {
                this.VmdiskBackingStoreTypeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-target-iscsi-address")]
        public string VmdiskBackingTargetIscsiAddress {
            get {
                return this.VmdiskBackingTargetIscsiAddressField;
            }
            set {
                this.VmdiskBackingTargetIscsiAddressField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-target-iscsi-name")]
        public string VmdiskBackingTargetIscsiName {
            get {
                return this.VmdiskBackingTargetIscsiNameField;
            }
            set {
                this.VmdiskBackingTargetIscsiNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-capacity")]
        public global::System.Nullable<decimal> VmdiskCapacity {
            get {
                return this.VmdiskCapacityField;
            }
            set {
                this.VmdiskCapacityField = value;
                // After deserialization the flag is true exactly when vmdisk-capacity appeared,
                // since it otherwise keeps its default of false.
                this.VmdiskCapacitySpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-file-name")]
        public string VmdiskFileName {
            get {
                return this.VmdiskFileNameField;
            }
            set {
                this.VmdiskFileNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-name")]
        public string VmdiskName {
            get {
                return this.VmdiskNameField;
            }
            set {
                this.VmdiskNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-serial-number")]
        public string VmdiskSerialNumber {
            get {
                return this.VmdiskSerialNumberField;
            }
            set {
                this.VmdiskSerialNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-type")]
        public string VmdiskType {
            get {
                return this.VmdiskTypeField;
            }
            set {
                this.VmdiskTypeField = value;
            }
        }
    }
}
