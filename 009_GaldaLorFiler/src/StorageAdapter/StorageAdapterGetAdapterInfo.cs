namespace GaldaLor.Filer.StorageAdapter {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Info on a given adapter. A collection of info is returned about the
    /// adapter, presented by family of device.
    /// </summary>
    [XmlRoot("storage-adapter-get-adapter-info")]
    public partial class StorageAdapterGetAdapterInfo : NaApi<StorageAdapterGetAdapterInfoResult> {
        private string AdapterNameField;
        
        /// <summary>
        /// Name of the adapter.
        /// </summary>
        [XmlElement("adapter-name", IsNullable=false)]
        public string AdapterName {
            get {
                return this.AdapterNameField;
            }
            set {
                // Null leaves the adapter-name element out of the request.
                this.AdapterNameField = value;
            }
        }
    }
    
    /// <summary>
    /// Info about the specified adapter, broken down by family.
    /// </summary>
    [XmlRoot("results")]
    public partial class StorageAdapterGetAdapterInfoResult : ApiResult {
        private AdapterDetailInfo[] AdapterDetailsField;
        
        /// <summary>
        /// Raid. This contains device specific information.
        /// </summary>
        [XmlArray("adapter-details")]
        [XmlArrayItem("adapter-detail-info")]
        public AdapterDetailInfo[] AdapterDetails {
            get {
                return this.AdapterDetailsField;
            }
            set {
                // Null when the reply has no adapter-details element. Each entry covers one device
                // family.
                this.AdapterDetailsField = value;
            }
        }
    }
}
