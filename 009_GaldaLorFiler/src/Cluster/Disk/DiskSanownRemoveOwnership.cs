namespace GaldaLor.Filer.Cluster.Disk {
    using global::System.Xml.Serialization;

    /// <summary>
    /// If the node is SAN-owned, remove ownership of the disk list
    /// provided. If the nodeis not SAN-owned, this operation will
    /// fail.
    /// </summary>
    [XmlRoot("disk-sanown-remove-ownership")]
    public partial class DiskSanownRemoveOwnership : NaApi<DiskSanownRemoveOwnershipResult> {
        private string[] DiskListField;
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private bool? IsDataPartitionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDataPartitionSpecified;
        private bool? IsRootPartitionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRootPartitionSpecified;
        /// <summary>
        /// List of disks whose ownership is to be removed
        /// </summary>

        [XmlArray("disk-list")]
        [XmlArrayItem("disk-name")]

        public string[] DiskList {
            get {
                // Each name becomes a disk-name child under disk-list. A null list writes no
                // disk-list element at all.
                return this.DiskListField;
            }
            set {
                this.DiskListField = value;
            }
        }

        /// <summary>
        /// Override disk checks before removing ownership.
        /// </summary>
        [XmlElement("force")]
        public bool? Force {
            get {
                return this.ForceField;
            }
            set {
                // Leaving Force unassigned differs from setting false, because only assignment
                // raises ForceSpecified.
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }

        /// <summary>
        /// Indicates if the given disks are data-partitions only. Set
        /// this option to false for root-partitions. Only one of
        /// is-data-partition or is-root-partition should be
        /// specified, and that one should be set to true.
        /// </summary>
        [XmlElement("is-data-partition")]
        public bool? IsDataPartition {
            get {
                return this.IsDataPartitionField;
            }
            set {
                // Set exactly one of IsDataPartition or IsRootPartition, and set it to true.
                // Nothing here stops both being assigned, and assigning false still marks the flag
                // specified.
                this.IsDataPartitionField = value;
                this.IsDataPartitionSpecified = true;
            }
        }

        /// <summary>
        /// Indicates if the given disks are root-partitions only.
        /// Set this option to false for data-partitions. Only one of
        /// is-data-partition or is-root-partition should be
        /// specified, and that one should be set to true.
        /// </summary>
        [XmlElement("is-root-partition")]
        public bool? IsRootPartition {
            get {
                return this.IsRootPartitionField;
            }
            set {
                this.IsRootPartitionField = value;
                this.IsRootPartitionSpecified = true;
            }
        }
    }

    [XmlRoot("results")]
    public partial class DiskSanownRemoveOwnershipResult : ApiResult {
    }
}
