/*
 * Holds one portset record for XML serialization: its name, UUID, type, vserver, a port count and
 * two string lists, one of initiator group names and one of port names. Each property only reads
 * or writes its backing field, so nothing here checks that PortsetPortTotal matches the length of
 * PortsetPortInfo. XmlSerializer builds instances through the parameterless constructor when
 * reading.
 */
namespace GaldaLor.Filer.Cluster.Portset
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// <nodietag name="portset-infoType"><subsys>Portset Iscsi</subsys></nodietag>
    /// <para>Information about a portset.</para>
    /// </summary>
    [XmlRootAttribute("portset-info")]
    public partial class PortsetInfo : NaSerializable
    {
        /// <summary>
        /// Each string in this array is written as an initiator-group-name child inside a single
        /// initiator-group-info wrapper; for example ["g1","g2"] becomes
        /// &lt;initiator-group-info&gt;&lt;initiator-group-name&gt;g1&lt;/initiator-group-name&gt;&lt;initiator-group-name&gt;g2&lt;/initiator-group-name&gt;&lt;/initiator-group-info&gt;.
        /// </summary>
        private global::System.String[] InitiatorGroupInfoField;
        private global::System.String PortsetNameField;
        /// <summary>
        /// Uses the same wrapper-and-item layout as the initiator groups, with portset-port-info as
        /// the wrapper and one portset-port-name per entry.
        /// </summary>
        private global::System.String[] PortsetPortInfoField;
        /// <summary>
        /// Nullable, so an absent portset-port-total element can be told apart from a count of
        /// zero.
        /// </summary>
        private global::System.Nullable<global::System.Int32> PortsetPortTotalField;
        private global::System.String PortsetTypeField;
        /// <summary>
        /// Kept as a plain string, and no format check is done on it here.
        /// </summary>
        private global::System.String PortsetUuidField;
        private global::System.String VserverField;
        /// <summary>
        /// Initiator-group-info
        /// </summary>
        [XmlArrayItem("initiator-group-name")]
        [XmlArrayAttribute("initiator-group-info")]
        public System.String[] InitiatorGroupInfo
        {
            get { return this.InitiatorGroupInfoField; }
            set { this.InitiatorGroupInfoField = value; }
        }

        /// <summary>
        /// Name of the portset that is to be created.
        /// </summary>
        [XmlElement("portset-name")]
        public System.String PortsetName
        {
            get { return this.PortsetNameField; }
            set { this.PortsetNameField = value; }
        }

        /// <summary>
        /// Portset Port Attributes
        /// </summary>
        [XmlArrayItem("portset-port-name")]
        [XmlArrayAttribute("portset-port-info")]
        public System.String[] PortsetPortInfo
        {
            get { return this.PortsetPortInfoField; }
            set { this.PortsetPortInfoField = value; }
        }

        /// <summary>
        /// Number of ports in portset
        /// </summary>
        [XmlElement("portset-port-total")]
        public System.Nullable<System.Int32> PortsetPortTotal
        {
            get { return this.PortsetPortTotalField; }
            set { this.PortsetPortTotalField = value; }
        }

        /// <summary>
        /// Protocol Type
        /// </summary>
        [XmlElement("portset-type")]
        public System.String PortsetType
        {
            get { return this.PortsetTypeField; }
            set { this.PortsetTypeField = value; }
        }

        /// <summary>
        /// UUID for the port set.
        /// </summary>
        [XmlElement("portset-uuid")]
        public System.String PortsetUuid
        {
            get { return this.PortsetUuidField; }
            set { this.PortsetUuidField = value; }
        }

        /// <summary>
        /// Vserver Name
        /// </summary>
        [XmlElement("vserver")]
        public System.String Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }

        public PortsetInfo()
        {
        }
    }
}
