using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
    /// <summary>
    /// This is for accepting/parsing storage-shelf-info-get command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public partial class StorageShelfInfoGetResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.StorageShelf.StorageShelfInfo AttributesField;
        /// <summary>
        /// Instance of storage-shelf object attributes
        /// </summary>
        [XmlElement("attributes")]
        public global::GaldaLor.Filer.Cluster.StorageShelf.StorageShelfInfo Attributes
        {
            // Null if the reply has no attributes element. Fields left out by DesiredAttributes
            // also stay null.
            get { return AttributesField; }
            set { AttributesField = value; }
        }
    }
}
