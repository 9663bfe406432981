/*
 * Receives the results element of a storage-service iteration reply, mapping the
 * storage-service-info items under attributes-list to StorageServiceInfo entries alongside
 * next-tag and num-records.
 */
namespace GaldaLor.Filer.Cluster.Volume
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeStorageServiceGetIterResult : global::GaldaLor.ApiResult
    {
        /// <summary>
        /// The array is null when attributes-list is missing and zero-length when the wrapper is
        /// empty; entries follow document order.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.Volume.StorageServiceInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// NumRecords is a nullable long without a Specified flag, read as given with no check
        /// against the array length.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("storage-service-info")]
        public global::GaldaLor.Filer.Cluster.Volume.StorageServiceInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public global::System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
