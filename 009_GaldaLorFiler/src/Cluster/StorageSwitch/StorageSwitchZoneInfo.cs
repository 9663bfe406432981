using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageSwitch
{
    /// <summary>
    /// The zone information of a storage switch
    /// </summary>
    [XmlRoot(ElementName = "storage-switch-zone-info")]
    public partial class StorageSwitchZoneInfo : global::GaldaLor.NaSerializable
    {
        private string MemberPortIdField;
        private string MemberPortNameField;
        private string MemberPortSwitchNameField;
        private string MemberWwnField;
        private string NameField;
        private int? VsanIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VsanIdSpecified;
        /// <summary>
        /// The member port id
        /// </summary>
        [XmlElement("member-port-id")]
        public string MemberPortId
        {
            // Every member is optional in the reply, so any of them can be null after parsing.
            get { return MemberPortIdField; }
            set { MemberPortIdField = value; }
        }

        /// <summary>
        /// The member port name
        /// </summary>
        [XmlElement("member-port-name")]
        public string MemberPortName
        {
            get { return MemberPortNameField; }
            set { MemberPortNameField = value; }
        }

        /// <summary>
        /// The member port switch name
        /// </summary>
        [XmlElement("member-port-switch-name")]
        public string MemberPortSwitchName
        {
            get { return MemberPortSwitchNameField; }
            set { MemberPortSwitchNameField = value; }
        }

        /// <summary>
        /// The member wwn
        /// </summary>
        [XmlElement("member-wwn")]
        public string MemberWwn
        {
            // The WWN is kept exactly as the reply's text, and no format is checked here.
            get { return MemberWwnField; }
            set { MemberWwnField = value; }
        }

        /// <summary>
        /// The zone name
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return NameField; }
            set { NameField = value; }
        }

        /// <summary>
        /// The vsan id
        /// </summary>
        [XmlElement("vsan-id")]
        public int? VsanId
        {
            get { return VsanIdField; }
            // The setter also sets VsanIdSpecified, so any assignment puts vsan-id in the
            // serialized output.
            set { VsanIdField = value; VsanIdSpecified = true; }
        }
    }
}
