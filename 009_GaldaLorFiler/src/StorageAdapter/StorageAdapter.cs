#pragma warning disable 1591

namespace GaldaLor.Filer.StorageAdapter {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// No members and not partial, so the request consists of its root element only.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-adapter-get-adapter-list")]
    public class StorageAdapterGetAdapterList : GaldaLor.NaApi<StorageAdapterGetAdapterListResult> {
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageAdapterGetAdapterListResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Null rather than empty when &lt;adapter-list&gt; is missing from the reply.
        /// </summary>
        private AdapterNameElem[] AdapterListField;

        [global::System.Xml.Serialization.XmlArrayAttribute("adapter-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("adapter-name-elem")]
        public AdapterNameElem[] AdapterList {
            get {
                return this.AdapterListField;
            }
            set {
                this.AdapterListField = value;
            }
        }
    }
}

#pragma warning restore 1591
