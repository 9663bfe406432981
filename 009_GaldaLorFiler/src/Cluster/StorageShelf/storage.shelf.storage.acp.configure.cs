using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
    [XmlRoot("storage-shelf-storage-acp-configure")]
    public partial class StorageShelfStorageAcpConfigure : NaApi<StorageShelfStorageAcpConfigureResult>
    {
        private bool IsEnabledField;
        private string NetmaskField;
        private string SubnetField;

        /// <summary>
        /// <para>Flag to determine if the ACP should be enabled or
        /// disabled</para>
        /// </summary>

        [XmlElement("is-enabled")]
        public bool IsEnabled {
            // Plain bool with no Specified flag, so is-enabled is always sent; an unassigned
            // request sends false.
            get { return IsEnabledField; }
            set { IsEnabledField = value; }
        }
        
        /// <summary>
        /// <para>Value of the network mask to be configured.</para>
        /// </summary>

        [XmlElement("netmask")]
        public string Netmask {
            // Passed through as a string without local checks; set it together with Subnet.
            get { return NetmaskField; }
            set { NetmaskField = value; }
        }
        
        /// <summary>
        /// <para>Value of the subnet address to be configured.</para>
        /// </summary>

        [XmlElement("subnet")]
        public string Subnet {
            get { return SubnetField; }
            set { SubnetField = value; }
        }
        
    }
}
