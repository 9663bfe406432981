using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
    /// <summary>
    /// <para>The
    /// <code>storage-shelf-info</code>
    /// element is an individual storage
    /// shelf.</para>
    ///</summary>
    [XmlRoot("storage-shelf-info")]
    public partial class StorageShelfInfo : NaSerializable
    {
        private string ConnectionTypeField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfCoolingFanInfo[] CoolingFansField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfCurrentSensorInfo[] CurrentSensorsField;
        private string DiskCountField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfFcPortInfo[] FcPortsField;
        private bool? IsLocalAttachField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLocalAttachSpecified;
        private string ModuleTypeField;
        private string OpStatusField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfPathInfo[] PathsField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfPowerSupplyUnitInfo[] PowerSupplyUnitsField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfSasPortInfo[] SasPortsField;
        private string SerialNumberField;
        private string ShelfField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfBayInfo[] ShelfBaysField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfErrorInfo[] ShelfErrorsField;
        private string ShelfIdField;
        private string ShelfModelField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfModuleInfo[] ShelfModulesField;
        private string ShelfUidField;
        private string StackIdField;
        private string StateField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfTemperatureSensorInfo[] TemperatureSensorsField;
        private string VendorNameField;
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfVoltageSensorInfo[] VoltageSensorsField;
        /// <summary>
        /// <para>Specifies the type of attachment the shelf is
        /// connected to, for example,
        /// <code>FC-AL</code>
        /// or
        /// <code>SAS</code>.</para>
        ///</summary>
        [XmlElement("connection-type")]
        public string ConnectionType
        {
            // Kept as free text, so any attachment name the system reports passes through without
            // being mapped to a fixed set such as FC-AL or SAS.
            get { return ConnectionTypeField; }
            set { ConnectionTypeField = value; }
        }
    
        /// <summary>
        /// <para>Information about the Cooling Fans.</para>
        ///</summary>
        [XmlArrayItem("storage-shelf-cooling-fan-info")]
        [XmlArray("cooling-fans")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfCoolingFanInfo[] CoolingFans
        {
            // XmlSerializer reads one storage-shelf-cooling-fan-info child per entry inside the
            // cooling-fans wrapper. With no wrapper in the response the setter is never called; an
            // empty wrapper gives a zero-length array. Callers should handle both cases.
            get { return CoolingFansField; }
            set { CoolingFansField = value; }
        }
    
        /// <summary>
        /// <para>Information about the Current sensors.</para>
        ///</summary>
        [XmlArray("current-sensors")]
        [XmlArrayItem("storage-shelf-current-sensor-info")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfCurrentSensorInfo[] CurrentSensors
        {
            // Same wrapper and item rule as the other shelf lists: an absent current-sensors
            // element and an empty one are read differently.
            get { return CurrentSensorsField; }
            set { CurrentSensorsField = value; }
        }
    
        /// <summary>
        /// <para>Number of disks in the shelf.</para>
        ///</summary>
        [XmlElement("disk-count")]
        public string DiskCount
        {
            // The count arrives as text, so parse it before doing any arithmetic with it.
            get { return DiskCountField; }
            set { DiskCountField = value; }
        }
    
        /// <summary>
        /// <para>Information about the fibre channel ports on the storage shelf.</para>
        ///</summary>
        [XmlArray("fc-ports")]
        [XmlArrayItem("storage-shelf-fc-port-info")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfFcPortInfo[] FcPorts
        {
            // Holds only fibre channel ports; SAS ports come separately in SasPorts, so a shelf
            // may fill one list and leave the other unset.
            get { return FcPortsField; }
            set { FcPortsField = value; }
        }
    
        /// <summary>
        /// <para>Indicates the attachment type of the storage
        /// shelf to the controller. If this field is
        /// 'true', then it directly connected to the
        /// controller. If this field is 'false', then it
        /// is not directly connected and the "stack-id"
        /// field will have a value specifying the stack
        /// group.</para>
        ///</summary>
        [XmlElement("is-local-attach")]
        public bool? IsLocalAttach
        {
            // Deserialization calls the setter only when is-local-attach is present. Otherwise the
            // value is not assigned, which is not the same as false.
            get { return IsLocalAttachField; }
            // Every assignment also sets IsLocalAttachSpecified, and nothing shown lowers it
            // again.
            set { IsLocalAttachField = value; IsLocalAttachSpecified = true;  }
        }
    
        /// <summary>
        /// <para>The physical ESH or IOM module that the
        /// shelf uses to communicate with the
        /// controller.
        /// This value can be either
        /// <code>esh</code> or
        /// <code>iom</code>.</para>
        ///</summary>
        [XmlElement("module-type")]
        public string ModuleType
        {
            get { return ModuleTypeField; }
            set { ModuleTypeField = value; }
        }
    
        /// <summary>
        /// <para>Specifies the current operational status of the
        /// shelf.</para>
        ///</summary>
        [XmlElement("op-status")]
        public string OpStatus
        {
            get { return OpStatusField; }
            set { OpStatusField = value; }
        }
    
        /// <summary>
        /// <para>Information about the paths in the storage
        /// shelf.</para>
        ///</summary>
        [XmlArrayItem("storage-shelf-path-info")]
        [XmlArray("paths")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfPathInfo[] Paths
        {
            // Element names are matched exactly, so paths and storage-shelf-path-info must keep
            // this spelling and case.
            get { return PathsField; }
            set { PathsField = value; }
        }
    
        /// <summary>
        /// <para>Information about the Power supply modules.</para>
        ///</summary>
        [XmlArray("power-supply-units")]
        [XmlArrayItem("storage-shelf-power-supply-unit-info")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfPowerSupplyUnitInfo[] PowerSupplyUnits
        {
            get { return PowerSupplyUnitsField; }
            set { PowerSupplyUnitsField = value; }
        }
    
        /// <summary>
        /// <para>Information about the SAS ports on the storage
        /// shelf.</para>
        ///</summary>
        [XmlArray("sas-ports")]
        [XmlArrayItem("storage-shelf-sas-port-info")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfSasPortInfo[] SasPorts
        {
            get { return SasPortsField; }
            set { SasPortsField = value; }
        }
    
        /// <summary>
        /// <para>Shelf serial number.</para>
        ///</summary>
        [XmlElement("serial-number")]
        public string SerialNumber
        {
            // Kept as text; compare serial numbers as strings, because a numeric parse would drop
            // leading zeros.
            get { return SerialNumberField; }
            set { SerialNumberField = value; }
        }
    
        /// <summary>
        /// <para>Unique number to identify a shelf on the
        /// system. For some shelves, this number is set
        /// through the dip-switch on the shelves.</para>
        ///</summary>
        [XmlElement("shelf")]
        public string Shelf
        {
            // Shelf and ShelfId are read from different elements (shelf and shelf-id) and nothing
            // here ties them together, so do not assume they match.
            get { return ShelfField; }
            set { ShelfField = value; }
        }
    
        /// <summary>
        /// <para>Information about the shelf bays.</para>
        ///</summary>
        [XmlArray("shelf-bays")]
        [XmlArrayItem("storage-shelf-bay-info")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfBayInfo[] ShelfBays
        {
            get { return ShelfBaysField; }
            set { ShelfBaysField = value; }
        }
    
        /// <summary>
        /// <para>Information about the errors in the storage
        /// shelf.</para>
        ///</summary>
        [XmlArray("shelf-errors")]
        [XmlArrayItem("storage-shelf-error-info")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfErrorInfo[] ShelfErrors
        {
            get { return ShelfErrorsField; }
            set { ShelfErrorsField = value; }
        }
    
        /// <summary>
        /// <para>The dip switch number set on the shelf to
        /// identify it in a configurable system. If
        /// there are more than one controller (or node)
        /// systems, the shelf ID is statically set to 0
        /// and unconfigurable.</para>
        ///</summary>
        [XmlElement("shelf-id")]
        public string ShelfId
        {
            // Per the summary, this reads 0 on multi-controller systems, so it does not uniquely
            // identify a shelf there.
            get { return ShelfIdField; }
            set { ShelfIdField = value; }
        }

        /// <summary>
        /// <para>Shelf model.</para>
        ///</summary>
        [XmlElement("shelf-model")]
        public string ShelfModel
        {
            get { return ShelfModelField; }
            set { ShelfModelField = value; }
        }

        /// <summary>
        /// <para>Information about the modules in the storage
        /// shelf.</para>
        ///</summary>
        [XmlArray("shelf-modules")]
        [XmlArrayItem("storage-shelf-module-info")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfModuleInfo[] ShelfModules
        {
            get { return ShelfModulesField; }
            set { ShelfModulesField = value; }
        }

        /// <summary>
        /// <para>World wide name of the shelf.</para>
        ///</summary>
        [XmlElement("shelf-uid")]
        public string ShelfUid
        {
            get { return ShelfUidField; }
            set { ShelfUidField = value; }
        }

        /// <summary>
        /// <para>The storage stack identifier assigned by the
        /// storage subsystem. If the 'is-local-attach'
        /// field is 'true', then the value will be
        /// '0'.</para>
        ///</summary>
        [XmlElement("stack-id")]
        public string StackId
        {
            // Read together with IsLocalAttach: when that is true this field is "0", so a "0" here
            // says nothing about a stack group by itself.
            get { return StackIdField; }
            set { StackIdField = value; }
        }

        /// <summary>
        /// <para>Specifies the current operational condition of the
        /// shelf.</para>
        ///</summary>
        [XmlElement("state")]
        public string State
        {
            get { return StateField; }
            set { StateField = value; }
        }

        /// <summary>
        /// <para>Information about the Temperature sensors.</para>
        ///</summary>
        [XmlArray("temperature-sensors")]
        [XmlArrayItem("storage-shelf-temperature-sensor-info")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfTemperatureSensorInfo[] TemperatureSensors
        {
            get { return TemperatureSensorsField; }
            set { TemperatureSensorsField = value; }
        }

        /// <summary>
        /// <para>Shelf vendor.</para>
        ///</summary>
        [XmlElement("vendor-name")]
        public string VendorName
        {
            get { return VendorNameField; }
            set { VendorNameField = value; }
        }

        /// <summary>
        /// <para>Information about the Voltage sensors.</para>
        ///</summary>
        [XmlArray("voltage-sensors")]
        [XmlArrayItem("storage-shelf-voltage-sensor-info")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfVoltageSensorInfo[] VoltageSensors
        {
            // The voltage-sensors list follows the same null-versus-empty rule as the other shelf
            // lists.
            get { return VoltageSensorsField; }
            set { VoltageSensorsField = value; }
        }

    }
}
