/*
 * Describes one storage switch as mapped to storage-switch-info: scalar identity and configuration
 * values, a list of blade ids, and eleven nested lists. The lists cover connectivity, errors,
 * fans, paths, ports, port statistics, power supplies, SFP modules, temperature sensors, VSANs and
 * zones. Value-typed members are nullable, and each has a public Specified flag that its setter
 * raises and that XmlSerializer uses to decide whether to write the element. String and array
 * members have no flag, except Blades; they are written only when non-null. Each XmlArray names a
 * wrapper element, and each XmlArrayItem fixes the element name of one entry.
 */
namespace GaldaLor.Filer.Cluster.StorageSwitch {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Xml;
    using GaldaLor;
    
    
    /// <summary>
    ///Properties of storage switch.
    ///</summary>
    [XmlRoot("storage-switch-info")]
    public partial class StorageSwitchInfo : NaSerializable {
        /// <summary>
        /// Blades is the only array here with its own Specified flag, so it can be suppressed on
        /// output even while holding an array. The other lists depend only on being null.
        /// </summary>
        private long[] BladesField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. XmlSerializer reads it to decide whether to
        /// write blades, and sets it when blades is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BladesSpecified;
        /// <summary>
        /// Nullable, so a reply without domain-id leaves null rather than 0, keeping a missing ID
        /// apart from an ID of zero.
        /// </summary>
        private long? DomainIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DomainIdSpecified;
        private string FabricNameField;
        private string FirmwareVersionField;
        private string IpAddressField;
        /// <summary>
        /// The three bool? members keep three states: true, false, and null when nothing was
        /// reported. Test HasValue before reading Value.
        /// </summary>
        private bool? IsDirectorClassField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDirectorClassSpecified;
        private bool? IsLocalAttachField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLocalAttachSpecified;
        private bool? IsMonitoringEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMonitoringEnabledSpecified;
        private string ModelField;
        private string NameField;
        private string RoleField;
        private string StatusField;
        /// <summary>
        /// The eleven list fields stay null until assigned or read. A null list writes no wrapper
        /// element, while an empty array writes an empty one.
        /// </summary>
        private StorageSwitchConnectivityInfo[] StorageSwitchConnectivityListField;
        private StorageSwitchErrorInfo[] StorageSwitchErrorListField;
        private StorageSwitchFanInfo[] StorageSwitchFanListField;
        private StorageSwitchPathInfo[] StorageSwitchPathListField;
        private StorageSwitchPortInfo[] StorageSwitchPortListField;
        private StorageSwitchPortStatisticsInfo[] StorageSwitchPortStatisticsListField;
        private StorageSwitchPowerSupplyUnitInfo[] StorageSwitchPowerSupplyUnitListField;
        private StorageSwitchSfpInfo[] StorageSwitchSfpListField;
        /// <summary>
        /// This list's items use the shared TemperatureSensorInfo type and the element name
        /// temperature-sensor-info, without the storage-switch prefix the other lists use.
        /// </summary>
        private TemperatureSensorInfo[] StorageSwitchTemperatureSensorListField;
        private StorageSwitchVsanInfo[] StorageSwitchVsanListField;
        private StorageSwitchZoneInfo[] StorageSwitchZoneListField;
        private string SymbolicNameField;
        private string VendorField;
        /// <summary>
        /// All string members are kept exactly as assigned, with no trimming or format checks. A
        /// Wwn or IpAddress is whatever text the reply held.
        /// </summary>
        private string WwnField;
        /// <summary>
        ///Specifies blade IDs.
        ///</summary>
        [XmlArrayItem("integer")]
        [XmlArray("blades")]
        public long[] Blades {
            get {
                return this.BladesField;
            }
            set {
                this.BladesField = value;
                // Because assignment raises BladesSpecified, Blades = new long[] { 1, 2 }
                // serializes as a blades element holding two integer elements, 1 and 2. The
                // integer item name comes from XmlArrayItem.
                this.BladesSpecified = true;
            }
        }
        
        /// <summary>
        ///Switch domain ID.
        ///</summary>
        [XmlElement("domain-id")]
        public long? DomainId {
            get {
                return this.DomainIdField;
            }
            set {
                this.DomainIdField = value;
                // For example, DomainId = 5 sets DomainIdSpecified, so domain-id is written as 5.
                // Setting DomainIdSpecified = false afterwards drops the element while DomainId
                // still returns 5.
                this.DomainIdSpecified = true;
            }
        }
        
