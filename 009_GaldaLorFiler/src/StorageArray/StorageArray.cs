/*
 * Request and reply for storage-array-list-info. The request carries an array name, left out of
 * the XML when null, and the reply reads its array-profiles wrapper into StorageArrayProfile
 * entries.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.StorageArray {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-array-list-info")]
    public partial class StorageArrayListInfo : GaldaLor.NaApi<StorageArrayListInfoResult> {
        
        /// <summary>
        /// Plain text, passed through as the array-name element.
        /// </summary>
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
    public partial class StorageArrayListInfoResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// One entry per storage-array-profile child, in document order; null when the
        /// array-profiles wrapper is missing.
        /// </summary>
        private StorageArrayProfile[] ArrayProfilesField;

        [System.Xml.Serialization.XmlArrayAttribute("array-profiles")]
        [System.Xml.Serialization.XmlArrayItemAttribute("storage-array-profile")]
        public StorageArrayProfile[] ArrayProfiles {
            get {
                return this.ArrayProfilesField;
            }
            set {
                this.ArrayProfilesField = value;
            }
        }
    }
}

#pragma warning restore 1591
