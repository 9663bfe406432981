/*
 * Holds ten received-traffic counters as nullable longs, each mapped to its own element under
 * iscsi-received-stats-info. None has a Specified flag, so an unset counter differs from zero only
 * by being null.
 */
namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("iscsi-received-stats-info")]
    public class IscsiReceivedStatsInfo : NaSerializable {
        
        /// <summary>
        /// Each counter is a 64-bit nullable, so values up to 9223372036854775807 fit; a reply
        /// value beyond that range makes deserialization throw.
        /// </summary>
        private Nullable<long> dataOutField;
        
        private Nullable<long> loginReqField;
        
        private Nullable<long> logoutReqField;
        
        private Nullable<long> nopOutField;
        
        private Nullable<long> scsiCmdField;
        
        private Nullable<long> scsiTaskMgtCmdField;
        
        private Nullable<long> snackField;
        
        private Nullable<long> textReqField;
        
        /// <summary>
        /// Total is stored as sent, and nothing here adds the other nine counters or checks their
        /// sum. For example, DataOut 3 and ScsiCmd 4 with the rest at 0 leave Total as whatever the
        /// reply held, not 7.
        /// </summary>
        private Nullable<long> totalField;
        
        /// <summary>
        /// Unknown is just another nullable long here; like any other counter, an absent element
        /// reads back as null rather than 0.
        /// </summary>
        private Nullable<long> unknownField;
        
        public IscsiReceivedStatsInfo() {
        }
        
        /// <summary>
        /// The accessors only store and return, and no counter is derived from another.
        /// </summary>
        [XmlElement("data-out")]
        public Nullable<long> DataOut {
            get {
                return this.dataOutField;
            }
            set {
                this.dataOutField = value;
            }
        }
        
        [XmlElement("login-req")]
        public Nullable<long> LoginReq {
            get {
                return this.loginReqField;
            }
            set {
                this.loginReqField = value;
            }
        }
        
        [XmlElement("logout-req")]
        public Nullable<long> LogoutReq {
            get {
                return this.logoutReqField;
            }
            set {
                this.logoutReqField = value;
            }
        }
        
        [XmlElement("nop-out")]
        public Nullable<long> NopOut {
            get {
                return this.nopOutField;
            }
            set {
                this.nopOutField = value;
            }
        }
        
        [XmlElement("scsi-cmd")]
        public Nullable<long> ScsiCmd {
            get {
                return this.scsiCmdField;
            }
            set {
                this.scsiCmdField = value;
            }
        }
        
        [XmlElement("scsi-task-mgt-cmd")]
        public Nullable<long> ScsiTaskMgtCmd {
            get {
                return this.scsiTaskMgtCmdField;
            }
            set {
                this.scsiTaskMgtCmdField = value;
            }
        }
        
        [XmlElement("snack")]
        public Nullable<long> Snack {
            get {
                return this.snackField;
            }
            set {
                this.snackField = value;
            }
        }
        
        [XmlElement("text-req")]
        public Nullable<long> TextReq {
            get {
                return this.textReqField;
            }
            set {
                this.textReqField = value;
            }
        }
        
        [XmlElement("total")]
        public Nullable<long> Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        [XmlElement("unknown")]
        public Nullable<long> Unknown {
            get {
                return this.unknownField;
            }
            set {
                this.unknownField = value;
            }
        }
    }
}
