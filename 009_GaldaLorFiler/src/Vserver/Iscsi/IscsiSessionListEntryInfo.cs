using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("iscsi-session-list-entry-info")]
    public partial class IscsiSessionListEntryInfo : NaSerializable
    {
        private int? CmdWindowSizeField;
        private bool? DataPduInOrderField;
        private bool? DataSequenceInOrderField;
        private int? DefaultTimeToRetainField;
        private int? DefaultTimeToWaitField;
        private int? ErrorRecoveryLevelField;
        private int? FirstBurstLengthField;
        private bool? ImmediateDataEnabledField;
        private bool? InitialR2tEnabledField;
        private string InitiatorAliasnameField;
        private string InitiatorNodenameField;
        private global::GaldaLor.Filer.Cluster.Iscsi.IscsiSessionConnectionListEntryInfo[] IscsiSessionConnectionListEntriesField;
        private IscsiSesssionCmdListEntryInfo[] IscsiSesssionCmdListEntriesField;
        private string IsidField;
        private int? MaxBurstLengthField;
        private int? MaxConnectionsField;
        private int? MaxIosPerSessionField;
        private int? MaxOutstandingR2tField;
        private string SessionTypeField;
        private int? TargetSessionIdField;
        private string TpgroupNameField;
        private int? TpgroupTagField;
        private string VserverField;
        /// <summary>
        /// The maximum number of unacknowledged commands per session.
        /// </summary>
        [XmlElement("cmd-window-size")]
        public int? CmdWindowSize
        {
            // Item read from responses: no setter here keeps a specified flag, so each value is
            // either what the session reported or null when the element was absent.
            get { return CmdWindowSizeField; }
            set { CmdWindowSizeField = value; }
        }

        /// <summary>
        /// Flag to indicate whether the data protocol data units (PDUs) within a
        /// sequence path must be in order.
        /// </summary>
        [XmlElement("data-pdu-in-order")]
        public bool? DataPduInOrder
        {
            get { return DataPduInOrderField; }
            set { DataPduInOrderField = value; }
        }

        /// <summary>
        /// Flag to indicate whether the initiator enforces in-order sequence of the data.
        /// </summary>
        [XmlElement("data-sequence-in-order")]
        public bool? DataSequenceInOrder
        {
            get { return DataSequenceInOrderField; }
            set { DataSequenceInOrderField = value; }
        }

        /// <summary>
        /// The default time to retain (DTR) connection-allegiance to a failed
        /// connection in seconds.
        /// </summary>
        [XmlElement("default-time-to-retain")]
        public int? DefaultTimeToRetain
        {
            get { return DefaultTimeToRetainField; }
            // Seconds. Reassignment stays possible for this long after DefaultTimeToWait has
            // passed.
            set { DefaultTimeToRetainField = value; }
        }

        /// <summary>
        /// The default time to wait (DTW) before reassigning connection-allegiance
        /// following a dropped connection in seconds.
        /// </summary>
        [XmlElement("default-time-to-wait")]
        public int? DefaultTimeToWait
        {
            get { return DefaultTimeToWaitField; }
            // Seconds. With a wait of 2 and a retain of 20, a task can be reassigned between 2 and
            // 22 seconds after the connection drops.
            set { DefaultTimeToWaitField = value; }
        }

        /// <summary>
        /// The ability of the target to recover from errors at the Nexus level.
        /// </summary>
        [XmlElement("error-recovery-level")]
        public int? ErrorRecoveryLevel
        {
            get { return ErrorRecoveryLevelField; }
            // iSCSI defines levels 0 to 2, and a higher level recovers at a finer granularity.
            set { ErrorRecoveryLevelField = value; }
        }

        /// <summary>
        /// The maximum unsolicited data supported in an iSCSI protocol data unit (PDU).
        /// </summary>
        [XmlElement("first-burst-length")]
        public int? FirstBurstLength
        {
            get { return FirstBurstLengthField; }
            // Bytes. In iSCSI this value never exceeds MaxBurstLength.
            set { FirstBurstLengthField = value; }
        }

        /// <summary>
        /// Flag to indicate whether the initiator and target sessions support
        /// immediate data send to the target.
        /// </summary>
        [XmlElement("immediate-data-enabled")]
        public bool? ImmediateDataEnabled
        {
            get { return ImmediateDataEnabledField; }
            set { ImmediateDataEnabledField = value; }
        }

        /// <summary>
        /// Flag to indicate whether an initiator gets R2T (ready to transfer) following
        /// the initial burst.
        /// </summary>
        [XmlElement("initial-r2t-enabled")]
        public bool? InitialR2tEnabled
        {
            get { return InitialR2tEnabledField; }
            // When this is true and ImmediateDataEnabled is false, no unsolicited data is sent, so
            // FirstBurstLength has no effect.
            set { InitialR2tEnabledField = value; }
        }

        /// <summary>
        /// Initiator’s alias name.
        /// </summary>
        [XmlElement("initiator-aliasname")]
        public string InitiatorAliasname
        {
            get { return InitiatorAliasnameField; }
            set { InitiatorAliasnameField = value; }
        }

        /// <summary>
        /// Initiator’s node name.
        /// </summary>
        [XmlElement("initiator-nodename")]
        public string InitiatorNodename
        {
            get { return InitiatorNodenameField; }
            set { InitiatorNodenameField = value; }
        }

        /// <summary>
        /// Connection parameters in the iSCSI session.
        /// </summary>
        [XmlArray("iscsi-session-connection-list-entries")]
        [XmlArrayItem("iscsi-session-connection-list-entry-info")]
        public global::GaldaLor.Filer.Cluster.Iscsi.IscsiSessionConnectionListEntryInfo[] IscsiSessionConnectionListEntries
        {
            get { return IscsiSessionConnectionListEntriesField; }
            // Wrapper and item element names are matched literally against the response. Null when
            // the wrapper is absent; each connection in the session has its own entry.
            set { IscsiSessionConnectionListEntriesField = value; }
        }

        /// <summary>
        /// Command parameters in the iSCSI session.
        /// </summary>
        [XmlArray("iscsi-sesssion-cmd-list-entries")]
        [XmlArrayItem("iscsi-sesssion-cmd-list-entry-info")]
        public IscsiSesssionCmdListEntryInfo[] IscsiSesssionCmdListEntries
        {
            get { return IscsiSesssionCmdListEntriesField; }
            // Names are matched literally against the response; null when the wrapper element is
            // absent.
            set { IscsiSesssionCmdListEntriesField = value; }
        }

        /// <summary>
        /// The logical iSCSI initiator port identifier.
        /// </summary>
        [XmlElement("isid")]
        public string Isid
        {
            get { return IsidField; }
            // Kept as the text the server sent; nothing here parses it.
            set { IsidField = value; }
        }

        /// <summary>
        /// The negotiated maximum formatted unsolicited data by an iSCSI protocol data
        /// unit (PDU).
        /// </summary>
        [XmlElement("max-burst-length")]
        public int? MaxBurstLength
        {
            get { return MaxBurstLengthField; }
            // Bytes; at least FirstBurstLength in a negotiated session.
            set { MaxBurstLengthField = value; }
        }

        /// <summary>
        /// The number of connections with which the target allows to establish a session.
        /// the default is 1. 
        /// </summary>
        [XmlElement("max-connections")]
        public int? MaxConnections
        {
            get { return MaxConnectionsField; }
            // The default is 1 per the description, meaning a single connection per session.
            set { MaxConnectionsField = value; }
        }

        /// <summary>
        /// The number of nexus this connection accommodates.
        /// </summary>
        [XmlElement("max-ios-per-session")]
        public int? MaxIosPerSession
        {
            get { return MaxIosPerSessionField; }
            set { MaxIosPerSessionField = value; }
        }

        /// <summary>
        /// The maximum number of outstanding R2T (ready to transfer) requests.
        /// </summary>
        [XmlElement("max-outstanding-r2t")]
        public int? MaxOutstandingR2t
        {
            get { return MaxOutstandingR2tField; }
            set { MaxOutstandingR2tField = value; }
        }

        /// <summary>
        /// iSCSI session type.
        /// </summary>
        [XmlElement("session-type")]
        public string SessionType
        {
            get { return SessionTypeField; }
            set { SessionTypeField = value; }
        }

        /// <summary>
        /// The target generated session identifying handle.
        /// </summary>
        [XmlElement("target-session-id")]
        public int? TargetSessionId
        {
            get { return TargetSessionIdField; }
            // iSCSI carries this handle in 16 bits, so an int holds any value it can take.
            set { TargetSessionIdField = value; }
        }

        /// <summary>
        /// The name of the target portal group
        /// </summary>
        [XmlElement("tpgroup-name")]
        public string TpgroupName
        {
            get { return TpgroupNameField; }
            set { TpgroupNameField = value; }
        }

        /// <summary>
        /// Target portal group tag.
        /// </summary>
        [XmlElement("tpgroup-tag")]
        public int? TpgroupTag
        {
            get { return TpgroupTagField; }
            // The same kind of tag that IscsiTpgroupDestroy takes to choose the group to remove.
            set { TpgroupTagField = value; }
        }

        /// <summary>
        /// Vserver that owns the active connections for this session. 
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
    }
}
