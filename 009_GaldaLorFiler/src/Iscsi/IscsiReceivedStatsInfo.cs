/*
 * Maps each child element of <iscsi-received-stats-info> to a nullable long counter, ten in all. A
 * counter the reply omits reads as null rather than zero. No member has a Specified companion, so
 * on serialization each non-null value is written on its own. Nothing here links the values to one
 * another.
 */
using System;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    /// <remarks/>
    [XmlRoot("iscsi-received-stats-info")]
    public partial class IscsiReceivedStatsInfo : NaSerializable {
        /// <summary>
        /// Long keeps counts above int's limit of 2,147,483,647. A value above long's maximum of
        /// 9,223,372,036,854,775,807 makes deserialization throw instead of wrapping.
        /// </summary>
        private global::System.Nullable<long> DataOutField;
        private global::System.Nullable<long> LoginReqField;
        private global::System.Nullable<long> LogoutReqField;
        private global::System.Nullable<long> NopOutField;
        private global::System.Nullable<long> ScsiCmdField;
        private global::System.Nullable<long> ScsiTaskMgtCmdField;
        private global::System.Nullable<long> SnackField;
        private global::System.Nullable<long> TextReqField;
        /// <summary>
        /// Total is stored exactly as read from &lt;total&gt;; nothing here computes it from, or
        /// checks it against, the other nine counters.
        /// </summary>
        private global::System.Nullable<long> TotalField;
        /// <summary>
        /// Unknown is an ordinary counter bound to an element literally named &lt;unknown&gt;. It
        /// does not collect unrecognized elements.
        /// </summary>
        private global::System.Nullable<long> UnknownField;
        
        /// <remarks/>
        [XmlElement("data-out")]
        public System.Nullable<long> DataOut {
            // The getter returns the stored value without defaulting, so a caller needing a number
            // must handle null, for example DataOut ?? 0.
            get {
                return this.DataOutField;
            }
            set {
                this.DataOutField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("login-req")]
        public System.Nullable<long> LoginReq {
            get {
                return this.LoginReqField;
            }
            set {
                this.LoginReqField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("logout-req")]
        public System.Nullable<long> LogoutReq {
            get {
                return this.LogoutReqField;
            }
            set {
                this.LogoutReqField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("nop-out")]
        public System.Nullable<long> NopOut {
            get {
                return this.NopOutField;
            }
            set {
                this.NopOutField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("scsi-cmd")]
        public System.Nullable<long> ScsiCmd {
            get {
                return this.ScsiCmdField;
            }
            set {
                this.ScsiCmdField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("scsi-task-mgt-cmd")]
        public System.Nullable<long> ScsiTaskMgtCmd {
            get {
                return this.ScsiTaskMgtCmdField;
            }
            set {
                this.ScsiTaskMgtCmdField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("snack")]
        public System.Nullable<long> Snack {
            get {
                return this.SnackField;
            }
            set {
                this.SnackField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("text-req")]
        public System.Nullable<long> TextReq {
            get {
                return this.TextReqField;
            }
            set {
                this.TextReqField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("total")]
        public System.Nullable<long> Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("unknown")]
        public System.Nullable<long> Unknown {
            get {
                return this.UnknownField;
            }
            set {
                this.UnknownField = value;
            }
        }
    }
}
