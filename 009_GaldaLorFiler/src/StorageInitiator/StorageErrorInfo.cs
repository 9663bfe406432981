namespace GaldaLor.Filer.StorageInitiator {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element describes error status information on a storage initiator
    /// channel.
    /// </summary>
    [XmlRoot("storage-error-info")]
    public partial class StorageErrorInfo : NaSerializable {
        private string ArrayNameField;
        private string DiskNameField;
        private string DiskUidField;
        private long? ErrorIdField;
        private string ErrorTextField;
        private int? ErrorTypeField;
        private string LunSerialNumberField;
        private string NodeField;
        
        /// <summary>
        /// Array Name e.g., ABC-01.
        /// </summary>
        [XmlElement("array-name", IsNullable=false)]
        public string ArrayName {
            get {
                return this.ArrayNameField;
            }
            set {
                // Free text such as "ABC-01", passed through unchanged.
                this.ArrayNameField = value;
            }
        }
        
        /// <summary>
        /// Filer assigned name of the device, ie. 3d.16.
        /// </summary>
        [XmlElement("disk-name", IsNullable=false)]
        public string DiskName {
            get {
                return this.DiskNameField;
            }
            set {
                // Controller-assigned name such as "3d.16". DiskUid and LunSerialNumber carry
                // other identifiers for the same device.
                this.DiskNameField = value;
            }
        }
        
        /// <summary>
        /// Disk Uid.
        /// </summary>
        [XmlElement("disk-uid", IsNullable=false)]
        public string DiskUid {
            get {
                return this.DiskUidField;
            }
            set {
                this.DiskUidField = value;
            }
        }
        
        /// <summary>
        /// Message ID of extended error.
        /// </summary>
        [XmlElement("error-id")]
        public long? ErrorId {
            get {
                return this.ErrorIdField;
            }
            set {
                // Numeric message id of the extended error. Null when the reply omits it, with
                // ErrorText holding the readable form.
                this.ErrorIdField = value;
            }
        }
        
        /// <summary>
        /// Extended error description.
        /// </summary>
        [XmlElement("error-text", IsNullable=false)]
        public string ErrorText {
            get {
                return this.ErrorTextField;
            }
            set {
                this.ErrorTextField = value;
            }
        }
        
        /// <summary>
        /// Error type {c_unknown = 0, c_invalid, c_other, c_parse,
        /// c_protocol, c_timeout, c_shelf_communication, c_shelf_mixed,
        /// c_shelf_type, c_shelf_mixed_disk_types, c_shelf_unsupported, c_shelf_original, c_lrc_error, c_shelf_power,
        /// c_shelf_path_disabled, c_shelf_nsf_error,
        /// c_shelf_disk_number, c_shelf_path_problem,
        /// c_shelf_disk_unknown, c_link_error_invalid_dword,
        /// c_link_error_loss_of_dword_sync,
        /// c_link_error_receiver_error,
        /// c_link_error_running_disparity_error,
        /// c_link_error_invalid_crc,
        /// c_link_error_link_sequence_error,
        /// c_link_error_illegal_elastic_store,
        /// c_link_error_lip_reset, c_precalculated_bad_disk,
        /// c_remote_863, c_remote_lun_not_ready,
        /// c_remote_lun_timeout, c_remote_queue_full,
        /// c_remote_other, c_remote_diagnostic}.
        /// </summary>
        [XmlElement("error-type")]
        public int? ErrorType {
            get {
                return this.ErrorTypeField;
            }
            set {
                // Raw int, not mapped to names here. Read it against the listed names in order,
                // starting from c_unknown = 0.
                this.ErrorTypeField = value;
            }
        }
        
        /// <summary>
        /// Lun Serial Number.
        /// </summary>
        [XmlElement("lun-serial-number", IsNullable=false)]
        public string LunSerialNumber {
            get {
                return this.LunSerialNumberField;
            }
            set {
                // Kept as text, so serial numbers with leading zeros or letters survive unchanged.
                this.LunSerialNumberField = value;
            }
        }
        
        /// <summary>
        /// Node Name e.g., node1.
        /// </summary>
        [XmlElement("node", IsNullable=false)]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                // Node name such as "node1", as given by the reply.
                this.NodeField = value;
            }
        }
    }
}
