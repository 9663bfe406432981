//This file was automatically generated from ZAPI XML.
//Changes to this file may cause incorrect behavior and will be lost if the code is regenerated.

#pragma warning disable 108 // new keyword hiding

using System;
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Iscsi
{
    using System = global::System;

    [XmlRoot("iscsi-session-list-entry-info")]
    public partial class IscsiSessionListEntryInfo : NaSerializable 
    {
        /// <summary>
        /// Declares XML shapes for an iSCSI session entry, a security entry, and an iterating iSNS
        /// query with its reply. The session entry is a flat record of nullable numbers and flags
        /// plus two nested lists. Unlike the other classes here, its nullable members have no
        /// Specified flags, and its setters only store the value. The security entry holds strings
        /// only. The iSNS request and reply follow the desired-attributes, query, tag and
        /// max-records layout, with IscsiIsnsInfo used for both the request filters and each
        /// returned item.
        /// </summary>
        private System.Nullable<int> CmdWindowSizeField;
        /// <summary>
        /// These are tri-state flags. For example, data-pdu-in-order containing true reads back as
        /// true, while an absent element leaves the property null, which is distinct from an
        /// explicit false.
        /// </summary>
        private System.Nullable<bool> DataPduInOrderField;
        private System.Nullable<bool> DataSequenceInOrderField;
        /// <summary>
        /// The two time values are stored as raw integers; this class applies no unit conversion or
        /// range check.
        /// </summary>
        private System.Nullable<int> DefaultTimeToRetainField;
        private System.Nullable<int> DefaultTimeToWaitField;
        /// <summary>
        /// ErrorRecoveryLevel is stored exactly as read or assigned, with no bounds applied.
        /// </summary>
        private System.Nullable<int> ErrorRecoveryLevelField;
        /// <summary>
        /// No relation between FirstBurstLength and MaxBurstLength is enforced here. Each is copied
        /// through on its own.
        /// </summary>
        private System.Nullable<int> FirstBurstLengthField;
        private System.Nullable<bool> ImmediateDataEnabledField;
        private System.Nullable<bool> InitialR2tEnabledField;
        /// <summary>
        /// Initiator names are plain strings. A null one is omitted on output, and an empty string
        /// is written as an empty element.
        /// </summary>
        private string InitiatorAliasnameField;
        private string InitiatorNodenameField;
        /// <summary>
        /// Each item child inside the wrapper becomes one array entry. If the wrapper is missing,
        /// the array stays null rather than empty, so readers have to handle both null and zero
        /// length.
        /// </summary>
        private IscsiSessionConnectionListEntryInfo[] IscsiSessionConnectionListEntriesField;
        /// <summary>
        /// Wrapper and item names are matched character for character against the XML, so they have
        /// to stay exactly as spelled here.
        /// </summary>
        private IscsiSesssionCmdListEntryInfo[] IscsiSesssionCmdListEntriesField;
        /// <summary>
        /// Isid is held as a string, so no numeric parsing or formatting is applied to it.
        /// </summary>
        private string IsidField;
        private System.Nullable<int> MaxBurstLengthField;
        private System.Nullable<int> MaxConnectionsField;
        /// <summary>
        /// MaxIosPerSession and MaxOutstandingR2t are nullable ints with no flag, so setting either
        /// one only stores it.
        /// </summary>
        private System.Nullable<int> MaxIosPerSessionField;
        private System.Nullable<int> MaxOutstandingR2tField;
        private string SessionTypeField;
        /// <summary>
        /// Incoming text that does not parse as an int here, or that exceeds the int range, makes
        /// deserialization throw rather than clamp the value.
        /// </summary>
        private System.Nullable<int> TargetSessionIdField;
        private string TpgroupNameField;
        /// <summary>
        /// TpgroupTag is numeric, while TpgroupName beside it is free text; the class keeps no link
        /// between the two.
        /// </summary>
        private System.Nullable<int> TpgroupTagField;
        private string VserverField;
        
        [XmlElement("cmd-window-size")]
        public System.Nullable<int> CmdWindowSize
        {
            get { return this.CmdWindowSizeField; }
            // The setter stores the value only. No CmdWindowSizeSpecified member exists for the
            // serializer to consult.
            set { this.CmdWindowSizeField = value; }
        }
        
        [XmlElement("data-pdu-in-order")]
        public System.Nullable<bool> DataPduInOrder
        {
            get { return this.DataPduInOrderField; }
            set { this.DataPduInOrderField = value; }
        }
        
        [XmlElement("data-sequence-in-order")]
        public System.Nullable<bool> DataSequenceInOrder
        {
            get { return this.DataSequenceInOrderField; }
            set { this.DataSequenceInOrderField = value; }
        }
        
        [XmlElement("default-time-to-retain")]
        public System.Nullable<int> DefaultTimeToRetain
        {
            get { return this.DefaultTimeToRetainField; }
            set { this.DefaultTimeToRetainField = value; }
        }
        
        [XmlElement("default-time-to-wait")]
        public System.Nullable<int> DefaultTimeToWait
        {
            get { return this.DefaultTimeToWaitField; }
            set { this.DefaultTimeToWaitField = value; }
        }
        
        [XmlElement("error-recovery-level")]
        public System.Nullable<int> ErrorRecoveryLevel
        {
            get { return this.ErrorRecoveryLevelField; }
            set { this.ErrorRecoveryLevelField = value; }
        }
        
        [XmlElement("first-burst-length")]
        public System.Nullable<int> FirstBurstLength
        {
            get { return this.FirstBurstLengthField; }
            set { this.FirstBurstLengthField = value; }
        }
        
        [XmlElement("immediate-data-enabled")]
        public System.Nullable<bool> ImmediateDataEnabled
        {
            get { return this.ImmediateDataEnabledField; }
            set { this.ImmediateDataEnabledField = value; }
        }
        
        [XmlElement("initial-r2t-enabled")]
        public System.Nullable<bool> InitialR2tEnabled
        {
            get { return this.InitialR2tEnabledField; }
            set { this.InitialR2tEnabledField = value; }
        }
        
        [XmlElement("initiator-aliasname")]
        public string InitiatorAliasname
        {
            get { return this.InitiatorAliasnameField; }
            set { this.InitiatorAliasnameField = value; }
        }
        
        [XmlElement("initiator-nodename")]
        public string InitiatorNodename
        {
            get { return this.InitiatorNodenameField; }
            set { this.InitiatorNodenameField = value; }
        }
        
        [XmlArrayItem("iscsi-session-connection-list-entry-info")]
        [XmlArray("iscsi-session-connection-list-entries")]
        public IscsiSessionConnectionListEntryInfo[] IscsiSessionConnectionListEntries
        {
            get { return this.IscsiSessionConnectionListEntriesField; }
            set { this.IscsiSessionConnectionListEntriesField = value; }
        }
        
        [XmlArrayItem("iscsi-sesssion-cmd-list-entry-info")]
        [XmlArray("iscsi-sesssion-cmd-list-entries")]
        public IscsiSesssionCmdListEntryInfo[] IscsiSesssionCmdListEntries
        {
            get { return this.IscsiSesssionCmdListEntriesField; }
            set { this.IscsiSesssionCmdListEntriesField = value; }
        }
        
        [XmlElement("isid")]
        public string Isid
        {
            get { return this.IsidField; }
            set { this.IsidField = value; }
        }
        
        [XmlElement("max-burst-length")]
        public System.Nullable<int> MaxBurstLength
        {
            get { return this.MaxBurstLengthField; }
            set { this.MaxBurstLengthField = value; }
        }
        
        [XmlElement("max-connections")]
        public System.Nullable<int> MaxConnections
        {
            get { return this.MaxConnectionsField; }
            set { this.MaxConnectionsField = value; }
        }
        
        [XmlElement("max-ios-per-session")]
        public System.Nullable<int> MaxIosPerSession
        {
            get { return this.MaxIosPerSessionField; }
            set { this.MaxIosPerSessionField = value; }
        }
        
        [XmlElement("max-outstanding-r2t")]
        public System.Nullable<int> MaxOutstandingR2t
        {
            get { return this.MaxOutstandingR2tField; }
            set { this.MaxOutstandingR2tField = value; }
        }
        
        [XmlElement("session-type")]
        public string SessionType
        {
            get { return this.SessionTypeField; }
            set { this.SessionTypeField = value; }
        }
        
        [XmlElement("target-session-id")]
        public System.Nullable<int> TargetSessionId
        {
            get { return this.TargetSessionIdField; }
            set { this.TargetSessionIdField = value; }
        }
        
        [XmlElement("tpgroup-name")]
        public string TpgroupName
        {
            get { return this.TpgroupNameField; }
            set { this.TpgroupNameField = value; }
        }
        
        [XmlElement("tpgroup-tag")]
        public System.Nullable<int> TpgroupTag
        {
            get { return this.TpgroupTagField; }
            set { this.TpgroupTagField = value; }
        }
        
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }

    [XmlRoot("iscsi-security-entry-info")]
    public partial class IscsiSecurityEntryInfo : NaSerializable 
    {
        /// <summary>
        /// Every member of the security entry is a string, so each is left out when null and none
        /// needs a Specified flag.
        /// </summary>
        private string AuthChapPolicyField;
        private string AuthTypeField;
        private string InitiatorField;
        private string OutboundUserNameField;
        /// <summary>
        /// UserName and OutboundUserName are independent elements; setting one does not affect the
        /// other.
        /// </summary>
        private string UserNameField;
        private string VserverField;
        
        [XmlElement("auth-chap-policy")]
        public string AuthChapPolicy
        {
            get { return this.AuthChapPolicyField; }
            set { this.AuthChapPolicyField = value; }
        }
        
        [XmlElement("auth-type")]
        public string AuthType
        {
            get { return this.AuthTypeField; }
            set { this.AuthTypeField = value; }
        }
        
        [XmlElement("initiator")]
        public string Initiator
        {
            get { return this.InitiatorField; }
            set { this.InitiatorField = value; }
        }
        
        [XmlElement("outbound-user-name")]
        public string OutboundUserName
        {
            get { return this.OutboundUserNameField; }
            set { this.OutboundUserNameField = value; }
        }
        
        [XmlElement("user-name")]
        public string UserName
        {
            get { return this.UserNameField; }
            set { this.UserNameField = value; }
        }
        
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }

    [XmlRoot("iscsi-isns-get-iter")]
    public partial class IscsiIsnsGetIter : NaApi<IscsiIsnsGetIterResult>
    {
        /// <summary>
        /// IscsiIsnsInfo is used here both for the attributes to return and, in QueryField, for the
        /// filter.
        /// </summary>
        private IscsiIsnsInfo DesiredAttributesField;
        private System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Raised by the MaxRecords setter. While it is false, max-records is not written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private IscsiIsnsInfo QueryField;
        private string TagField;
        
        [XmlElement("desired-attributes")]
        public IscsiIsnsInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return this.MaxRecordsField; }
            // Any assignment, null included, raises MaxRecordsSpecified.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }
        
        [XmlElement("query")]
        public IscsiIsnsInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
        
        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class IscsiIsnsGetIterResult : ApiResult
    {
        /// <summary>
        /// The reply page returns items under attributes-list as iscsi-isns-info elements. next-tag
        /// and num-records come back as plain values with no flags.
        /// </summary>
        private IscsiIsnsInfo[] AttributesListField;
        private string NextTagField;
        private System.Nullable<long> NumRecordsField;
        
        [XmlArray("attributes-list")]
        [XmlArrayItem("iscsi-isns-info")]
        public IscsiIsnsInfo[] AttributesList
        {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }
        
        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }
        
        [XmlElement("num-records")]
        public System.Nullable<long> NumRecords
        {
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
    }
}
