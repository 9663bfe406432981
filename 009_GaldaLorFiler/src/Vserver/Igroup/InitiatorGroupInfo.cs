/*
 * Describes one initiator group as an initiator-group-info element. It holds the name, uuid, type,
 * OS type, portset and vserver, the ALUA, VSA, partner and throttle settings, an optional LUN id
 * and the list of member initiators. Only InitiatorGroupUsePartner and LunId have Specified flags.
 * The other nullable members, the strings and the array are controlled only by whether they are
 * null.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Igroup
{
    [XmlRoot("initiator-group-info")]
    public partial class InitiatorGroupInfo : NaSerializable
    {
        /// <summary>
        /// InitiatorGroupAluaEnabled, InitiatorGroupThrottleBorrow and InitiatorGroupVsaEnabled are
        /// bool? with no flag. Unlike InitiatorGroupUsePartner, their setters store the value and
        /// nothing else.
        /// </summary>
        private bool? InitiatorGroupAluaEnabledField;
        /// <summary>
        /// The name, uuid, type, OS type, portset name and vserver are plain strings, written while
        /// they are non-null.
        /// </summary>
        private string InitiatorGroupNameField;
        private string InitiatorGroupOsTypeField;
        private string InitiatorGroupPortsetNameField;
        private bool? InitiatorGroupThrottleBorrowField;
        /// <summary>
        /// The throttle reserve is long? and likewise has no flag.
        /// </summary>
        private long? InitiatorGroupThrottleReserveField;
        private string InitiatorGroupTypeField;
        private bool? InitiatorGroupUsePartnerField;
        /// <summary>
        /// Raised by the InitiatorGroupUsePartner setter. XmlSerializer writes
        /// initiator-group-use-partner only while this flag is true, and XmlIgnore keeps the flag
        /// itself from ever being written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InitiatorGroupUsePartnerSpecified;
        private string InitiatorGroupUuidField;
        private bool? InitiatorGroupVsaEnabledField;
        /// <summary>
        /// Member initiators are held as an array of InitiatorInfo; each entry is serialized as an
        /// initiator-info element inside one initiators wrapper.
        /// </summary>
        private InitiatorInfo[] InitiatorsField;
        private int? LunIdField;
        /// <summary>
        /// LunId is int?, holding at most 2,147,483,647, and it is sent only after its setter has
        /// raised this flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIdSpecified;
        private string VserverField;
        [XmlElement("initiator-group-alua-enabled")]
        public bool? InitiatorGroupAluaEnabled
        {
            get
            {
                return this.InitiatorGroupAluaEnabledField;
            }
            set
            {
                this.InitiatorGroupAluaEnabledField = value;
            }
        }

        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName
        {
            get
            {
                return this.InitiatorGroupNameField;
            }
            set
            {
                this.InitiatorGroupNameField = value;
            }
        }

        [XmlElement("initiator-group-os-type")]
        public string InitiatorGroupOsType
        {
            get
            {
                return this.InitiatorGroupOsTypeField;
            }
            set
            {
                this.InitiatorGroupOsTypeField = value;
            }
        }

        [XmlElement("initiator-group-portset-name")]
        public string InitiatorGroupPortsetName
        {
            get
            {
                return this.InitiatorGroupPortsetNameField;
            }
            set
            {
                this.InitiatorGroupPortsetNameField = value;
            }
        }

        [XmlElement("initiator-group-throttle-borrow")]
        public bool? InitiatorGroupThrottleBorrow
        {
            get
            {
                return this.InitiatorGroupThrottleBorrowField;
            }
            set
            {
                this.InitiatorGroupThrottleBorrowField = value;
            }
        }

        [XmlElement("initiator-group-throttle-reserve")]
        public long? InitiatorGroupThrottleReserve
        {
            get
            {
                return this.InitiatorGroupThrottleReserveField;
            }
            set
            {
                this.InitiatorGroupThrottleReserveField = value;
            }
        }

        [XmlElement("initiator-group-type")]
        public string InitiatorGroupType
        {
            get
            {
                return this.InitiatorGroupTypeField;
            }
            set
            {
                this.InitiatorGroupTypeField = value;
            }
        }

        [XmlElement("initiator-group-use-partner")]
        public bool? InitiatorGroupUsePartner
        {
            get
            {
                return this.InitiatorGroupUsePartnerField;
            }
            set
            {
                // Assigning null still raises the flag, so clear InitiatorGroupUsePartnerSpecified
                // directly to omit the element.
                this.InitiatorGroupUsePartnerField = value;
                this.InitiatorGroupUsePartnerSpecified = true;
            }
        }

        [XmlElement("initiator-group-uuid")]
        public string InitiatorGroupUuid
        {
            get
            {
                return this.InitiatorGroupUuidField;
            }
            set
            {
                this.InitiatorGroupUuidField = value;
            }
        }

        [XmlElement("initiator-group-vsa-enabled")]
        public bool? InitiatorGroupVsaEnabled
        {
            get
            {
                return this.InitiatorGroupVsaEnabledField;
            }
            set
            {
                this.InitiatorGroupVsaEnabledField = value;
            }
        }

        /// <summary>
        /// Example: two InitiatorInfo objects give initiators with two initiator-info children in
        /// array order. A null array leaves initiators out, while an empty one writes the wrapper
        /// with no children.
        /// </summary>
        [XmlArray("initiators")]
        [XmlArrayItem("initiator-info")]
        public InitiatorInfo[] Initiators
        {
            get
            {
                return this.InitiatorsField;
            }
            set
            {
                this.InitiatorsField = value;
            }
        }

        [XmlElement("lun-id")]
        public int? LunId
        {
            get
            {
                return this.LunIdField;
            }
            set
            {
                // Follows the same pattern as the partner setter: any assignment, null included,
                // marks lun-id for output.
                this.LunIdField = value;
                this.LunIdSpecified = true;
            }
        }

        [XmlElement("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
