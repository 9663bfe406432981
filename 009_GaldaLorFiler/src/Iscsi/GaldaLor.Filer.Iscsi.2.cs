/*
 * Declares iSCSI request and reply pairs plus one statistics record. Three requests derive from
 * NaApi with their reply class as the type argument: removing an interface from a tpgroup, listing
 * initiator auth entries, and taking an adapter down. Only the auth listing returns data, as an
 * array of security entries. The error statistics record derives from NaSerializable and holds ten
 * nullable long counters. None of the classes here use Specified flags.
 */
namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Sends interface-name and tpgroup-tag together in one request; a null interface name is not
    /// written.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("iscsi-tpgroup-interface-delete")]
    public class IscsiTpgroupInterfaceDelete : GaldaLor.NaApi<GaldaLor.Filer.Iscsi.IscsiTpgroupInterfaceDeleteResult> {
        private string interfaceNameField;

        /// <summary>
        /// A nullable int without a Specified flag, so unlike the flagged optionals elsewhere
        /// nothing records whether it was assigned. On reading, a missing tpgroup-tag leaves it
        /// null.
        /// </summary>
        private System.Nullable<int> tpgroupTagField;
        
        [System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            get {
                return this.interfaceNameField;
            }
            set {
                this.interfaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tpgroup-tag")]
        public System.Nullable<int> TpgroupTag {
            get {
                return this.tpgroupTagField;
            }
            set {
                this.tpgroupTagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class IscsiTpgroupInterfaceDeleteResult : GaldaLor.ApiResult {
    }

    /// <summary>
    /// Takes one optional initiator string; a null value leaves the initiator element out of the
    /// request.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("iscsi-initiator-auth-list-info")]
    public class IscsiInitiatorAuthListInfo : GaldaLor.NaApi<GaldaLor.Filer.Iscsi.IscsiInitiatorAuthListInfoResult> {
        private string initiatorField;
        
        [System.Xml.Serialization.XmlElementAttribute("initiator")]
        public string Initiator {
            get {
                return this.initiatorField;
            }
            set {
                this.initiatorField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class IscsiInitiatorAuthListInfoResult : GaldaLor.ApiResult {
        /// <summary>
        /// Entries come from the iscsi-security-entry-info children of the iscsi-security-entries
        /// wrapper. The array stays null if the wrapper is absent.
        /// </summary>
        private GaldaLor.Filer.Iscsi.IscsiSecurityEntryInfo[] iscsiSecurityEntriesField;
        
        [System.Xml.Serialization.XmlArrayAttribute("iscsi-security-entries")]
        [System.Xml.Serialization.XmlArrayItemAttribute("iscsi-security-entry-info", typeof(GaldaLor.Filer.Iscsi.IscsiSecurityEntryInfo))]
        public GaldaLor.Filer.Iscsi.IscsiSecurityEntryInfo[] IscsiSecurityEntries {
            get {
                return this.iscsiSecurityEntriesField;
            }
            set {
                this.iscsiSecurityEntriesField = value;
            }
        }
    }

    /// <summary>
    /// Holds ten counters, each a nullable long read from its own element. A counter the reply
    /// omits stays null, so a null Total is not the same as zero errors. Total is stored as sent
    /// and is not summed from the other counters here.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("iscsi-error-stats-info")]
    public class IscsiErrorStatsInfo : GaldaLor.NaSerializable {
        private System.Nullable<long> dataDigestField;

        private System.Nullable<long> failedLoginsField;

        private System.Nullable<long> failedLogoutsField;

        private System.Nullable<long> failedTaskMgtField;

        private System.Nullable<long> failedTextCmdField;

        private System.Nullable<long> hdrDigestField;

        private System.Nullable<long> invalidHeaderField;

        private System.Nullable<long> outsideCmdSnWindowField;

        private System.Nullable<long> protocolField;

        private System.Nullable<long> totalField;
        
        [System.Xml.Serialization.XmlElementAttribute("data-digest")]
        public System.Nullable<long> DataDigest {
            get {
                return this.dataDigestField;
            }
            set {
                this.dataDigestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("failed-logins")]
        public System.Nullable<long> FailedLogins {
            get {
                return this.failedLoginsField;
            }
            set {
                this.failedLoginsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("failed-logouts")]
        public System.Nullable<long> FailedLogouts {
            get {
                return this.failedLogoutsField;
            }
            set {
                this.failedLogoutsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("failed-task-mgt")]
        public System.Nullable<long> FailedTaskMgt {
            get {
                return this.failedTaskMgtField;
            }
            set {
                this.failedTaskMgtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("failed-text-cmd")]
        public System.Nullable<long> FailedTextCmd {
            get {
                return this.failedTextCmdField;
            }
            set {
                this.failedTextCmdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hdr-digest")]
        public System.Nullable<long> HdrDigest {
            get {
                return this.hdrDigestField;
            }
            set {
                this.hdrDigestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("invalid-header")]
        public System.Nullable<long> InvalidHeader {
            get {
                return this.invalidHeaderField;
            }
            set {
                this.invalidHeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("outside-cmd-sn-window")]
        public System.Nullable<long> OutsideCmdSnWindow {
            get {
                return this.outsideCmdSnWindowField;
            }
            set {
                this.outsideCmdSnWindowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("protocol")]
        public System.Nullable<long> Protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("total")]
        public System.Nullable<long> Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
    }

    /// <summary>
    /// Names the adapter by the iscsi-adapter string; the reply is IscsiAdapterConfigDownResult,
    /// which has no members of its own.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("iscsi-adapter-config-down")]
    public class IscsiAdapterConfigDown : GaldaLor.NaApi<GaldaLor.Filer.Iscsi.IscsiAdapterConfigDownResult> {
        private string iscsiAdapterField;
        
        [System.Xml.Serialization.XmlElementAttribute("iscsi-adapter")]
        public string IscsiAdapter {
            get {
                return this.iscsiAdapterField;
            }
            set {
                this.iscsiAdapterField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class IscsiAdapterConfigDownResult : GaldaLor.ApiResult {
    }
}
