using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
    /// <summary>
    /// The storage-shelf-info-get API is used to retrieve the information of a storage shelf.
    /// </summary>
    [XmlRoot(ElementName = "storage-shelf-info-get")]
    public partial class StorageShelfInfoGet : global::GaldaLor.NaApi<StorageShelfInfoGetResult>
    {
        private global::GaldaLor.Filer.Cluster.StorageShelf.StorageShelfInfo DesiredAttributesField;
        private string ShelfField;
        /// <summary>
        /// If specified, the response will be tailored to only contain the attributes specified.
        /// </summary>
        [XmlElement("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.StorageShelf.StorageShelfInfo DesiredAttributes
        {
            // When null, no desired-attributes element is sent and the reply is not narrowed to
            // chosen fields.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// Name of the Shelf 
        /// </summary>
        [XmlElement("shelf")]
        public string Shelf
        {
            // Null sends no shelf element.
            get { return ShelfField; }
            set { ShelfField = value; }
        }
    }
}
