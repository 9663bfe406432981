/*
 * Maps a <results> reply to an array of StoragePoolAvailableCapacityInfo, a next-tag string and a
 * nullable long record count. The root name alone does not tell it apart from the other <results>
 * types, so the C# type chosen for deserialization decides the mapping.
 */
namespace GaldaLor.Filer.Cluster.StoragePool {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StoragePoolAvailableCapacityGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.StoragePool.StoragePoolAvailableCapacityInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Entries are read from &lt;storage-pool-available-capacity-info&gt; children of
        /// &lt;attributes-list&gt;. A missing wrapper leaves the array null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("storage-pool-available-capacity-info")]
        public GaldaLor.Filer.Cluster.StoragePool.StoragePoolAvailableCapacityInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Null when the reply has no &lt;next-tag&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
