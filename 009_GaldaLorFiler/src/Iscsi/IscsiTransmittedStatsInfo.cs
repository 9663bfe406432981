namespace GaldaLor.Filer.Iscsi
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("iscsi-transmitted-stats-info", Namespace="", IsNullable=false)]
    public partial class IscsiTransmittedStatsInfo : NaSerializable {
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
        private long? TotalField;
        [XmlElement("async-msg", typeof(long?))]
        public  long? AsyncMsg { 
            get { return this.AsyncMsgField; }
            set { this.AsyncMsgField = value; }
        }
        [XmlElement("data-in", typeof(long?))]
        public  long? DataIn { 
            get { return this.DataInField; }
            set { this.DataInField = value; }
        }
        [XmlElement("login-rsp", typeof(long?))]
        public  long? LoginRsp { 
            get { return this.LoginRspField; }
            set { this.LoginRspField = value; }
        }
        [XmlElement("logout-rsp", typeof(long?))]
        public  long? LogoutRsp { 
            get { return this.LogoutRspField; }
            set { this.LogoutRspField = value; }
        }
        [XmlElement("nop-in", typeof(long?))]
        public  long? NopIn { 
            get { return this.NopInField; }
            set { this.NopInField = value; }
        }
        [XmlElement("ready-to-transmit", typeof(long?))]
        public  long? ReadyToTransmit { 
            get { return this.ReadyToTransmitField; }
            set { this.ReadyToTransmitField = value; }
        }
        [XmlElement("reject", typeof(long?))]
        public  long? Reject { 
            get { return this.RejectField; }
            set { this.RejectField = value; }
        }
        [XmlElement("scsi-rsp", typeof(long?))]
        public  long? ScsiRsp { 
            get { return this.ScsiRspField; }
            set { this.ScsiRspField = value; }
        }
        [XmlElement("scsi-task-mgt-rsp", typeof(long?))]
        public  long? ScsiTaskMgtRsp { 
            get { return this.ScsiTaskMgtRspField; }
            set { this.ScsiTaskMgtRspField = value; }
        }
        [XmlElement("text-rsp", typeof(long?))]
        public  long? TextRsp { 
            get { return this.TextRspField; }
            set { this.TextRspField = value; }
        }
        [XmlElement("total", typeof(long?))]
        public  long? Total { 
            get { return this.TotalField; }
            set { this.TotalField = value; }
        }
    }
}
