// ReSharper disable ClassNeverInstantiated.Global
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Igroup
{
    [XmlRoot(ElementName = "initiator-group-info")]
    public partial class InitiatorGroupInfo : NaSerializable
    {
        /// <summary>
        /// Only InitiatorGroupUsePartner and LunId carry Specified flags raised by their setters.
        /// Reading either element runs its setter, so the flag records whether that element was
        /// present.
        /// </summary>
        private bool? InitiatorGroupUsePartnerField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InitiatorGroupUsePartnerSpecified;
        private int? LunIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIdSpecified;
        /// <summary>
        /// The alua, throttle and vsa properties are nullable but have no Specified flag, so
        /// whether they are written depends only on their value. XmlSerializer writes a null
        /// Nullable as an element marked xsi:nil rather than leaving it out.
        /// </summary>
        [XmlElement(ElementName = "initiator-group-alua-enabled")]
        public bool? InitiatorGroupAluaEnabled { get; set; }

        [XmlElement(ElementName = "initiator-group-name")]
        public string InitiatorGroupName { get; set; }

        [XmlElement(ElementName = "initiator-group-os-type")]
        public string InitiatorGroupOsType { get; set; }

        [XmlElement(ElementName = "initiator-group-portset-name")]
        public string InitiatorGroupPortsetName { get; set; }

        [XmlElement(ElementName = "initiator-group-throttle-borrow")]
        public bool? InitiatorGroupThrottleBorrow { get; set; }

        [XmlElement(ElementName = "initiator-group-throttle-reserve")]
        public long? InitiatorGroupThrottleReserve { get; set; }

        [XmlElement(ElementName = "initiator-group-type")]
        public string InitiatorGroupType { get; set; }

        [XmlElement(ElementName = "initiator-group-use-partner")]
        public bool? InitiatorGroupUsePartner
        {
            get { return InitiatorGroupUsePartnerField; }
            set
            {
                InitiatorGroupUsePartnerField = value;
                InitiatorGroupUsePartnerSpecified = true;
            }
        }

        [XmlElement(ElementName = "initiator-group-uuid")]
        public string InitiatorGroupUuid { get; set; }

        [XmlElement(ElementName = "initiator-group-vsa-enabled")]
        public bool? InitiatorGroupVsaEnabled { get; set; }

        /// <summary>
        /// The initiators wrapper holds initiator-info children, one InitiatorInfo each. The array
        /// is null when the wrapper is absent and empty when it has no children.
        /// </summary>
        [XmlArray("initiators")]
        [XmlArrayItem("initiator-info")]
        public InitiatorInfo[] Initiators { get; set; }

        /// <summary>
        /// LunId is a 32-bit int? while the other numbers here are long?, so a lun-id value outside
        /// the Int32 range cannot be read into it.
        /// </summary>
        [XmlElement(ElementName = "lun-id")]
        public int? LunId
        {
            get { return LunIdField; }
            set
            {
                LunIdField = value;
                LunIdSpecified = true;
            }
        }

        [XmlElement(ElementName = "vserver")]
        public string Vserver { get; set; }
    }
}
