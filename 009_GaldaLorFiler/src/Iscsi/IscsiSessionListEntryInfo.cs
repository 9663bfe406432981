/*
 * Maps one iscsi-session-list-entry-info XML element to an object for XmlSerializer. It holds
 * scalar session settings as nullable numbers, flags and strings, plus two nested lists of
 * connection and command entries. Properties are plain pass-throughs to private fields with no
 * checks, so whatever the serializer reads is exactly what callers see, including null for
 * elements the reply leaves out. None of these properties has a companion Specified flag.
 */
namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///iSCSI Session List Entry (type vdm_iscsi_session_list_entry_info)
    ///<para>Element List: </para><list type="bullet">
    /// <item>int cmd_window_size</item>
    /// <item>bool data_pdu_in_order</item>
    /// <item>bool data_sequence_in_order</item>
    /// <item>int default_time_to_retain</item>
    /// <item>int default_time_to_wait</item>
    /// <item>int error_recovery_level</item>
    /// <item>int first_burst_length</item>
    /// <item>bool immediate_data_enabled</item>
    /// <item>bool initial_r2t_enabled</item>
    /// <item>string initiator_aliasname</item>
    /// <item>string initiator_nodename</item>
    /// <item>IscsiSessionConnectionListEntryInfo[] iscsi_session_connection_list_entries</item>
    /// <item>IscsiSesssionCmdListEntryInfo[] iscsi_sesssion_cmd_list_entries</item>
    /// <item>string isid</item>
    /// <item>int max_burst_length</item>
    /// <item>int max_connections</item>
    /// <item>int max_outstanding_r2t</item>
    /// <item>string session_type</item>
    /// <item>int target_session_id</item>
    /// <item>int tpgroup_tag</item>
    /// </list>
    /// </summary>
    
    [XmlRoot("iscsi-session-list-entry-info")]
    public partial class IscsiSessionListEntryInfo: NaSerializable
    {
        /// <summary>
        /// Numbers and flags are nullable, so an element missing from the reply stays null instead
        /// of becoming 0 or false. This lets callers tell a value that was not reported from a real
        /// zero.
        /// </summary>
        private int? CmdWindowSizeField;
        private bool? DataPduInOrderField;
        private bool? DataSequenceInOrderField;
        private int? DefaultTimeToRetainField;
        private int? DefaultTimeToWaitField;
        private int? ErrorRecoveryLevelField;
        private int? FirstBurstLengthField;
        private bool? ImmediateDataEnabledField;
        private bool? InitialR2tEnabledField;
        /// <summary>
        /// Strings and arrays also stay null when their element is absent, so callers should expect
        /// null as well as empty text.
        /// </summary>
        private string InitiatorAliasnameField;
        private string InitiatorNodenameField;
        private IscsiSessionConnectionListEntryInfo[] IscsiSessionConnectionListEntriesField;
        private IscsiSesssionCmdListEntryInfo[] IscsiSesssionCmdListEntriesField;
        private string IsidField;
        private int? MaxBurstLengthField;
        private int? MaxConnectionsField;
        private int? MaxOutstandingR2tField;
        private string SessionTypeField;
        private int? TargetSessionIdField;
        private int? TpgroupTagField;
        /// <summary>
        /// Only these XmlElement names decide which reply elements fill which properties. The C#
        /// property names play no part in reading or writing.
        /// </summary>
        [XmlElement("cmd-window-size")]
        public int? CmdWindowSize
        {
            get { return CmdWindowSizeField; }
            set { CmdWindowSizeField = value; }
        }
        /// <summary>
        /// Flags are parsed as xsd:boolean, so the reply must hold true, false, 1 or 0; any other
        /// text makes deserialization fail.
        /// </summary>
        [XmlElement("data-pdu-in-order")]
        public bool? DataPduInOrder
        {
            get { return DataPduInOrderField; }
            set { DataPduInOrderField = value; }
        }
        [XmlElement("data-sequence-in-order")]
        public bool? DataSequenceInOrder
        {
            get { return DataSequenceInOrderField; }
            set { DataSequenceInOrderField = value; }
        }
        [XmlElement("default-time-to-retain")]
        public int? DefaultTimeToRetain
        {
            get { return DefaultTimeToRetainField; }
            set { DefaultTimeToRetainField = value; }
        }
        [XmlElement("default-time-to-wait")]
        public int? DefaultTimeToWait
        {
            get { return DefaultTimeToWaitField; }
            set { DefaultTimeToWaitField = value; }
        }
        [XmlElement("error-recovery-level")]
        public int? ErrorRecoveryLevel
        {
            get { return ErrorRecoveryLevelField; }
            set { ErrorRecoveryLevelField = value; }
        }
        [XmlElement("first-burst-length")]
        public int? FirstBurstLength
        {
            get { return FirstBurstLengthField; }
            set { FirstBurstLengthField = value; }
        }
        [XmlElement("immediate-data-enabled")]
        public bool? ImmediateDataEnabled
        {
            get { return ImmediateDataEnabledField; }
            set { ImmediateDataEnabledField = value; }
        }
        [XmlElement("initial-r2t-enabled")]
        public bool? InitialR2tEnabled
        {
            get { return InitialR2tEnabledField; }
            set { InitialR2tEnabledField = value; }
        }
        /// <summary>
        /// Alias and node name are separate strings, and either one may be null when the reply
        /// leaves it out.
        /// </summary>
        [XmlElement("initiator-aliasname")]
        public string InitiatorAliasname
        {
            get { return InitiatorAliasnameField; }
            set { InitiatorAliasnameField = value; }
        }
        [XmlElement("initiator-nodename")]
        public string InitiatorNodename
        {
            get { return InitiatorNodenameField; }
            set { InitiatorNodenameField = value; }
        }
        /// <summary>
        /// Connections are read from the iscsi-session-connection-list-entries wrapper, with one
        /// entry for each iscsi-session-connection-list-entry-info child.
        /// </summary>
        [XmlArray("iscsi-session-connection-list-entries")]
        [XmlArrayItem("iscsi-session-connection-list-entry-info")]
        public IscsiSessionConnectionListEntryInfo[] IscsiSessionConnectionListEntries
        {
            get { return IscsiSessionConnectionListEntriesField; }
            set { IscsiSessionConnectionListEntriesField = value; }
        }
        /// <summary>
        /// The wrapper and item names keep the triple s exactly as written. If that spelling
        /// changed here, the serializer would no longer match those elements and the array would
        /// stay null.
        /// </summary>
        [XmlArray("iscsi-sesssion-cmd-list-entries")]
        [XmlArrayItem("iscsi-sesssion-cmd-list-entry-info")]
        public IscsiSesssionCmdListEntryInfo[] IscsiSesssionCmdListEntries
        {
            get { return IscsiSesssionCmdListEntriesField; }
            set { IscsiSesssionCmdListEntriesField = value; }
        }
        /// <summary>
        /// Isid is kept as a string, so its text is passed through without any parsing.
        /// </summary>
        [XmlElement("isid")]
        public string Isid
        {
            get { return IsidField; }
            set { IsidField = value; }
        }
        [XmlElement("max-burst-length")]
        public int? MaxBurstLength
        {
            get { return MaxBurstLengthField; }
            set { MaxBurstLengthField = value; }
        }
        [XmlElement("max-connections")]
        public int? MaxConnections
        {
            get { return MaxConnectionsField; }
            set { MaxConnectionsField = value; }
        }
        [XmlElement("max-outstanding-r2t")]
        public int? MaxOutstandingR2t
        {
            get { return MaxOutstandingR2tField; }
            set { MaxOutstandingR2tField = value; }
        }
        [XmlElement("session-type")]
        public string SessionType
        {
            get { return SessionTypeField; }
            set { SessionTypeField = value; }
        }
        /// <summary>
        /// XmlSerializer parses these as 32-bit integers, so a reply value outside the Int32 range
        /// makes deserialization fail rather than being cut down. IscsiTpgroupListInfo carries
        /// tpgroup-tag as long? instead.
        /// </summary>
        [XmlElement("target-session-id")]
        public int? TargetSessionId
        {
            get { return TargetSessionIdField; }
            set { TargetSessionIdField = value; }
        }
        [XmlElement("tpgroup-tag")]
        public int? TpgroupTag
        {
            get { return TpgroupTagField; }
            set { TpgroupTagField = value; }
        }
    }
}
