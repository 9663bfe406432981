/*
 * Receives the results element of the adapter iteration reply: the uc-adapter-info entries under
 * attributes-list, the next-tag string and the num-records count.
 */
namespace GaldaLor.Filer.Cluster.Ucm
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class UcmAdapterGetIterResult : global::GaldaLor.ApiResult
    {
        /// <summary>
        /// The serializer creates the array only when attributes-list is present; an empty wrapper
        /// gives a zero-length array, and an absent one leaves null.
        /// </summary>
        private global::GaldaLor.Filer.Cluster.Ucm.UcAdapterInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// NumRecords is read as a long, so a reply value outside the long range makes
        /// deserialization fail.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("uc-adapter-info")]
        public global::GaldaLor.Filer.Cluster.Ucm.UcAdapterInfo[] AttributesList {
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
