/*
 * Reads the <results> reply of the array ports request into an array of StorageArrayPort entries.
 */
namespace GaldaLor.Filer.Cluster.StorageArray {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageArrayPortsListInfoResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.StorageArray.StorageArrayPort[] ArrayPortsField;
        
        /// <summary>
        /// Entries come from &lt;storage-array-port&gt; children inside &lt;array-ports&gt;. A
        /// reply lacking that wrapper leaves ArrayPorts null.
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
