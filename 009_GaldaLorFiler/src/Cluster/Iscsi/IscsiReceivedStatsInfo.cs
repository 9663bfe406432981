/*
 * Models an iscsi-received-stats-info element made of ten Nullable<long> counters: data-out, login
 * and logout requests, nop-out, SCSI command and task-management command, snack, text request,
 * total and unknown. Unlike the flagged numeric members elsewhere in these types, none has a
 * Specified companion, so presence in the XML depends only on the Nullable value. After reading, a
 * counter is null when its element was absent.
 */
namespace GaldaLor.Filer.Cluster.Iscsi
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("iscsi-received-stats-info")]
    public partial class IscsiReceivedStatsInfo : global::GaldaLor.NaSerializable
    {
        /// <summary>
        /// Each counter is a plain auto-stored Nullable&lt;long&gt; with no side effect in its
        /// setter.
        /// </summary>
        private global::System.Nullable<long> DataOutField;

        private global::System.Nullable<long> LoginReqField;

        private global::System.Nullable<long> LogoutReqField;

        private global::System.Nullable<long> NopOutField;

        private global::System.Nullable<long> ScsiCmdField;

        private global::System.Nullable<long> ScsiTaskMgtCmdField;

        private global::System.Nullable<long> SnackField;

        private global::System.Nullable<long> TextReqField;

        private global::System.Nullable<long> TotalField;

        private global::System.Nullable<long> UnknownField;

        [System.Xml.Serialization.XmlElementAttribute("data-out")]
        public global::System.Nullable<long> DataOut
        {
            get
            {
                return this.DataOutField;
            }
            set
            {
                this.DataOutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("login-req")]
        public global::System.Nullable<long> LoginReq
        {
            get
            {
                return this.LoginReqField;
            }
            set
            {
                this.LoginReqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("logout-req")]
        public global::System.Nullable<long> LogoutReq
        {
            get
            {
                return this.LogoutReqField;
            }
            set
            {
                this.LogoutReqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("nop-out")]
        public global::System.Nullable<long> NopOut
        {
            get
            {
                return this.NopOutField;
            }
            set
            {
                this.NopOutField = value;
            }
        }
        
        /// <summary>
        /// The SCSI command and task-management counters are separate members; neither feeds the
        /// other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("scsi-cmd")]
        public global::System.Nullable<long> ScsiCmd
        {
            get
            {
                return this.ScsiCmdField;
            }
            set
            {
                this.ScsiCmdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("scsi-task-mgt-cmd")]
        public global::System.Nullable<long> ScsiTaskMgtCmd
        {
            get
            {
                return this.ScsiTaskMgtCmdField;
            }
            set
            {
                this.ScsiTaskMgtCmdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("snack")]
        public global::System.Nullable<long> Snack
        {
            get
            {
                return this.SnackField;
            }
            set
            {
                this.SnackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("text-req")]
        public global::System.Nullable<long> TextReq
        {
            get
            {
                return this.TextReqField;
            }
            set
            {
                this.TextReqField = value;
            }
        }
        
        /// <summary>
        /// Total is stored as received. Nothing here checks it against the sum of the other nine
        /// counters.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("total")]
        public global::System.Nullable<long> Total
        {
            get
            {
                return this.TotalField;
            }
            set
            {
                this.TotalField = value;
            }
        }
        
        /// <summary>
        /// Counter for the unknown element, kept as a separate value and not folded into any other
        /// counter.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("unknown")]
        public global::System.Nullable<long> Unknown
        {
            get
            {
                return this.UnknownField;
            }
            set
            {
                this.UnknownField = value;
            }
        }
    }
}
