using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StoragePool
{
    /// <summary>
    /// This API allocates and assigns disks to a cache.
    /// </summary>
    [XmlRoot(ElementName = "storage-pool-create")]
    public partial class StoragePoolCreate : global::GaldaLor.NaApi<StoragePoolCreateResult>
    {
        private string[] DiskListField;
        private bool? SimulateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SimulateSpecified;
        private string StoragePoolField;
        /// <summary>
        /// List of disks
        /// </summary>
        [XmlArrayItem("disk-name")]
        [XmlArray("disk-list")]
        public string[] DiskList
        {
            // Each name is written as its own disk-name element inside disk-list. A null array
            // writes no disk-list at all.
            get { return DiskListField; }
            set { DiskListField = value; }
        }

        /// <summary>
        /// Whether the storage pool creation is only simulated.
        /// </summary>
        [XmlElement("simulate")]
        public bool? Simulate
        {
            get { return SimulateField; }
            // The setter also sets SimulateSpecified, so assigning even false sends the simulate
            // element.
            set { SimulateField = value; SimulateSpecified = true; }
        }

        /// <summary>
        /// Name of the storage pool
        /// </summary>
        [XmlElement("storage-pool")]
        public string StoragePool
        {
            get { return StoragePoolField; }
            set { StoragePoolField = value; }
        }
    }
}
