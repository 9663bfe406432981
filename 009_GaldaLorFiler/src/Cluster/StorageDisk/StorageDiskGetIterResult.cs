/*
 * Maps the <results> reply of the disk query to an array of StorageDiskInfo, a next-tag string and
 * a nullable int record count.
 */
namespace GaldaLor.Filer.Cluster.StorageDisk {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageDiskGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.StorageDisk.StorageDiskInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Held as a nullable int, where the other get-iter result types in this code use long. A
        /// count must fit in -2,147,483,648 to 2,147,483,647 to be read.
        /// </summary>
        private global::System.Nullable<int> NumRecordsField;
        
        /// <summary>
        /// Entries come from &lt;storage-disk-info&gt; children of &lt;attributes-list&gt;. With no
        /// wrapper element, the array stays null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("storage-disk-info")]
        public GaldaLor.Filer.Cluster.StorageDisk.StorageDiskInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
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
        public System.Nullable<int> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
