/*
 * Reads the <results> reply of the shelf bay request into an array of ShelfBayListInfo items.
 */
namespace GaldaLor.Filer.Cluster.Ses {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageShelfBayListInfoResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Ses.ShelfBayListInfo[] ShelfBayListField;
        
        /// <summary>
        /// Items are read from &lt;shelf-bay-list-info&gt; children of &lt;shelf-bay-list&gt;.
        /// Without that wrapper the array stays null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("shelf-bay-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("shelf-bay-list-info")]
        public GaldaLor.Filer.Cluster.Ses.ShelfBayListInfo[] ShelfBayList {
            get {
                return this.ShelfBayListField;
            }
            set {
                this.ShelfBayListField = value;
            }
        }
    }
}