        /// <summary>
        ///The SAN fabric name visible within the GaldaLor cluster.
        ///</summary>
        [XmlElement("fabric-name")]
        public string FabricName {
            get {
                return this.FabricNameField;
            }
            set {
                // Only null or non-null decides whether fabric-name is sent; an empty string is
                // still written, as an empty element.
                this.FabricNameField = value;
            }
        }
        
        /// <summary>
        ///Firmware code level running on the switch.
        ///</summary>
        [XmlElement("firmware-version")]
        public string FirmwareVersion {
            get {
                return this.FirmwareVersionField;
            }
            set {
                this.FirmwareVersionField = value;
            }
        }
        
        /// <summary>
        ///IP address of the switch.
        ///</summary>
        [XmlElement("ip-address")]
        public string IpAddress {
            // Held as text, so IPv4 and IPv6 addresses fit alike.
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
        
        /// <summary>
        ///Specifies whether switch is a director class.
        ///</summary>
        [XmlElement("is-director-class")]
        public bool? IsDirectorClass {
            get {
                return this.IsDirectorClassField;
            }
            set {
                this.IsDirectorClassField = value;
                // Setting the flag here means even IsDirectorClass = null marks the member as
                // specified, so the flag does not prove a value is present.
                this.IsDirectorClassSpecified = true;
            }
        }
        
        /// <summary>
        ///Specifies whether switch is local attached.
        ///</summary>
        [XmlElement("is-local-attach")]
        public bool? IsLocalAttach {
            get {
                return this.IsLocalAttachField;
            }
            set {
                this.IsLocalAttachField = value;
                this.IsLocalAttachSpecified = true;
            }
        }
        
        /// <summary>
        ///Specifies whether monitoring is enabled on the switch.
        ///</summary>
        [XmlElement("is-monitoring-enabled")]
        public bool? IsMonitoringEnabled {
            get {
                return this.IsMonitoringEnabledField;
            }
            set {
                this.IsMonitoringEnabledField = value;
                // Each bool? setter raises only its own flag. Assigning one never touches the
                // others, so each element is written independently.
                this.IsMonitoringEnabledSpecified = true;
            }
        }
        
        /// <summary>
        ///Model of the switch.
        ///</summary>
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
        ///Name of the switch.
        ///</summary>
        [XmlElement("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        ///Role of switch.
        ///</summary>
        [XmlElement("role")]
        public string Role {
            get {
                return this.RoleField;
            }
            set {
                this.RoleField = value;
            }
        }
        
        /// <summary>
        ///Status of switch.
        ///</summary>
        [XmlElement("status")]
        public string Status {
            get {
                // Status and Role are free strings, and this class fixes no set of allowed values,
                // so comparisons should tolerate values not seen before.
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        ///List of information about storage switch connected devices.
        ///</summary>
        [XmlArray("storage-switch-connectivity-list")]
        [XmlArrayItem("storage-switch-connectivity-info")]
        public StorageSwitchConnectivityInfo[] StorageSwitchConnectivityList {
            // The setter replaces the whole array and stores the caller's reference, so later
            // edits to that array's items show through this property.
            get {
                return this.StorageSwitchConnectivityListField;
            }
            set {
                this.StorageSwitchConnectivityListField = value;
            }
        }
        
        /// <summary>
        ///List of Storage switch error information.
        ///</summary>
        [XmlArray("storage-switch-error-list")]
        [XmlArrayItem("storage-switch-error-info")]
        public StorageSwitchErrorInfo[] StorageSwitchErrorList {
            get {
                return this.StorageSwitchErrorListField;
            }
            set {
                this.StorageSwitchErrorListField = value;
            }
        }
        
        /// <summary>
        ///List of information about storage switch fans.
        ///</summary>
        [XmlArrayItem("storage-switch-fan-info")]
        [XmlArray("storage-switch-fan-list")]
        public StorageSwitchFanInfo[] StorageSwitchFanList {
            // Attribute order on these list properties varies but has no effect; XmlArray names
            // the wrapper and XmlArrayItem names each entry either way.
            get {
                return this.StorageSwitchFanListField;
            }
            set {
                this.StorageSwitchFanListField = value;
            }
        }
        
        /// <summary>
        ///List of information about storage switch paths.
        ///</summary>
        [XmlArray("storage-switch-path-list")]
        [XmlArrayItem("storage-switch-path-info")]
        public StorageSwitchPathInfo[] StorageSwitchPathList {
            get {
                return this.StorageSwitchPathListField;
            }
            set {
                this.StorageSwitchPathListField = value;
            }
        }
        
        /// <summary>
        ///List of information about storage switch ports.
        ///</summary>
        [XmlArray("storage-switch-port-list")]
        [XmlArrayItem("storage-switch-port-info")]
        public StorageSwitchPortInfo[] StorageSwitchPortList {
            get {
                return this.StorageSwitchPortListField;
            }
            set {
                // Ports and their statistics are held in two separate lists, and this class keeps
                // no link between them. Any matching of a port to its statistics is left to the
                // caller.
                this.StorageSwitchPortListField = value;
            }
        }
        
        /// <summary>
        ///List of information about storage switch port statistics.
        ///</summary>
        [XmlArray("storage-switch-port-statistics-list")]
        [XmlArrayItem("storage-switch-port-statistics-info")]
        public StorageSwitchPortStatisticsInfo[] StorageSwitchPortStatisticsList {
            get {
                return this.StorageSwitchPortStatisticsListField;
            }
            set {
                this.StorageSwitchPortStatisticsListField = value;
            }
        }
        
        /// <summary>
        ///List of information about storage switch power supply units.
        ///</summary>
        [XmlArray("storage-switch-power-supply-unit-list")]
        [XmlArrayItem("storage-switch-power-supply-unit-info")]
        public StorageSwitchPowerSupplyUnitInfo[] StorageSwitchPowerSupplyUnitList {
            get {
                return this.StorageSwitchPowerSupplyUnitListField;
            }
            set {
                this.StorageSwitchPowerSupplyUnitListField = value;
            }
        }
        
        /// <summary>
        ///List of information about storage sfp modules.
        ///</summary>
        [XmlArray("storage-switch-sfp-list")]
        [XmlArrayItem("storage-switch-sfp-info")]
        public StorageSwitchSfpInfo[] StorageSwitchSfpList {
            get {
                return this.StorageSwitchSfpListField;
            }
            set {
                this.StorageSwitchSfpListField = value;
            }
        }
        
        /// <summary>
        ///List of information about temperature sensors.
        ///</summary>
        [XmlArrayItem("temperature-sensor-info")]
        [XmlArray("storage-switch-temperature-sensor-list")]
        public TemperatureSensorInfo[] StorageSwitchTemperatureSensorList {
            get {
                return this.StorageSwitchTemperatureSensorListField;
            }
            set {
                this.StorageSwitchTemperatureSensorListField = value;
            }
        }
        
        /// <summary>
        ///List of information about storage switch virtual SANs (VSANs).
        ///</summary>
        [XmlArrayItem("storage-switch-vsan-info")]
        [XmlArray("storage-switch-vsan-list")]
        public StorageSwitchVsanInfo[] StorageSwitchVsanList {
            get {
                return this.StorageSwitchVsanListField;
            }
            set {
                this.StorageSwitchVsanListField = value;
            }
        }
        
        /// <summary>
        ///List of information about storage switch zones.
        ///</summary>
        [XmlArrayItem("storage-switch-zone-info")]
        [XmlArray("storage-switch-zone-list")]
        public StorageSwitchZoneInfo[] StorageSwitchZoneList {
            get {
                return this.StorageSwitchZoneListField;
            }
            set {
                // Like the other lists, assignment raises no Specified flag, so the zone list is
                // sent whenever it is non-null.
                this.StorageSwitchZoneListField = value;
            }
        }
        
        /// <summary>
        ///Symbolic name of the switch.
        ///</summary>
        [XmlElement("symbolic-name")]
        public string SymbolicName {
            get {
                return this.SymbolicNameField;
            }
            set {
                // SymbolicName is separate from Name; each maps to its own element, and neither is
                // derived from the other here.
                this.SymbolicNameField = value;
            }
        }
        
        /// <summary>
        ///Vendor of the switch.
        ///</summary>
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
        ///World-wide name of the switch.
        ///</summary>
        [XmlElement("wwn")]
        public string Wwn {
            get {
                return this.WwnField;
            }
            set {
                // Setting Wwn changes no other member; the identity fields are independent and may
                // be left null.
                this.WwnField = value;
            }
        }
    }
}
