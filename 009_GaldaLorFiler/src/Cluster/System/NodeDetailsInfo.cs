namespace GaldaLor.Filer.Cluster.System {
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
    ///Information about nodes in a cluster.
    ///<para>Attributes: Non-creatable, Non-modifiable</para>
    /// </summary>
    [XmlRoot("node-details-info")]
    public partial class NodeDetailsInfo : NaSerializable {
        private long? CpuBusytimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CpuBusytimeSpecified;
        private string CpuFirmwareReleaseField;
        private long? EnvFailedFanCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnvFailedFanCountSpecified;
        private string EnvFailedFanMessageField;
        private long? EnvFailedPowerSupplyCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnvFailedPowerSupplyCountSpecified;
        private string EnvFailedPowerSupplyMessageField;
        private bool? EnvOverTemperatureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnvOverTemperatureSpecified;
        private bool? IsAllFlashOptimizedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAllFlashOptimizedSpecified;
        private bool? IsDiffSvcsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDiffSvcsSpecified;
        private bool? IsEpsilonNodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEpsilonNodeSpecified;
        private bool? IsNodeClusterEligibleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNodeClusterEligibleSpecified;
        private bool? IsNodeHealthyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNodeHealthySpecified;
        private decimal MaximumAggregateSizeField;
        private long? MaximumNumberOfVolumesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumNumberOfVolumesSpecified;
        private decimal MaximumVolumeSizeField;
        private string NodeField;
        private string NodeAssetTagField;
        private string NodeLocationField;
        private string NodeModelField;
        private long? NodeNvramIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NodeNvramIdSpecified;
        private string NodeOwnerField;
        private string NodeSerialNumberField;
        private string NodeStorageConfigurationField;
        private string NodeSystemIdField;
        private long? NodeUptimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NodeUptimeSpecified;
        private string NodeUuidField;
        private string NodeVendorField;
        private string NvramBatteryStatusField;
        private string ProductVersionField;
        private VmSystemDisks VmSystemDisksField;
        private global::GaldaLor.Filer.System.VmhostInfo VmhostInfoField;
        /// <summary>
        ///The total accumulated processing time for CPU in micro seconds.
        ///</summary>
        [XmlElement("cpu-busytime")]
        public long? CpuBusytime {
            // Assigning this property also sets CpuBusytimeSpecified. XmlSerializer writes an
            // element named X only when a bool member named XSpecified is true, so that flag
            // decides whether cpu-busytime is sent.
            get {
                // The value is in microseconds, so 2500000 means 2.5 seconds of CPU time.
                return this.CpuBusytimeField;
            }
            set {
                // Assigning null still sets the flag to true. Only a setter that is never called
                // leaves it unset.
                this.CpuBusytimeField = value;
                this.CpuBusytimeSpecified = true;
            }
        }
        
        /// <summary>
        ///Type of Firmware running on the node.
        ///</summary>
        [XmlElement("cpu-firmware-release")]
        public string CpuFirmwareRelease {
            get {
                return this.CpuFirmwareReleaseField;
            }
            set {
                // String members have no Specified flag. XmlSerializer leaves out a null string
                // element and writes an empty string as an empty element.
                this.CpuFirmwareReleaseField = value;
            }
        }
        
        /// <summary>
        ///This element indicates the number of fan failures in a node.
        ///</summary>
        [XmlElement("env-failed-fan-count")]
        public long? EnvFailedFanCount {
            get {
                return this.EnvFailedFanCountField;
            }
            set {
                // Assigning 0 marks the count as specified, so it is written as 0 rather than
                // dropped. Zero failures and "not reported" stay distinct.
                this.EnvFailedFanCountField = value;
                this.EnvFailedFanCountSpecified = true;
            }
        }
        
        /// <summary>
        ///This element indicates the fan failures in the node. This message indicates possible causes and how to fix the problem.
        ///</summary>
        [XmlElement("env-failed-fan-message")]
        public string EnvFailedFanMessage {
            get {
                return this.EnvFailedFanMessageField;
            }
            set {
                this.EnvFailedFanMessageField = value;
            }
        }
        
        /// <summary>
        ///This element indicates the number of power supply failures in a node.
        ///</summary>
        [XmlElement("env-failed-power-supply-count")]
        public long? EnvFailedPowerSupplyCount {
            get {
                return this.EnvFailedPowerSupplyCountField;
            }
            set {
                this.EnvFailedPowerSupplyCountField = value;
                // This works like EnvFailedFanCount: assigning any value, including 0, marks the
                // element as specified.
                this.EnvFailedPowerSupplyCountSpecified = true;
            }
        }
        
        /// <summary>
        ///This element specifies any power supply failures in the node. This message indicates possible causes and how to fix the problem.
        ///</summary>
        [XmlElement("env-failed-power-supply-message")]
        public string EnvFailedPowerSupplyMessage {
            get {
                return this.EnvFailedPowerSupplyMessageField;
            }
            set {
                this.EnvFailedPowerSupplyMessageField = value;
            }
        }
        
        /// <summary>
        ///Indicates whether the node is over temperature. A value of true indicates abnormal environment. A value false indicates that 
        ///the system environment is normal.
        ///</summary>
        [XmlElement("env-over-temperature")]
        public bool? EnvOverTemperature {
            get {
                // There are three states. True means an abnormal environment, false means normal,
                // and null means no value was given.
                return this.EnvOverTemperatureField;
            }
            set {
                this.EnvOverTemperatureField = value;
                this.EnvOverTemperatureSpecified = true;
            }
        }
        
        /// <summary>
        ///Indicates whether all the aggregates on this node are all-flash optimized (All-Flash FAS or flash pools).
        ///</summary>
        [XmlElement("is-all-flash-optimized")]
        public bool? IsAllFlashOptimized {
            get {
                return this.IsAllFlashOptimizedField;
            }
            set {
                this.IsAllFlashOptimizedField = value;
                this.IsAllFlashOptimizedSpecified = true;
            }
        }
        
        /// <summary>
        ///Indicates whether the HA partners are different models.
        ///</summary>
        [XmlElement("is-diff-svcs")]
        public bool? IsDiffSvcs {
            get {
                return this.IsDiffSvcsField;
            }
            set {
                this.IsDiffSvcsField = value;
                this.IsDiffSvcsSpecified = true;
            }
        }
        
        /// <summary>
        ///Indicates whether the node is epsilon node.
        ///</summary>
        [XmlElement("is-epsilon-node")]
        public bool? IsEpsilonNode {
            get {
                // This is nullable like the other flags here, so test it with == true rather than
                // reading .Value. Reading .Value throws when the flag is null.
                return this.IsEpsilonNodeField;
            }
            set {
                this.IsEpsilonNodeField = value;
                this.IsEpsilonNodeSpecified = true;
            }
        }
        
        /// <summary>
        ///Indicates whether the node is eligible to participate in clusters.
        ///</summary>
        [XmlElement("is-node-cluster-eligible")]
        public bool? IsNodeClusterEligible {
            get {
                return this.IsNodeClusterEligibleField;
            }
            set {
                this.IsNodeClusterEligibleField = value;
                this.IsNodeClusterEligibleSpecified = true;
            }
        }
        
        /// <summary>
        ///Indicates whether the cluster node is healthy. A healthy node is part of the cluster, is able to serve data, and is not panicked or rebooting.
        ///</summary>
        [XmlElement("is-node-healthy")]
        public bool? IsNodeHealthy {
            get {
                return this.IsNodeHealthyField;
            }
            set {
                this.IsNodeHealthyField = value;
                this.IsNodeHealthySpecified = true;
            }
        }
        
        /// <summary>
        ///Maximum aggregate size supported on the node.
        ///</summary>
        [XmlElement("maximum-aggregate-size")]
        public decimal MaximumAggregateSize {
            // Unlike the nullable numbers in this class, this is a plain decimal and its setter
            // sets no Specified flag. It cannot hold "absent" and reads as a number whether or not
            // it was set.
            get {
                return this.MaximumAggregateSizeField;
            }
            set {
                this.MaximumAggregateSizeField = value;
            }
        }
        
        /// <summary>
        ///Maximum number of volumes supported on the node.
        ///</summary>
        [XmlElement("maximum-number-of-volumes")]
        public long? MaximumNumberOfVolumes {
            get {
                return this.MaximumNumberOfVolumesField;
            }
            set {
                this.MaximumNumberOfVolumesField = value;
                this.MaximumNumberOfVolumesSpecified = true;
            }
        }
        
        /// <summary>
        ///Maximum volume size supported on any aggregate on the node.
        ///</summary>
        [XmlElement("maximum-volume-size")]
        public decimal MaximumVolumeSize {
            // This is also a plain decimal with no Specified flag, like MaximumAggregateSize.
            get {
                return this.MaximumVolumeSizeField;
            }
            set {
                this.MaximumVolumeSizeField = value;
            }
        }
        
        /// <summary>
        ///Name of the node.
        ///</summary>
        [XmlElement("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        ///The asset tag of the node for inventory purposes.
        ///</summary>
        [XmlElement("node-asset-tag")]
        public string NodeAssetTag {
            get {
                return this.NodeAssetTagField;
            }
            set {
                this.NodeAssetTagField = value;
            }
        }
        
        /// <summary>
        ///The location of the node within the cluster.
        ///</summary>
        [XmlElement("node-location")]
        public string NodeLocation {
            get {
                return this.NodeLocationField;
            }
            set {
                this.NodeLocationField = value;
            }
        }
        
        /// <summary>
        ///Hardware model name of the node.
        ///</summary>
        [XmlElement("node-model")]
        public string NodeModel {
            get {
                return this.NodeModelField;
            }
            set {
                this.NodeModelField = value;
            }
        }
        
        /// <summary>
        ///NVRAM ID of the node.
        ///</summary>
        [XmlElement("node-nvram-id")]
        public long? NodeNvramId {
            get {
                // The NVRAM ID is numeric and the system ID below is a string, so compare each in
                // its own type.
                return this.NodeNvramIdField;
            }
            set {
                this.NodeNvramIdField = value;
                this.NodeNvramIdSpecified = true;
            }
        }
        
        /// <summary>
        ///Owner of the node.
        ///</summary>
        [XmlElement("node-owner")]
        public string NodeOwner {
            get {
                return this.NodeOwnerField;
            }
            set {
                this.NodeOwnerField = value;
            }
        }
        
        /// <summary>
        ///Serial number of the node.
        ///</summary>
        [XmlElement("node-serial-number")]
        public string NodeSerialNumber {
            get {
                return this.NodeSerialNumberField;
            }
            set {
                this.NodeSerialNumberField = value;
            }
        }
        
        /// <summary>
        ///Type of storage configuration on the cluster node.
        ///</summary>
        [XmlElement("node-storage-configuration")]
        public string NodeStorageConfiguration {
            get {
                return this.NodeStorageConfigurationField;
            }
            set {
                this.NodeStorageConfigurationField = value;
            }
        }
        
        /// <summary>
        ///The system ID of the node.
        ///</summary>
        [XmlElement("node-system-id")]
        public string NodeSystemId {
            get {
                return this.NodeSystemIdField;
            }
            set {
                this.NodeSystemIdField = value;
            }
        }
        
        /// <summary>
        ///The number of seconds that the system has been up.
        ///</summary>
        [XmlElement("node-uptime")]
        public long? NodeUptime {
            // The value is in seconds, so 90061 is 1 day, 1 hour, 1 minute and 1 second (86400 +
            // 3600 + 60 + 1).
            get {
                return this.NodeUptimeField;
            }
            set {
                this.NodeUptimeField = value;
                // Setting the uptime also marks it as specified, like the other nullable numbers
                // here.
                this.NodeUptimeSpecified = true;
            }
        }
        
        /// <summary>
        ///The UUID of the node.
        ///</summary>
        [XmlElement("node-uuid")]
        public string NodeUuid {
            get {
                return this.NodeUuidField;
            }
            set {
                this.NodeUuidField = value;
            }
        }
        
        /// <summary>
        ///Name of the node vendor.
        ///</summary>
        [XmlElement("node-vendor")]
        public string NodeVendor {
            get {
                return this.NodeVendorField;
            }
            set {
                this.NodeVendorField = value;
            }
        }
        
        /// <summary>
        ///Status of the NVRAM battery.
        ///</summary>
        [XmlElement("nvram-battery-status")]
        public string NvramBatteryStatus {
            get {
                return this.NvramBatteryStatusField;
            }
            set {
                this.NvramBatteryStatusField = value;
            }
        }
        
        /// <summary>
        ///Version of data ONTAP that the node is running.
        ///</summary>
        [XmlElement("product-version")]
        public string ProductVersion {
            get {
                return this.ProductVersionField;
            }
            set {
                this.ProductVersionField = value;
            }
        }
        
        /// <summary>
        ///List of virtual machine systems disks.
        ///</summary>
        [XmlElement("vm-system-disks")]
        public VmSystemDisks VmSystemDisks {
            // This is a nested object. When it is null the vm-system-disks element is not written.
            get {
                return this.VmSystemDisksField;
            }
            set {
                this.VmSystemDisksField = value;
            }
        }
        
        /// <summary>
        ///Hypervisor information.
        ///</summary>
        [XmlElement("vmhost-info")]
        public global::GaldaLor.Filer.System.VmhostInfo VmhostInfo {
            // This is a nested object like VmSystemDisks and stays null when not assigned.
            get {
                return this.VmhostInfoField;
            }
            set {
                this.VmhostInfoField = value;
            }
        }
    }
}
