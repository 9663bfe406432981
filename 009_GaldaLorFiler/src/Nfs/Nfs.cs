namespace GaldaLor.Filer.Nfs
{
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System.Net.Security;

    /// <summary>
    ///Performance statistics for an NFSv4 Client.
    /// <field name="access-ops">
    ///<para>
    ///<para>Number of NFSv4 'access' operations.</para>
    ///</para>
    ///</field>
    /// <field name="AccessOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'access' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="acls-set-total">
    ///<para>
    ///<para>Total of all NFSv4 acl-related operations; this value corresponds to the sum of the 'getattr acls', 'getxattr', 'listxattr', 'removexattr', 'setattr acls', 'setxattr' counters.</para>
    ///</para>
    ///</field>
    /// <field name="AclsSetTotalSpecified">
    ///<para>
    ///<para>Total of all NFSv4 acl-related operations; this value corresponds to the sum of the 'getattr acls', 'getxattr', 'listxattr', 'removexattr', 'setattr acls', 'setxattr' counters.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="badproc2-ops">
    ///<para>
    ///<para>Number of NFSv4 'badproc2' operations.</para>
    ///</para>
    ///</field>
    /// <field name="Badproc2OpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'badproc2' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="close-ops">
    ///<para>
    ///<para>Number of NFSv4 'close' operations.</para>
    ///</para>
    ///</field>
    /// <field name="CloseOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'close' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="commit-ops">
    ///<para>
    ///<para>Number of NFSv4 'commit' operations.</para>
    ///</para>
    ///</field>
    /// <field name="CommitOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'commit' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="compound-ops">
    ///<para>
    ///<para>Number of NFSv4 'compound' operations.</para>
    ///</para>
    ///</field>
    /// <field name="CompoundOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'compound' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="create-ops">
    ///<para>
    ///<para>Number of NFSv4 'create' operations.</para>
    ///</para>
    ///</field>
    /// <field name="CreateOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'create' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="delegpurge">
    ///<para>
    ///<para>Number of NFSv4 'delegpurge' operations.</para>
    ///</para>
    ///</field>
    /// <field name="DelegpurgeSpecified">
    ///<para>
    ///<para>Number of NFSv4 'delegpurge' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="delegret-ops">
    ///<para>
    ///<para>Number of NFSv4 'delegreturn' operations.</para>
    ///</para>
    ///</field>
    /// <field name="DelegretOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'delegreturn' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="getattr-ops">
    ///<para>
    ///<para>Number of NFSv4 'getattr' operations.</para>
    ///</para>
    ///</field>
    /// <field name="GetattrOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'getattr' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="getfh-ops">
    ///<para>
    ///<para>Number of NFSv4 'getfh' operations.</para>
    ///</para>
    ///</field>
    /// <field name="GetfhOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'getfh' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="link-ops">
    ///<para>
    ///<para>Number of NFSv4 'link' operations.</para>
    ///</para>
    ///</field>
    /// <field name="LinkOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'link' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="lock-ops">
    ///<para>
    ///<para>Number of NFSv4 'lock' operations.</para>
    ///</para>
    ///</field>
    /// <field name="LockOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'lock' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="lockt-ops">
    ///<para>
    ///<para>Number of NFSv4 'lockt' operations.</para>
    ///</para>
    ///</field>
    /// <field name="LocktOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'lockt' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="locku-ops">
    ///<para>
    ///<para>Number of NFSv4 'locku' operations.</para>
    ///</para>
    ///</field>
    /// <field name="LockuOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'locku' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="lookup-ops">
    ///<para>
    ///<para>Number of NFSv4 'lookup' operations.</para>
    ///</para>
    ///</field>
    /// <field name="LookupOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'lookup' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="lookupp-ops">
    ///<para>
    ///<para>Number of NFSv4 'lookupp' operations.</para>
    ///</para>
    ///</field>
    /// <field name="LookuppOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'lookupp' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="no-delegation-total">
    ///<para>
    ///<para>Total of NFSv4 no-delegation operations by LANedge.</para>
    ///</para>
    ///</field>
    /// <field name="NoDelegationTotalSpecified">
    ///<para>
    ///<para>Total of NFSv4 no-delegation operations by LANedge.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="null-ops">
    ///<para>
    ///<para>Number of NFSv4 'null' operations.</para>
    ///</para>
    ///</field>
    /// <field name="NullOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'null' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="nverify-ops">
    ///<para>
    ///<para>Number of NFSv4 'nverify' operations.</para>
    ///</para>
    ///</field>
    /// <field name="NverifyOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'nverify' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="open-confirm-ops">
    ///<para>
    ///<para>Number of NFSv4 'open-confirm' operations.</para>
    ///</para>
    ///</field>
    /// <field name="OpenConfirmOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'open-confirm' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="open-downgrade-ops">
    ///<para>
    ///<para>Number of NFSv4 'open-downgrade' operations.</para>
    ///</para>
    ///</field>
    /// <field name="OpenDowngradeOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'open-downgrade' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="open-ops">
    ///<para>
    ///<para>Number of NFSv4 'open' operations.</para>
    ///</para>
    ///</field>
    /// <field name="OpenOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'open' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="openattr-ops">
    ///<para>
    ///<para>Number of NFSv4 'openattr' operations.</para>
    ///</para>
    ///</field>
    /// <field name="OpenattrOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'openattr' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="putfh-ops">
    ///<para>
    ///<para>Number of NFSv4 'putfh' operations.</para>
    ///</para>
    ///</field>
    /// <field name="PutfhOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'putfh' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="putpubfh-ops">
    ///<para>
    ///<para>Number of NFSv4 'putpubfh' operations.</para>
    ///</para>
    ///</field>
    /// <field name="PutpubfhOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'putpubfh' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="putrootfh-ops">
    ///<para>
    ///<para>Number of NFSv4 'putrootfh' operations.</para>
    ///</para>
    ///</field>
    /// <field name="PutrootfhOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'putrootfh' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="read-delegation-total">
    ///<para>
    ///<para>Total of NFSv4 read-delegation operations by LANedge.</para>
    ///</para>
    ///</field>
    /// <field name="ReadDelegationTotalSpecified">
    ///<para>
    ///<para>Total of NFSv4 read-delegation operations by LANedge.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="read-ops">
    ///<para>
    ///<para>Number of NFSv4 'read' operations.</para>
    ///</para>
    ///</field>
    /// <field name="ReadOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'read' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="readdir-ops">
    ///<para>
    ///<para>Number of NFSv4 'readdir' operations.</para>
    ///</para>
    ///</field>
    /// <field name="ReaddirOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'readdir' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="readlink-ops">
    ///<para>
    ///<para>Number of NFSv4 'readlink' operations.</para>
    ///</para>
    ///</field>
    /// <field name="ReadlinkOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'readlink' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="remove-ops">
    ///<para>
    ///<para>Number of NFSv4 'remove' operations.</para>
    ///</para>
    ///</field>
    /// <field name="RemoveOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'remove' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="rename-ops">
    ///<para>
    ///<para>Number of NFSv4 'rename' operations.</para>
    ///</para>
    ///</field>
    /// <field name="RenameOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'rename' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="renew-ops">
    ///<para>
    ///<para>Number of NFSv4 'renew' operations.</para>
    ///</para>
    ///</field>
    /// <field name="RenewOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'renew' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="restorefh-ops">
    ///<para>
    ///<para>Number of NFSv4 'restorefh' operations.</para>
    ///</para>
    ///</field>
    /// <field name="RestorefhOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'restorefh' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="rlsowner-ops">
    ///<para>
    ///<para>Number of NFSv4 'lock_owner release' operations.</para>
    ///</para>
    ///</field>
    /// <field name="RlsownerOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'lock_owner release' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="savefh-ops">
    ///<para>
    ///<para>Number of NFSv4 'savefh' operations.</para>
    ///</para>
    ///</field>
    /// <field name="SavefhOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'savefh' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="secinfo-ops">
    ///<para>
    ///<para>Number of NFSv4 'secinfo' operations.</para>
    ///</para>
    ///</field>
    /// <field name="SecinfoOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'secinfo' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="setattr-ops">
    ///<para>
    ///<para>Number of NFSv4 'setattr' operations.</para>
    ///</para>
    ///</field>
    /// <field name="SetattrOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'setattr' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="setclntid-cfm-ops">
    ///<para>
    ///<para>Number of NFSv4 'setclientid_confirm' operations.</para>
    ///</para>
    ///</field>
    /// <field name="SetclntidCfmOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'setclientid_confirm' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="setclntid-ops">
    ///<para>
    ///<para>Number of NFSv4 'setclientid' operations.</para>
    ///</para>
    ///</field>
    /// <field name="SetclntidOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'setclientid' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="verify-ops">
    ///<para>
    ///<para>Number of NFSv4 'verify' operations.</para>
    ///</para>
    ///</field>
    /// <field name="VerifyOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'verify' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="write-delegation-total">
    ///<para>
    ///<para>Total of NFSv4 write-delegation operations by LANedge.</para>
    ///</para>
    ///</field>
    /// <field name="WriteDelegationTotalSpecified">
    ///<para>
    ///<para>Total of NFSv4 write-delegation operations by LANedge.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="write-ops">
    ///<para>
    ///<para>Number of NFSv4 'write' operations.</para>
    ///</para>
    ///</field>
    /// <field name="WriteOpsSpecified">
    ///<para>
    ///<para>Number of NFSv4 'write' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    [XmlRoot("nfsv4-client-stats-info")]
    public partial class Nfsv4ClientStatsInfo : NaSerializable {
        private Nullable<decimal> AccessOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AccessOpsSpecified;
        private Nullable<long> AclsSetTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AclsSetTotalSpecified;
        private Nullable<decimal> Badproc2OpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Badproc2OpsSpecified;
        private Nullable<decimal> CloseOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CloseOpsSpecified;
        private Nullable<decimal> CommitOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CommitOpsSpecified;
        private Nullable<decimal> CompoundOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CompoundOpsSpecified;
        private Nullable<decimal> CreateOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreateOpsSpecified;
        private Nullable<decimal> DelegpurgeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DelegpurgeSpecified;
        private Nullable<decimal> DelegretOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DelegretOpsSpecified;
        private Nullable<decimal> GetattrOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GetattrOpsSpecified;
        private Nullable<decimal> GetfhOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GetfhOpsSpecified;
        private Nullable<decimal> LinkOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LinkOpsSpecified;
        private Nullable<decimal> LockOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LockOpsSpecified;
        private Nullable<decimal> LocktOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LocktOpsSpecified;
        private Nullable<decimal> LockuOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LockuOpsSpecified;
        private Nullable<decimal> LookupOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LookupOpsSpecified;
        private Nullable<decimal> LookuppOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LookuppOpsSpecified;
        private Nullable<long> NoDelegationTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NoDelegationTotalSpecified;
        private Nullable<decimal> NullOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NullOpsSpecified;
        private Nullable<decimal> NverifyOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NverifyOpsSpecified;
        private Nullable<decimal> OpenConfirmOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OpenConfirmOpsSpecified;
        private Nullable<decimal> OpenDowngradeOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OpenDowngradeOpsSpecified;
        private Nullable<decimal> OpenOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OpenOpsSpecified;
        private Nullable<decimal> OpenattrOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OpenattrOpsSpecified;
        private Nullable<decimal> PutfhOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PutfhOpsSpecified;
        private Nullable<decimal> PutpubfhOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PutpubfhOpsSpecified;
        private Nullable<decimal> PutrootfhOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PutrootfhOpsSpecified;
        private Nullable<long> ReadDelegationTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadDelegationTotalSpecified;
        private Nullable<decimal> ReadOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadOpsSpecified;
        private Nullable<decimal> ReaddirOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReaddirOpsSpecified;
        private Nullable<decimal> ReadlinkOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadlinkOpsSpecified;
        private Nullable<decimal> RemoveOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RemoveOpsSpecified;
        private Nullable<decimal> RenameOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RenameOpsSpecified;
        private Nullable<decimal> RenewOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RenewOpsSpecified;
        private Nullable<decimal> RestorefhOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RestorefhOpsSpecified;
        private Nullable<decimal> RlsownerOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RlsownerOpsSpecified;
        private Nullable<decimal> SavefhOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SavefhOpsSpecified;
        private Nullable<decimal> SecinfoOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecinfoOpsSpecified;
        private Nullable<decimal> SetattrOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SetattrOpsSpecified;
        private Nullable<decimal> SetclntidCfmOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SetclntidCfmOpsSpecified;
        private Nullable<decimal> SetclntidOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SetclntidOpsSpecified;
        private Nullable<decimal> VerifyOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerifyOpsSpecified;
        private Nullable<long> WriteDelegationTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WriteDelegationTotalSpecified;
        private Nullable<decimal> WriteOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WriteOpsSpecified;
    
        ///<summary>
        ///<para>Number of NFSv4 'access' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("access-ops")]
        public Nullable<decimal> AccessOps {
        // Per-operation counters are decimal, not long, so values above Int64.MaxValue
        // (9223372036854775807) still fit. Null means the reply omitted access-ops.
        get {
            return this.AccessOpsField;
        }
        set {
            this.AccessOpsField = value;
            // Any assignment, null included, sets AccessOpsSpecified to true, and nothing in this
            // class clears it again.
            this.AccessOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Total of all NFSv4 acl-related operations; this value corresponds to the sum of the 'getattr acls', 'getxattr', 'listxattr', 'removexattr', 'setattr acls', 'setxattr' counters.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("acls-set-total")]
        public Nullable<long> AclsSetTotal {
        // The acl total is documented as the sum of six counters. For example, getxattr 4 and
        // setxattr 1 with the other four at 0 reads 5.
        get {
            return this.AclsSetTotalField;
        }
        // This total is long while the op counters are decimal. Adding it to a decimal promotes it
        // without loss, but storing a decimal sum here needs an explicit cast, which throws when
        // the value is out of range.
        set {
            this.AclsSetTotalField = value;
            // Set on every assignment, as with each other Specified flag in this record.
            this.AclsSetTotalSpecified = true;
        }
        }

        ///<summary>
        ///<para>Number of NFSv4 'badproc2' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("badproc2-ops")]
        public Nullable<decimal> Badproc2Ops {
        get {
            return this.Badproc2OpsField;
        }
        set {
            this.Badproc2OpsField = value;
            // Marks badproc2-ops as supplied even when the value assigned is null.
            this.Badproc2OpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'close' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("close-ops")]
        public Nullable<decimal> CloseOps {
        get {
            return this.CloseOpsField;
        }
        set {
            this.CloseOpsField = value;
            // Each counter keeps its own flag, so assigning CloseOps leaves the other counters'
            // flags untouched.
            this.CloseOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'commit' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("commit-ops")]
        public Nullable<decimal> CommitOps {
        get {
            return this.CommitOpsField;
        }
        set {
            this.CommitOpsField = value;
            this.CommitOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'compound' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("compound-ops")]
        public Nullable<decimal> CompoundOps {
        get {
            return this.CompoundOpsField;
        }
        set {
            this.CompoundOpsField = value;
            this.CompoundOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'create' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("create-ops")]
        public Nullable<decimal> CreateOps {
        get {
            return this.CreateOpsField;
        }
        set {
            this.CreateOpsField = value;
            this.CreateOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'delegpurge' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("delegpurge")]
        public Nullable<decimal> Delegpurge {
        // The element is named delegpurge with no -ops suffix, unlike its neighbours. Adding the
        // suffix would stop the reply value from binding.
        get {
            return this.DelegpurgeField;
        }
        set {
            this.DelegpurgeField = value;
            this.DelegpurgeSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'delegreturn' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("delegret-ops")]
        public Nullable<decimal> DelegretOps {
        // delegret-ops carries the 'delegreturn' count. The element name must stay in this short
        // form to match the reply.
        get {
            return this.DelegretOpsField;
        }
        set {
            this.DelegretOpsField = value;
            this.DelegretOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'getattr' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("getattr-ops")]
        public Nullable<decimal> GetattrOps {
        get {
            return this.GetattrOpsField;
        }
        set {
            this.GetattrOpsField = value;
            this.GetattrOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'getfh' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("getfh-ops")]
        public Nullable<decimal> GetfhOps {
        get {
            return this.GetfhOpsField;
        }
        set {
            this.GetfhOpsField = value;
            this.GetfhOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'link' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("link-ops")]
        public Nullable<decimal> LinkOps {
        get {
            return this.LinkOpsField;
        }
        set {
            this.LinkOpsField = value;
            this.LinkOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'lock' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("lock-ops")]
        public Nullable<decimal> LockOps {
        get {
            return this.LockOpsField;
        }
        set {
            this.LockOpsField = value;
            this.LockOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'lockt' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("lockt-ops")]
        public Nullable<decimal> LocktOps {
        get {
            return this.LocktOpsField;
        }
        set {
            this.LocktOpsField = value;
            this.LocktOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'locku' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("locku-ops")]
        public Nullable<decimal> LockuOps {
        // locku-ops is separate from lock-ops and lockt-ops. A total of lock activity has to add
        // all three.
        get {
            return this.LockuOpsField;
        }
        set {
            this.LockuOpsField = value;
            this.LockuOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'lookup' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("lookup-ops")]
        public Nullable<decimal> LookupOps {
        get {
            return this.LookupOpsField;
        }
        set {
            this.LookupOpsField = value;
            this.LookupOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'lookupp' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("lookupp-ops")]
        public Nullable<decimal> LookuppOps {
        // lookupp-ops is a different counter from lookup-ops despite the similar name.
        get {
            return this.LookuppOpsField;
        }
        set {
            this.LookuppOpsField = value;
            this.LookuppOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Total of NFSv4 no-delegation operations by LANedge.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("no-delegation-total")]
        public Nullable<long> NoDelegationTotal {
        // Delegation totals are long, like AclsSetTotal, rather than decimal.
        get {
            return this.NoDelegationTotalField;
        }
        set {
            this.NoDelegationTotalField = value;
            // Assignment marks the no-delegation total as supplied, null included.
            this.NoDelegationTotalSpecified = true;
        }
        }

        ///<summary>
        ///<para>Number of NFSv4 'null' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("null-ops")]
        public Nullable<decimal> NullOps {
        // null-ops counts NFS 'null' calls. A C# null here instead means the element was absent,
        // which is different from a count of 0.
        get {
            return this.NullOpsField;
        }
        set {
            this.NullOpsField = value;
            this.NullOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'nverify' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("nverify-ops")]
        public Nullable<decimal> NverifyOps {
        get {
            return this.NverifyOpsField;
        }
        set {
            this.NverifyOpsField = value;
            this.NverifyOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'open-confirm' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("open-confirm-ops")]
        public Nullable<decimal> OpenConfirmOps {
        // open-confirm-ops and open-downgrade-ops are separate from open-ops. Opens counted in one
        // are not in the others.
        get {
            return this.OpenConfirmOpsField;
        }
        set {
            this.OpenConfirmOpsField = value;
            this.OpenConfirmOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'open-downgrade' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("open-downgrade-ops")]
        public Nullable<decimal> OpenDowngradeOps {
        get {
            return this.OpenDowngradeOpsField;
        }
        set {
            this.OpenDowngradeOpsField = value;
            this.OpenDowngradeOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'open' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("open-ops")]
        public Nullable<decimal> OpenOps {
        get {
            return this.OpenOpsField;
        }
        set {
            this.OpenOpsField = value;
            this.OpenOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'openattr' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("openattr-ops")]
        public Nullable<decimal> OpenattrOps {
        get {
            return this.OpenattrOpsField;
        }
        set {
            this.OpenattrOpsField = value;
            this.OpenattrOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'putfh' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("putfh-ops")]
        public Nullable<decimal> PutfhOps {
        get {
            return this.PutfhOpsField;
        }
        set {
            this.PutfhOpsField = value;
            this.PutfhOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'putpubfh' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("putpubfh-ops")]
        public Nullable<decimal> PutpubfhOps {
        get {
            return this.PutpubfhOpsField;
        }
        set {
            this.PutpubfhOpsField = value;
            this.PutpubfhOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'putrootfh' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("putrootfh-ops")]
        public Nullable<decimal> PutrootfhOps {
        get {
            return this.PutrootfhOpsField;
        }
        set {
            this.PutrootfhOpsField = value;
            this.PutrootfhOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Total of NFSv4 read-delegation operations by LANedge.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("read-delegation-total")]
        public Nullable<long> ReadDelegationTotal {
        // Read, write and no-delegation totals are three separate elements. This class keeps no
        // combined delegation total.
        get {
            return this.ReadDelegationTotalField;
        }
        set {
            this.ReadDelegationTotalField = value;
            this.ReadDelegationTotalSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'read' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("read-ops")]
        public Nullable<decimal> ReadOps {
        get {
            return this.ReadOpsField;
        }
        set {
            this.ReadOpsField = value;
            this.ReadOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'readdir' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("readdir-ops")]
        public Nullable<decimal> ReaddirOps {
        get {
            return this.ReaddirOpsField;
        }
        set {
            this.ReaddirOpsField = value;
            this.ReaddirOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'readlink' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("readlink-ops")]
        public Nullable<decimal> ReadlinkOps {
        get {
            return this.ReadlinkOpsField;
        }
        set {
            this.ReadlinkOpsField = value;
            this.ReadlinkOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'remove' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("remove-ops")]
        public Nullable<decimal> RemoveOps {
        get {
            return this.RemoveOpsField;
        }
        set {
            this.RemoveOpsField = value;
            this.RemoveOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'rename' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("rename-ops")]
        public Nullable<decimal> RenameOps {
        get {
            return this.RenameOpsField;
        }
        set {
            this.RenameOpsField = value;
            this.RenameOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'renew' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("renew-ops")]
        public Nullable<decimal> RenewOps {
        get {
            return this.RenewOpsField;
        }
        set {
            this.RenewOpsField = value;
            this.RenewOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'restorefh' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("restorefh-ops")]
        public Nullable<decimal> RestorefhOps {
        get {
            return this.RestorefhOpsField;
        }
        set {
            this.RestorefhOpsField = value;
            this.RestorefhOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'lock_owner release' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("rlsowner-ops")]
        public Nullable<decimal> RlsownerOps {
        // rlsowner-ops holds the 'lock_owner release' count. The short element name must stay as
        // the reply spells it.
        get {
            return this.RlsownerOpsField;
        }
        set {
            this.RlsownerOpsField = value;
            this.RlsownerOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'savefh' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("savefh-ops")]
        public Nullable<decimal> SavefhOps {
        get {
            return this.SavefhOpsField;
        }
        set {
            this.SavefhOpsField = value;
            this.SavefhOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'secinfo' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("secinfo-ops")]
        public Nullable<decimal> SecinfoOps {
        get {
            return this.SecinfoOpsField;
        }
        set {
            this.SecinfoOpsField = value;
            this.SecinfoOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'setattr' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("setattr-ops")]
        public Nullable<decimal> SetattrOps {
        get {
            return this.SetattrOpsField;
        }
        set {
            this.SetattrOpsField = value;
            this.SetattrOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'setclientid_confirm' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("setclntid-cfm-ops")]
        public Nullable<decimal> SetclntidCfmOps {
        // setclntid-cfm-ops is the confirm step and setclntid-ops the initial call. They are
        // counted apart.
        get {
            return this.SetclntidCfmOpsField;
        }
        set {
            this.SetclntidCfmOpsField = value;
            // Marks the confirm counter as supplied on every assignment.
            this.SetclntidCfmOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'setclientid' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("setclntid-ops")]
        public Nullable<decimal> SetclntidOps {
        get {
            return this.SetclntidOpsField;
        }
        set {
            this.SetclntidOpsField = value;
            this.SetclntidOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'verify' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("verify-ops")]
        public Nullable<decimal> VerifyOps {
        get {
            return this.VerifyOpsField;
        }
        set {
            this.VerifyOpsField = value;
            this.VerifyOpsSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Total of NFSv4 write-delegation operations by LANedge.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("write-delegation-total")]
        public Nullable<long> WriteDelegationTotal {
        get {
            return this.WriteDelegationTotalField;
        }
        set {
            this.WriteDelegationTotalField = value;
            // Marks the write-delegation total as supplied, null included.
            this.WriteDelegationTotalSpecified = true;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv4 'write' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("write-ops")]
        public Nullable<decimal> WriteOps {
        get {
            return this.WriteOpsField;
        }
        set {
            this.WriteOpsField = value;
            // Last counter in this record. Any counter added later needs the same store-then-flag
            // pair to behave like the rest.
            this.WriteOpsSpecified = true;
        }
        }
    }

    /// <summary>
    ///I18N STRINGS
    /// <field name="accessops">
    ///<para>
    ///<para>Number of NFSv3 'access' operations.</para>
    ///</para>
    ///</field>
    /// <field name="AccessOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'access' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="commitops">
    ///<para>
    ///<para>Number of NFSv3 'commit' operations.</para>
    ///</para>
    ///</field>
    /// <field name="CommitOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'commit' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="createops">
    ///<para>
    ///<para>Number of NFSv3 'create' operations.</para>
    ///</para>
    ///</field>
    /// <field name="CreateOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'create' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="fsinfoops">
    ///<para>
    ///<para>Number of NFSv3 'fsinfo' operations.</para>
    ///</para>
    ///</field>
    /// <field name="FsinfoOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'fsinfo' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="fsstatops">
    ///<para>
    ///<para>Number of NFSv3 'fsstat' operations.</para>
    ///</para>
    ///</field>
    /// <field name="FsstatOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'fsstat' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="getattrops">
    ///<para>
    ///<para>Number of NFSv3 'getattr' operations.</para>
    ///</para>
    ///</field>
    /// <field name="GetattrOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'getattr' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="linkops">
    ///<para>
    ///<para>Number of NFSv3 'link' operations.</para>
    ///</para>
    ///</field>
    /// <field name="LinkOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'link' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="LookupOps">
    ///<para>
    ///<para>Number of NFSv3 'lookup' operations.</para>
    ///</para>
    ///</field>
    /// <field name="LookupOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'lookup' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="mkdirops">
    ///<para>
    ///<para>Number of NFSv3 'mkdir' operations.</para>
    ///</para>
    ///</field>
    /// <field name="MkdirOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'mkdir' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="MknodOps">
    ///<para>
    ///<para>Number of NFSv3 'mknod' operations.</para>
    ///</para>
    ///</field>
    /// <field name="MknodOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'mknod' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="nullops">
    ///<para>
    ///<para>Number of NFSv3 'null' operations.</para>
    ///</para>
    ///</field>
    /// <field name="NullOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'null' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="PathconfOps">
    ///<para>
    ///<para>Number of NFSv3 'pathconf' operations.</para>
    ///</para>
    ///</field>
    /// <field name="PathconfOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'pathconf' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="readops">
    ///<para>
    ///<para>Number of NFSv3 'read' operations.</para>
    ///</para>
    ///</field>
    /// <field name="ReadOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'read' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="readdirops">
    ///<para>
    ///<para>Number of NFSv3 'readdir' operations.</para>
    ///</para>
    ///</field>
    /// <field name="ReaddirOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'readdir' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="ReaddirplusOps">
    ///<para>
    ///<para>Number of NFSv3 'readdirplus' operations.</para>
    ///</para>
    ///</field>
    /// <field name="ReaddirplusOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'readdirplus' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="readlinkops">
    ///<para>
    ///<para>Number of NFSv3 'readlink' operations.</para>
    ///</para>
    ///</field>
    /// <field name="ReadlinkOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'readlink' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="removeops">
    ///<para>
    ///<para>Number of NFSv3 'remove' operations.</para>
    ///</para>
    ///</field>
    /// <field name="RemoveOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'remove' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="renameops">
    ///<para>
    ///<para>Number of NFSv3 'rename' operations.</para>
    ///</para>
    ///</field>
    /// <field name="RenameOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'rename' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="RmdirOps">
    ///<para>
    ///<para>Number of NFSv3 'rmdir' operations.</para>
    ///</para>
    ///</field>
    /// <field name="RmdirOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'rmdir' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="setattrops">
    ///<para>
    ///<para>Number of NFSv3 'setattr' operations.</para>
    ///</para>
    ///</field>
    /// <field name="SetattrOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'setattr' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="symlinkops">
    ///<para>
    ///<para>Number of NFSv3 'symlink' operations.</para>
    ///</para>
    ///</field>
    /// <field name="SymlinkOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'symlink' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="writeops">
    ///<para>
    ///<para>Number of NFSv3 'write' operations.</para>
    ///</para>
    ///</field>
    /// <field name="WriteOpsSpecified">
    ///<para>
    ///<para>Number of NFSv3 'write' operations.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    [XmlRoot("nfsv3-client-stats-info")]
    public partial class Nfsv3ClientStatsInfo : NaSerializable {
        private Nullable<decimal> AccessOpsField;
        private Nullable<decimal> CommitOpsField;
        private Nullable<decimal> CreateOpsField;
        private Nullable<decimal> FsinfoOpsField;
        private Nullable<decimal> FsstatOpsField;
        private Nullable<decimal> GetattrOpsField;
        private Nullable<decimal> LinkOpsField;
        private Nullable<decimal> LookupOpsField;
        private Nullable<decimal> MkdirOpsField;
        private Nullable<decimal> MknodOpsField;
        private Nullable<decimal> NullOpsField;
        private Nullable<decimal> PathconfOpsField;
        private Nullable<decimal> ReadOpsField;
        private Nullable<decimal> ReaddirOpsField;
        private Nullable<decimal> ReaddirplusOpsField;
        private Nullable<decimal> ReadlinkOpsField;
        private Nullable<decimal> RemoveOpsField;
        private Nullable<decimal> RenameOpsField;
        private Nullable<decimal> RmdirOpsField;
        private Nullable<decimal> SetattrOpsField;
        private Nullable<decimal> SymlinkOpsField;
        private Nullable<decimal> WriteOpsField;
    
        ///<summary>
        ///<para>Number of NFSv3 'access' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("access-ops")]
        public Nullable<decimal> AccessOps {
        // NFSv3 counters share element names with the NFSv4 record, e.g. access-ops. The parent
        // element, nfsv3-client-stats or nfsv4-client-stats, decides which record a counter lands
        // in.
        get {
            return this.AccessOpsField;
        }
        set {
            // Assignment here only stores the value; no Specified flag is set.
            this.AccessOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'commit' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("commit-ops")]
        public Nullable<decimal> CommitOps {
        get {
            return this.CommitOpsField;
        }
        set {
            this.CommitOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'create' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("create-ops")]
        public Nullable<decimal> CreateOps {
        get {
            return this.CreateOpsField;
        }
        set {
            this.CreateOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'fsinfo' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("fsinfo-ops")]
        public Nullable<decimal> FsinfoOps {
        // fsinfo-ops, fsstat-ops, mknod-ops, pathconf-ops, readdirplus-ops and rmdir-ops exist
        // only in the NFSv3 record. Code comparing versions must skip them for NFSv4.
        get {
            return this.FsinfoOpsField;
        }
        set {
            this.FsinfoOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'fsstat' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("fsstat-ops")]
        public Nullable<decimal> FsstatOps {
        get {
            return this.FsstatOpsField;
        }
        set {
            this.FsstatOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'getattr' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("getattr-ops")]
        public Nullable<decimal> GetattrOps {
        get {
            return this.GetattrOpsField;
        }
        set {
            this.GetattrOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'link' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("link-ops")]
        public Nullable<decimal> LinkOps {
        get {
            return this.LinkOpsField;
        }
        set {
            this.LinkOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'lookup' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("lookup-ops")]
        public Nullable<decimal> LookupOps {
        get {
            return this.LookupOpsField;
        }
        set {
            this.LookupOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'mkdir' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("mkdir-ops")]
        public Nullable<decimal> MkdirOps {
        get {
            return this.MkdirOpsField;
        }
        set {
            this.MkdirOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'mknod' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("mknod-ops")]
        public Nullable<decimal> MknodOps {
        // mknod-ops has no NFSv4 counterpart in Nfsv4ClientStatsInfo.
        get {
            return this.MknodOpsField;
        }
        set {
            this.MknodOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'null' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("null-ops")]
        public Nullable<decimal> NullOps {
        get {
            return this.NullOpsField;
        }
        set {
            this.NullOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'pathconf' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("pathconf-ops")]
        public Nullable<decimal> PathconfOps {
        get {
            return this.PathconfOpsField;
        }
        set {
            this.PathconfOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'read' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("read-ops")]
        public Nullable<decimal> ReadOps {
        get {
            return this.ReadOpsField;
        }
        set {
            this.ReadOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'readdir' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("readdir-ops")]
        public Nullable<decimal> ReaddirOps {
        get {
            return this.ReaddirOpsField;
        }
        set {
            this.ReaddirOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'readdirplus' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("readdirplus-ops")]
        public Nullable<decimal> ReaddirplusOps {
        // readdirplus-ops is counted apart from readdir-ops. Adding both gives all directory reads
        // of the two kinds.
        get {
            return this.ReaddirplusOpsField;
        }
        set {
            this.ReaddirplusOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'readlink' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("readlink-ops")]
        public Nullable<decimal> ReadlinkOps {
        get {
            return this.ReadlinkOpsField;
        }
        set {
            this.ReadlinkOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'remove' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("remove-ops")]
        public Nullable<decimal> RemoveOps {
        get {
            return this.RemoveOpsField;
        }
        set {
            this.RemoveOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'rename' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("rename-ops")]
        public Nullable<decimal> RenameOps {
        get {
            return this.RenameOpsField;
        }
        set {
            this.RenameOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'rmdir' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("rmdir-ops")]
        public Nullable<decimal> RmdirOps {
        // rmdir-ops has no NFSv4 counterpart in Nfsv4ClientStatsInfo, where removals appear only
        // under remove-ops.
        get {
            return this.RmdirOpsField;
        }
        set {
            this.RmdirOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'setattr' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("setattr-ops")]
        public Nullable<decimal> SetattrOps {
        get {
            return this.SetattrOpsField;
        }
        set {
            this.SetattrOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'symlink' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("symlink-ops")]
        public Nullable<decimal> SymlinkOps {
        get {
            return this.SymlinkOpsField;
        }
        set {
            this.SymlinkOpsField = value;
        }
        }
    
        ///<summary>
        ///<para>Number of NFSv3 'write' operations.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("write-ops")]
        public Nullable<decimal> WriteOps {
        get {
            return this.WriteOpsField;
        }
        set {
            this.WriteOpsField = value;
        }
        }
    }

    /// <summary>
    ///Return NFS performance counters.
    /// <field name="BadcallsTotal">
    ///<para>
    ///<para>Total number of NFS 'bad call' operations. That is, calls that have been rejected by the protocol.</para>
    ///</para>
    ///</field>
    /// <field name="BadcallsTotalSpecified">
    ///<para>
    ///<para>Total number of NFS 'bad call' operations. That is, calls that have been rejected by the protocol.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="callstotal">
    ///<para>
    ///<para>Total number of NFS calls (not including badcalls).</para>
    ///</para>
    ///</field>
    /// <field name="CallsTotalSpecified">
    ///<para>
    ///<para>Total number of NFS calls (not including badcalls).</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="NfsV2ClientStats">
    ///<para>
    ///<para>Performance statistics for an NFSv2 Client.</para>
    ///</para>
    ///</field>
    /// <field name="Nfsv2ClientStatsSpecified">
    ///<para>
    ///<para>Performance statistics for an NFSv2 Client.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="NfsV3ClientStats">
    ///<para>
    ///<para>Performance statistics for an NFSv3 Client.</para>
    ///</para>
    ///</field>
    /// <field name="Nfsv3ClientStatsSpecified">
    ///<para>
    ///<para>Performance statistics for an NFSv3 Client.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    /// <field name="NfsV4ClientStats">
    ///<para>
    ///<para>Performance statistics for an NFSv4 Client.</para>
    ///</para>
    ///</field>
    /// <field name="Nfsv4ClientStatsSpecified">
    ///<para>
    ///<para>Performance statistics for an NFSv4 Client.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    [XmlRoot("nfs-stats-info")]
    public partial class NfsStatsInfo : NaSerializable {
        private Nullable<long> BadcallsTotalField;
        private Nullable<decimal> CallsTotalField;
        private GaldaLor.Filer.Nfs.Nfsv2ClientStatsInfo Nfsv2ClientStatsField;
        private GaldaLor.Filer.Nfs.Nfsv3ClientStatsInfo Nfsv3ClientStatsField;
        private GaldaLor.Filer.Nfs.Nfsv4ClientStatsInfo Nfsv4ClientStatsField;
    
        ///<summary>
        ///<para>Total number of NFS 'bad call' operations. That is, calls that have been rejected by the protocol.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("badcalls-total")]
        public Nullable<long> BadcallsTotal {
        // BadcallsTotal is long while CallsTotal is decimal. calls-total excludes bad calls, so
        // all calls received is the sum; for example, 1000 calls and 4 bad calls give 1004.
        get {
            return this.BadcallsTotalField;
        }
        set {
            this.BadcallsTotalField = value;
        }
        }
    
        ///<summary>
        ///<para>Total number of NFS calls (not including badcalls).</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("calls-total")]
        public Nullable<decimal> CallsTotal {
        // Adding BadcallsTotal to this decimal promotes the long without loss. Either side may be
        // null when its element is missing.
        get {
            return this.CallsTotalField;
        }
        set {
            this.CallsTotalField = value;
        }
        }
    
        ///<summary>
        ///<para>Performance statistics for an NFSv2 Client.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("nfsv2-client-stats")]
        public GaldaLor.Filer.Nfs.Nfsv2ClientStatsInfo Nfsv2ClientStats {
        // Null when the reply has no nfsv2-client-stats element. Check each version record before
        // reading its counters.
        get {
            return this.Nfsv2ClientStatsField;
        }
        set {
            this.Nfsv2ClientStatsField = value;
        }
        }
    
        ///<summary>
        ///<para>Performance statistics for an NFSv3 Client.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("nfsv3-client-stats")]
        public GaldaLor.Filer.Nfs.Nfsv3ClientStatsInfo Nfsv3ClientStats {
        // Null when nfsv3-client-stats is absent, e.g. when no NFSv3 data came back.
        get {
            return this.Nfsv3ClientStatsField;
        }
        set {
            this.Nfsv3ClientStatsField = value;
        }
        }
    
        ///<summary>
        ///<para>Performance statistics for an NFSv4 Client.</para>
        ///<para>Qualifiers: optional</para>
        ///</summary>
        [XmlElement("nfsv4-client-stats")]
        public GaldaLor.Filer.Nfs.Nfsv4ClientStatsInfo Nfsv4ClientStats {
        // Null when nfsv4-client-stats is absent, even if the other version records are present.
        get {
            return this.Nfsv4ClientStatsField;
        }
        set {
            this.Nfsv4ClientStatsField = value;
        }
        }
    }

    /// <summary>
    ///Return the list of NFS security flavors supported by different security services including system, kerberos v5, kerberos v5 integrity, kerberos v5 privacy, user defined, none.
    ///<remarks>
    ///<para>Required capabilities:</para>
    ///<para><c>ontap_privilege:nfs_info</c></para>
    ///</remarks>
    [XmlRoot("nfs-get-supported-sec-flavors")]
    public class NfsGetSupportedSecFlavors : NaApi<NfsGetSupportedSecFlavorsResult> {
    }

    /// <summary>
    ///The error code that was returned.
    /// <field name="Code">
    ///<para>
    ///The error code that was returned.
    ///</para>
    ///</field>
    /// <field name="SecFlavor">
    ///<para>
    ///<para>NFS security flavors</para>
    ///</para>
    ///</field>
    /// <field name="ReasonField">
    ///<para>
    ///Not valid for suppressed responses.
    ///The reason for the API failure, if known.
    ///</para>
    ///</field>
    /// <field name="StatusField">
    ///<para>
    ///Not valid for suppressed responses.
    ///Whether the API failed or succeeded.
    ///</para>
    ///</field>
    [XmlRoot("results")]
    public partial class NfsGetSupportedSecFlavorsResult : ApiResult {
        private SecFlavorInfo[] SecFlavorField;
    
        ///<summary>
        ///<para>NFS security flavors</para>
        ///</summary>
        [XmlArrayItem("sec-flavor-info")]
        [XmlArray("sec-flavor")]
        public SecFlavorInfo[] SecFlavor {
        // Null when sec-flavor is absent, and a zero-length array when the wrapper holds no
        // sec-flavor-info items.
        get {
            return this.SecFlavorField;
        }
        set {
            this.SecFlavorField = value;
        }
        }
    }

    /// <summary>
    ///Return the list of file export configurations from /etc/exports and also from API calls. Active authenticated spinauth channel is needed for invoking this API when force is not set to 1.
    /// <field name="Pathname">
    ///<para>
    ///<para>Name of the file system to list the rules for.</para>
    ///</para>
    ///</field>
    /// <field name="Persistent">
    ///<para>
    ///<para>Only persistent rules requested.</para>
    ///</para>
    ///</field>
    /// <field name="PersistentSpecified">
    ///<para>
    ///<para>Only persistent rules requested.</para>
    ///<para>Qualifiers: optional</para>
    ///</para>
    ///</field>
    ///<remarks>
    ///<para>Required capabilities:</para>
    ///<para><c>ontap_privilege:nfs_export</c></para>
    ///</remarks>
    [XmlRoot("nfs-exportfs-list-rules")]
    public partial class NfsExportfsListRules : NaApi<NfsExportfsListRulesResult> {
        private string PathnameField;
        private Nullable<bool> PersistentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PersistentSpecified;
    
        ///<summary>
        ///<para>
        ///Name of the file system to list the rules for.
        ///</para>
        ///</summary>
        [XmlElement("pathname")]
        public string Pathname {
        // Sent as given. A null pathname leaves the element out of the request.
        get {
            return this.PathnameField;
        }
        set {
            this.PathnameField = value;
        }
        }
    
        ///<summary>
        ///<para>
        ///Only persistent rules requested.
        ///</para>
        ///</summary>
        [XmlElement("persistent")]
        public Nullable<bool> Persistent {
        // Null leaves persistent out of the request.
        get {
            return this.PersistentField;
        }
        set {
            this.PersistentField = value;
            // Any assignment marks persistent as supplied, so an explicit false differs from never
            // assigning it.
            this.PersistentSpecified = true;
        }
        }
    }

    /// <summary>
    ///The error code that was returned.
    /// <field name="Code">
    ///<para>
    ///The error code that was returned.
    ///</para>
    ///</field>
    /// <field name="Rules">
    ///<para>
    ///<para>All lines in /etc/exports.</para>
    ///</para>
    ///</field>
    /// <field name="ReasonField">
    ///<para>
    ///Not valid for suppressed responses.
    ///The reason for the API failure, if known.
    ///</para>
    ///</field>
    /// <field name="StatusField">
    ///<para>
    ///Not valid for suppressed responses.
    ///Whether the API failed or succeeded.
    ///</para>
    ///</field>
    [XmlRoot("results")]
    public partial class NfsExportfsListRulesResult : ApiResult {
        private ExportsRuleInfo[] RulesField;
    
        ///<summary>
        ///<para>All lines in /etc/exports.</para>
        ///</summary>
        [XmlArrayItem("exports-rule-info")]
        [XmlArray("rules")]
        public ExportsRuleInfo[] Rules {
        // Null when the rules element is absent, and a zero-length array when it is empty. Check
        // for null before iterating.
        get {
            return this.RulesField;
        }
        set {
            this.RulesField = value;
        }
        }
    }

    /// <summary>
    ///Check to see if a host can mount a file via/etc/exports file.
    /// <field name="Host">
    ///<para>
    ///<para>The host which is trying to mount the file, or
    ///all-hosts if host is not specified.</para>
    ///</para>
    ///</field>
    /// <field name="Pathname">
    ///<para>
    ///<para>The name of the file to check mount permissions
    ///for.</para>
    ///</para>
    ///</field>
    /// <field name="Permission">
    ///<para>
    ///<para>Permissions to check the mount for. If it is not
    ///specified, the all permissions, readwrite,
    ///sec=SYS, and nosuid, will be checked at the same
    ///time.</para>
    ///</para>
    ///</field>
    ///<remarks>
    ///<para>Required capabilities:</para>
    ///<para><c>ontap_privilege:nfs_export</c></para>
    ///</remarks>
    [XmlRoot("nfs-exportfs-check-permission")]
    public partial class NfsExportfsCheckPermission : NaApi<NfsExportfsCheckPermissionResult> {
        private string HostField;
        private string PathnameField;
        private string PermissionField;
    
        ///<summary>
        ///<para>
        ///The host which is trying to mount the file, or
        ///all-hosts if host is not specified.
        ///</para>
        ///</summary>
        [XmlElement("host")]
        public string Host {
        // Leave null to check against all hosts rather than one.
        get {
            return this.HostField;
        }
        set {
            this.HostField = value;
        }
        }
    
        ///<summary>
        ///<para>
        ///The name of the file to check mount permissions
        ///for.
        ///</para>
        ///</summary>
        [XmlElement("pathname")]
        public string Pathname {
        get {
            return this.PathnameField;
        }
        set {
            this.PathnameField = value;
        }
        }
    
        ///<summary>
        ///<para>
        ///Permissions to check the mount for. If it is not
        ///specified, the all permissions, readwrite,
        ///sec=SYS, and nosuid, will be checked at the same
        ///time.
        ///</para>
        ///</summary>
        [XmlElement("permission")]
        public string Permission {
        // A single permission narrows the check. Null checks readwrite, sec=SYS and nosuid
        // together.
        get {
            return this.PermissionField;
        }
        set {
            this.PermissionField = value;
        }
        }
    }

    /// <summary>
    ///The error code that was returned.
    /// <field name="Code">
    ///<para>
    ///The error code that was returned.
    ///</para>
    ///</field>
    /// <field name="IsPermissible">
    ///<para>
    ///<para>This is true if the mount is permissible, or false
    ///otherwise.</para>
    ///</para>
    ///</field>
    /// <field name="ReasonField">
    ///<para>
    ///Not valid for suppressed responses.
    ///The reason for the API failure, if known.
    ///</para>
    ///</field>
    /// <field name="StatusField">
    ///<para>
    ///Not valid for suppressed responses.
    ///Whether the API failed or succeeded.
    ///</para>
    ///</field>
    [XmlRoot("results")]
    public partial class NfsExportfsCheckPermissionResult : ApiResult {
        private Nullable<bool> IsPermissibleField;
    
        ///<summary>
        ///<para>
        ///This is true if the mount is permissible, or false
        ///otherwise.
        ///</para>
        ///</summary>
        [XmlElement("is-permissible")]
        public Nullable<bool> IsPermissible {
        // Null means the reply carried no is-permissible element, not a refusal. Treat only true
        // as permission given.
        get {
            return this.IsPermissibleField;
        }
        set {
            this.IsPermissibleField = value;
        }
        }
    }

    ///<remarks/>
    [XmlRoot("exports-hostname-info")]
    public partial class ExportsHostnameInfo : NaSerializable {
        private Nullable<bool> AllHostsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllHostsSpecified;
        private string NameField;
        private Nullable<bool> NegateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NegateSpecified;
    
        ///<summary>
        ///I18N STRINGS
        ///</summary>
        [XmlElement("all-hosts")]
        public Nullable<bool> AllHosts {
        get {
            return this.AllHostsField;
        }
        set {
            this.AllHostsField = value;
            // Any assignment marks all-hosts as supplied, so false is sent rather than left out.
            this.AllHostsSpecified = true;
        }
        }
    
        ///<summary>
        ///I18N STRINGS
        ///</summary>
        [XmlElement("name")]
        public string Name {
        get {
            return this.NameField;
        }
        set {
            // The name is stored as given, and no check ties it to AllHosts.
            this.NameField = value;
        }
        }
    
        ///<summary>
        ///I18N STRINGS
        ///</summary>
        [XmlElement("negate")]
        public Nullable<bool> Negate {
        get {
            return this.NegateField;
        }
        set {
            this.NegateField = value;
            // Marks negate as supplied even when assigned false or null.
            this.NegateSpecified = true;
        }
        }
    }
}
