/*
 * Maps a request that sends one adapter-name string, paired with a result class that declares no
 * members.
 */
namespace GaldaLor.Filer.StorageAdapter {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-adapter-enable-adapter")]
    public class StorageAdapterEnableAdapter : NaApi<StorageAdapterEnableAdapterResult> {
        
        private string adapterNameField;

        [System.Xml.Serialization.XmlElementAttribute("adapter-name")]
        public string AdapterName {
            get {
                return this.adapterNameField;
            }
            set {
                this.adapterNameField = value;
            }
        }
    }
    /// <summary>
    /// Only the ApiResult base receives reply data.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class StorageAdapterEnableAdapterResult : ApiResult {
    }
}
