/*
 * Builds a <storage-array-ports-list-info> request carrying only an array name; its NaApi base
 * takes StorageArrayPortsListInfoResult, and a null ArrayName leaves <array-name> out.
 */
namespace GaldaLor.Filer.Cluster.StorageArray {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-array-ports-list-info")]
    public partial class StorageArrayPortsListInfo : GaldaLor.NaApi<StorageArrayPortsListInfoResult> {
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
}
