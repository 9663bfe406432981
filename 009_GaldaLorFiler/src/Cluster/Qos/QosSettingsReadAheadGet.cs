namespace GaldaLor.Filer.Cluster.Qos {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Get the read ahead settings. These settings are
    /// the data ONTAP file system read ahead settings
    /// for workloads using the storage QoS subsystem.
    /// </summary>
    [XmlRoot("qos-settings-read-ahead-get")]
    public partial class QosSettingsReadAheadGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadGetResult> {
        private GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo DesiredAttributesField;
        private string ReadAheadSettingNameField;
        /// <summary>
        /// The fields to return.
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo DesiredAttributes {
            // A QosSettingsReadAheadInfo used as the mask of fields to return. The reply carries
            // the same type.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Calls an internal named settings cache routine
        /// to lookup all of the current read ahead
        /// values and populates the output with the results.
        /// </summary>
        [XmlElement("read-ahead-setting-name")]
        public string ReadAheadSettingName {
            // Selects which named read-ahead setting to look up.
            get {
                return this.ReadAheadSettingNameField;
            }
            set {
                this.ReadAheadSettingNameField = value;
            }
        }
    }
}
