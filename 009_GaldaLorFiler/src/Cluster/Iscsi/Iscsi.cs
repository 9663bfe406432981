using System.Xml;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cluster.Iscsi
{
/// <summary>
/// <para>Transmitted iSCSI packet statistics.</para>
/// </summary>
    [XmlRoot("iscsi-transmitted-stats-info")]
    public class IscsiTransmittedStatsInfo : NaSerializable
    {
    
    /// <summary>
    /// <para>Number of iSCSI Async Messages packets transmitted.</para>
    /// </summary>
    
        [XmlElement("async-msg")]
        public long? AsyncMsg {
            // Every counter here is long? with no Specified companion. Null means the reply lacked
            // that counter, which is distinct from a count of 0.
            get { return this.asyncMsgField; }
            set { this.asyncMsgField = value; }
        }
        private long? asyncMsgField;
    
    /// <summary>
    /// <para>Number of iSCSI Data-In packets transmitted.</para>
    /// </summary>
    
        [XmlElement("data-in")]
        public long? DataIn {
            get { return this.dataInField; }
            set { this.dataInField = value; }
        }
        private long? dataInField;
    
    /// <summary>
    /// <para>Number of iSCSI Login Response packets transmitted.</para>
    /// </summary>
    
        [XmlElement("login-rsp")]
        public long? LoginRsp {
            get { return this.loginRspField; }
            set { this.loginRspField = value; }
        }
        private long? loginRspField;
    
    /// <summary>
    /// <para>Number of iSCSI Logout Response packets transmitted.</para>
    /// </summary>
    
        [XmlElement("logout-rsp")]
        public long? LogoutRsp {
            get { return this.logoutRspField; }
            set { this.logoutRspField = value; }
        }
        private long? logoutRspField;
    
    /// <summary>
    /// <para>Number of iSCSI NOP-In packets transmitted.</para>
    /// </summary>
    
        [XmlElement("nop-in")]
        public long? NopIn {
            get { return this.nopInField; }
            set { this.nopInField = value; }
        }
        private long? nopInField;
    
    /// <summary>
    /// <para>Number of iSCSI Ready To Transmit packets transmitted.</para>
    /// </summary>
    
        [XmlElement("ready-to-transmit")]
        public long? ReadyToTransmit {
            get { return this.readyToTransmitField; }
            set { this.readyToTransmitField = value; }
        }
        private long? readyToTransmitField;
    
    /// <summary>
    /// <para>Number of iSCSI Reject packets transmitted.</para>
    /// </summary>
    
        [XmlElement("reject")]
        public long? Reject {
            get { return this.rejectField; }
            set { this.rejectField = value; }
        }
        private long? rejectField;
    
    /// <summary>
    /// <para>Number of iSCSI SCSI Response packets transmitted.</para>
    /// </summary>
    
        [XmlElement("scsi-rsp")]
        public long? ScsiRsp {
            get { return this.scsiRspField; }
            set { this.scsiRspField = value; }
        }
        private long? scsiRspField;
    
    /// <summary>
    /// <para>Number of iSCSI Task Management Response packets transmitted.</para>
    /// </summary>
    
        [XmlElement("scsi-task-mgt-rsp")]
        public long? ScsiTaskMgtRsp {
            get { return this.scsiTaskMgtRspField; }
            set { this.scsiTaskMgtRspField = value; }
        }
        private long? scsiTaskMgtRspField;
    
    /// <summary>
    /// <para>Number of iSCSI Text Response packets transmitted.</para>
    /// </summary>
    
        [XmlElement("text-rsp")]
        public long? TextRsp {
            get { return this.textRspField; }
            set { this.textRspField = value; }
        }
        private long? textRspField;
    
    /// <summary>
    /// <para>Total of all iSCSI packets transmitted.</para>
    /// </summary> 
        [XmlElement("total")]
        public long? Total {
            // Read as reported. Nothing here computes it from the counters above.
            get { return this.totalField; }
            set { this.totalField = value; }
        }
        private long? totalField;
    }

    
/// <summary>
/// <para>TPGroup list entry info</para>
/// </summary>
    [XmlRoot("iscsi-tpgroup-list-entry-info")]
    public class IscsiTpgroupListEntryInfo : NaSerializable
    {
    
        /// <summary>
        /// Each entry is an &lt;interface-list-entry-info&gt; inside
        /// &lt;interface-list-entries&gt;. Null when the wrapper is absent.
        /// </summary>
        [XmlArray("interface-list-entries")]
        [XmlArrayItem("interface-list-entry-info")]
        public InterfaceListEntryInfo[] InterfaceListEntries {
            get { return this.interfaceListEntriesField; }
            set { this.interfaceListEntriesField = value; }
        }
        private InterfaceListEntryInfo[] interfaceListEntriesField;
    
    /// <summary>
    /// <para>Specifies whether the TPGroup is user defined.</para>
    /// </summary>
    
        [XmlElement("is-user-defined")]
        public bool? IsUserDefined {
            // Has no Specified companion, so null (not reported) stays distinct from false.
            get { return this.isUserDefinedField; }
            set { this.isUserDefinedField = value; }
        }
        private bool? isUserDefinedField;
    
        [XmlElement("tpgroup-name")]
        public string TpgroupName {
            get { return this.tpgroupNameField; }
            set { this.tpgroupNameField = value; }
        }
        private string tpgroupNameField;
    
    /// <summary>
    /// <para>The target portal group tag</para>
    /// </summary>
    
        [XmlElement("tpgroup-tag")]
        public long? TpgroupTag {
            get { return this.tpgroupTagField; }
            set { this.tpgroupTagField = value; }
        }
        private long? tpgroupTagField;
    
    /// <summary>
    /// <para>The Vserver for the target portal group or interface</para>
    /// </summary> 
        [XmlElement("vserver")]
        public string Vserver {
            get { return this.vserverField; }
            set { this.vserverField = value; }
        }
        private string vserverField;
    }
}
namespace GaldaLor.Filer.Cluster.Iscsi
{
// iscsi-interface-get-iter (Iter-able = True)
// Returns iSCSI interface information regarding the target portal groups,
// storage arrays, and the interfaces that connect them as well as portal group
// authorization status.
    [XmlRoot("iscsi-interface-get-iter")]
    public class IscsiInterfaceGetIter : NaApi<IscsiInterfaceGetIterResult>
    {
    /// <summary>
    /// <para>TPGroup list entry information</para>
    /// </summary>
    
