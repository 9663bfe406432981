namespace GaldaLor.Filer.Cluster.StorageArray {
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageArrayPortsListInfoResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Null when the reply has no array-ports element. Each storage-array-port child becomes
        /// one entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("array-ports")]
        [System.Xml.Serialization.XmlArrayItemAttribute("storage-array-port")]
        public GaldaLor.Filer.Cluster.StorageArray.StorageArrayPort[] ArrayPorts {
            get {
                return this.ArrayPortsField;
            }
            set {
                this.ArrayPortsField = value;
            }
        }
    }
}
