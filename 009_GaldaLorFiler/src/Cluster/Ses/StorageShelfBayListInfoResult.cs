namespace GaldaLor.Filer.Cluster.Ses {
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageShelfBayListInfoResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Ses.ShelfBayListInfo[] ShelfBayListField;
        
        /// <summary>
        /// Null when shelf-bay-list is absent. Every shelf-bay-list-info child yields one
        /// ShelfBayListInfo.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("shelf-bay-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("shelf-bay-list-info")]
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