        [XmlElement("desired-attributes")]
        public IscsiInterfaceListEntryInfo DesiredAttributes {
            // Typed as IscsiInterfaceListEntryInfo, not the IscsiTpgroupListEntryInfo above. Query
            // uses the same type.
            get { return this.desiredAttributesField; }
            set { this.desiredAttributesField = value; }
        }
        private IscsiInterfaceListEntryInfo desiredAttributesField;
    
    /// <summary>
    /// <para>The maximum number of records to return in this call. Default: 20</para>
    /// </summary>    
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Null omits max-records, and the default of 20 applies.
            get { return this.maxRecordsField; }
            set { this.maxRecordsField = value; MaxRecordsSpecified = true; }
        }
        private long? maxRecordsField;
    [XmlIgnore]
        public bool MaxRecordsSpecified {
            get { return this.maxRecordsField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>TPGroup list entry information</para>
    /// </summary> 
        [XmlElement("query")]
        public IscsiInterfaceListEntryInfo Query {
            get { return this.queryField; }
            set { this.queryField = value; }
        }
        private IscsiInterfaceListEntryInfo queryField;
    
    /// <summary>
    /// <para>Tag from a previous call to indicate where to resume querying the list.
    /// Defaults to start of list.</para>
    /// </summary>    
        [XmlElement("tag")]
        public string Tag {
            // Set to the previous NextTag to continue; null starts at the beginning.
            get { return this.tagField; }
            set { this.tagField = value; }
        }
        private string tagField;
    }
    [XmlRoot("results")]
    public class IscsiInterfaceGetIterResult : ApiResult
    {
    /// <summary>
    /// <para>The target interface list.</para>
    /// </summary>
    
        [XmlArray("attributes-list")]
        [XmlArrayItem("iscsi-interface-list-entry-info")]
        public IscsiInterfaceListEntryInfo[] AttributesList {
            // Null when attributes-list is absent and empty when it has no children.
            get { return this.attributesListField; }
            set { this.attributesListField = value; }
        }
        private IscsiInterfaceListEntryInfo[] attributesListField;
    
    /// <summary>
    /// <para>This tag is used to fetch the next set of objects. If it is missing, then
    /// there are no more objects to fetch.</para>
    /// </summary>
    
        [XmlElement("next-tag")]
        public string NextTag {
            // Paging ends when this is null.
            get { return this.nextTagField; }
            set { this.nextTagField = value; }
        }
        private string nextTagField;
    
    /// <summary>
    /// <para>The number of records in &apos;attributes-list&apos;</para>
    /// </summary> 
        [XmlElement("num-records")]
        public long? NumRecords {
            // Null only means num-records was absent.
            get { return this.numRecordsField; }
            set { this.numRecordsField = value; }
        }
        private long? numRecordsField;
    }

}
