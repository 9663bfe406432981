/*
 * Pairs the storage-adapter-get-adapter-list request, which declares no parameters, with a reply
 * that reads an adapter-list wrapper into an array of AdapterNameElem.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.StorageAdapter {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-adapter-get-adapter-list")]
    public class StorageAdapterGetAdapterList : GaldaLor.NaApi<StorageAdapterGetAdapterListResult> {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageAdapterGetAdapterListResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Null when the reply has no adapter-list element, while an empty wrapper gives a
        /// zero-length array, so callers may see either.
        /// </summary>
        private AdapterNameElem[] AdapterListField;

        [System.Xml.Serialization.XmlArrayAttribute("adapter-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("adapter-name-elem")]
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
