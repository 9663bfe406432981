namespace GaldaLor.Filer.StorageAdapter {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the adapter-parallel-scsi-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("adapter-parallel-scsi-info")]
    public partial class AdapterParallelScsiInfo : NaSerializable {
        private String AdapterModelField;
        private String BusWidthField;
        private String FirmwareRevField;
        private String HardwareRevField;
        private Nullable<Boolean> IsEnabledField;

        /// <summary>
        /// Initializes a new instance of the AdapterParallelScsiInfo class.
        /// </summary>
        public AdapterParallelScsiInfo() {
        }

        /// <summary>
        /// Gets or sets the adapter-model value for this adapter-parallel-scsi-info.
        /// </summary>
        [XmlElement("adapter-model")]
        public String AdapterModel {
            get { return AdapterModelField; }
            set { this.AdapterModelField = value; }
        }
        /// <summary>
        /// Gets or sets the bus-width value for this adapter-parallel-scsi-info.
        /// </summary>
        [XmlElement("bus-width")]
        public String BusWidth {
            // Bus width is kept as a string, not a number, so whatever text the appliance sends
            // reads without a parse failure.
            get { return BusWidthField; }
            set { this.BusWidthField = value; }
        }
        /// <summary>
        /// Gets or sets the firmware-rev value for this adapter-parallel-scsi-info.
        /// </summary>
        [XmlElement("firmware-rev")]
        public String FirmwareRev {
            // Firmware and hardware revisions are strings, so they are never compared or ordered
            // numerically here.
            get { return FirmwareRevField; }
            set { this.FirmwareRevField = value; }
        }
        /// <summary>
        /// Gets or sets the hardware-rev value for this adapter-parallel-scsi-info.
        /// </summary>
        [XmlElement("hardware-rev")]
        public String HardwareRev {
            get { return HardwareRevField; }
            set { this.HardwareRevField = value; }
        }
        /// <summary>
        /// Gets or sets the is-enabled value for this adapter-parallel-scsi-info.
        /// </summary>
        [XmlElement("is-enabled")]
        public Nullable<Boolean> IsEnabled {
            // This setter sets no Specified flag, unlike the Boolean members of other records in
            // this layer.
            get { return IsEnabledField; }
            set { this.IsEnabledField = value; }
        }
    }
}
