/*
 * Carries a set of iSCSI transmit counters as one iscsi-transmitted-stats-info XML element, used
 * as a NaSerializable payload rather than as a request. Each of the eleven counters is a nullable
 * long bound to its own element name. Every property is a plain get/set over a private field, with
 * no validation and no derived value. The type takes no part in sending a call and is only filled
 * or read through XML serialization.
 */
namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// iSCSI Transmitted status information. (These elements may not be considered stable for this release.)
    /// </summary>
    [XmlRoot("iscsi-transmitted-stats-info")]
    public partial class IscsiTransmittedStatsInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// None of these counters has a Specified companion, so presence is tracked only by the
        /// nullable itself: null when the element was not read or never set, a number otherwise.
        /// </summary>
        private long? AsyncMsgField;
        private long? DataInField;
        private long? LoginRspField;
        private long? LogoutRspField;
        private long? NopInField;
        private long? ReadyToTransmitField;
        private long? RejectField;
        private long? ScsiRspField;
        private long? ScsiTaskMgtRspField;
        private long? TextRspField;
        /// <summary>
        /// Total is read as its own element. Nothing in this class sums the other counters or
        /// checks that they add up to it.
        /// </summary>
        private long? TotalField;
        /// <summary>
        /// Element async-msg
        /// </summary>
        [XmlElement("async-msg")]
        public long? AsyncMsg {
            get {
                return this.AsyncMsgField;
            }
            set {
                // Stores the value as given. A null and a 0 stay distinct, so a caller can tell a
                // missing counter from a zero count.
                this.AsyncMsgField = value;
            }
        }
        
        /// <summary>
        /// Element data-in
        /// </summary>
        [XmlElement("data-in")]
        public long? DataIn {
            get {
                // A counter can hold values up to long.MaxValue. The class does no overflow or
                // negative-value check on what it stores.
                return this.DataInField;
            }
            set {
                this.DataInField = value;
            }
        }
        
        /// <summary>
        /// Element login-rsp
        /// </summary>
        [XmlElement("login-rsp")]
        public long? LoginRsp {
            get {
                return this.LoginRspField;
            }
            set {
                this.LoginRspField = value;
            }
        }
        
        /// <summary>
        /// Element logout-rsp
        /// </summary>
        [XmlElement("logout-rsp")]
        public long? LogoutRsp {
            get {
                return this.LogoutRspField;
            }
            set {
                this.LogoutRspField = value;
            }
        }
        
        /// <summary>
        /// Element nop-in
        /// </summary>
        [XmlElement("nop-in")]
        public long? NopIn {
            get {
                return this.NopInField;
            }
            set {
                this.NopInField = value;
            }
        }
        
        /// <summary>
        /// Element ready-to-transmit
        /// </summary>
        [XmlElement("ready-to-transmit")]
        public long? ReadyToTransmit {
            get {
                return this.ReadyToTransmitField;
            }
            set {
                this.ReadyToTransmitField = value;
            }
        }
        
        /// <summary>
        /// Element reject
        /// </summary>
        [XmlElement("reject")]
        public long? Reject {
            get {
                return this.RejectField;
            }
            set {
                this.RejectField = value;
            }
        }
        
        /// <summary>
        /// Element scsi-rsp
        /// </summary>
        [XmlElement("scsi-rsp")]
        public long? ScsiRsp {
            get {
                return this.ScsiRspField;
            }
            set {
                this.ScsiRspField = value;
            }
        }
        
        /// <summary>
        /// Element scsi-task-mgt-rsp
        /// </summary>
        [XmlElement("scsi-task-mgt-rsp")]
        public long? ScsiTaskMgtRsp {
            get {
                return this.ScsiTaskMgtRspField;
            }
            set {
                this.ScsiTaskMgtRspField = value;
            }
        }
        
        /// <summary>
        /// Element text-rsp
        /// </summary>
        [XmlElement("text-rsp")]
        public long? TextRsp {
            get {
                return this.TextRspField;
            }
            set {
                this.TextRspField = value;
            }
        }
        
        /// <summary>
        /// Element total
        /// </summary>
        [XmlElement("total")]
        public long? Total {
            // Returns null rather than 0 when no total was read, so arithmetic on it needs a null
            // check or GetValueOrDefault.
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
    }
}
