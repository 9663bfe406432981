/*
 * Pairs a request for a storage array's port list with its reply for XmlSerializer. The request
 * names one array. The reply holds an array of port entries.
 */
namespace GaldaLor.Filer.StorageArray {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-array-ports-list-info")]
    public partial class StorageArrayPortsListInfo : NaApi<StorageArrayPortsListInfoResult> {
        private string ArrayNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("array-name")]
        public string ArrayName {
            get {
                return this.ArrayNameField;
            }
            set {
                this.ArrayNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageArrayPortsListInfoResult : ApiResult {
        private StorageArrayPort[] ArrayPortsField;
        
        /// <summary>
        /// The ports come wrapped in array-ports, one storage-array-port per entry. The array is
        /// null when the wrapper is absent and empty when it has no children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("array-ports")]
        [System.Xml.Serialization.XmlArrayItemAttribute("storage-array-port")]
        public StorageArrayPort[] ArrayPorts {
            get {
                return this.ArrayPortsField;
            }
            set {
                this.ArrayPortsField = value;
            }
        }
    }
}
