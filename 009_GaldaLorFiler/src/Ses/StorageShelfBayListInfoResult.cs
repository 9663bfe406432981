namespace GaldaLor.Filer.Ses {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageShelfBayListInfoResult : global::GaldaLor.ApiResult {
        private ShelfBayListInfo[] ShelfBayListField;
        /// <summary>
        /// This element contains information for all shelves on the
        /// filer.
        /// 
        /// If this element is absent, there are no shelves attached
        /// to filer.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("shelf-bay-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("shelf-bay-list-info")]
        public ShelfBayListInfo[] ShelfBayList {
            // Null when the response has no shelf-bay-list element, which the interface uses to
            // mean no shelves are attached. Callers should treat null as zero shelves.
            get {
                return this.ShelfBayListField;
            }
            set {
                this.ShelfBayListField = value;
            }
        }
    }
}
