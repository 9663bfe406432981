using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageInitiator
{
    /// <summary>
    /// Quiesce LUN paths from appearing to Data ONTAP running on the remote node
    /// </summary>
    [XmlRoot(ElementName = "storage-initiator-path-quiesce")]
    public partial class StorageInitiatorPathQuiesce : global::GaldaLor.NaApi<StorageInitiatorPathQuiesceResult>
    {
        private string InitiatorField;
        private int? LunNumberField;
        private string NodeField;
        private string TargetWwpnField;
        /// <summary>
        /// Initiator key
        /// </summary>
        [XmlElement("initiator")]
        public string Initiator
        {
            // Every member here is a reference type with no Specified flag. Null members write no
            // element.
            get { return InitiatorField; }
            set { InitiatorField = value; }
        }

        /// <summary>
        /// LUN Number
        /// </summary>
        [XmlElement("lun-number")]
        public int? LunNumber
        {
            // Unlike most numeric members in these types, this setter sets no Specified flag.
            get { return LunNumberField; }
            set { LunNumberField = value; }
        }

        /// <summary>
        /// Node Name
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            get { return NodeField; }
            set { NodeField = value; }
        }

        /// <summary>
        /// Target WWPN
        /// </summary>
        [XmlElement("target-wwpn")]
        public string TargetWwpn
        {
            get { return TargetWwpnField; }
            set { TargetWwpnField = value; }
        }
    }
}
