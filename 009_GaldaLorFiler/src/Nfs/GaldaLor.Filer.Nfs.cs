/*
 * Defines counter records, a lock owner record, and a request that removes locks for a list of
 * owners, all mapped by XmlSerializer. RpcDataInfo holds call totals, NfsTopInfo holds per-client
 * operation counts, and OwnerInfo pairs a client host with a pid string. NfsMonitorRemoveLocks
 * sends an array of OwnerInfo items wrapped in "owners" and gets back a result that adds nothing
 * to its base. No member in this file has a Specified flag.
 */
namespace GaldaLor.Filer.Nfs {
    [global::System.Xml.Serialization.XmlRootAttribute("rpc-data-info")]
    public partial class RpcDataInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Four totals are 64-bit longs and calls-total alone is a decimal, so only calls-total
        /// accepts values above 9223372036854775807.
        /// </summary>
        private global::System.Nullable<long> BadcallsTotalField;
        private global::System.Nullable<long> BadlenTotalField;
        /// <summary>
        /// Decimal holds up to 79228162514264337593543950335, so a reply such as
        /// 18446744073709551615 parses here, where a long field would overflow.
        /// </summary>
        private global::System.Nullable<decimal> CallsTotalField;
        private global::System.Nullable<long> NullrecvTotalField;
        private global::System.Nullable<long> XdrcallTotalField;
        [global::System.Xml.Serialization.XmlElementAttribute("badcalls-total")]
        public global::System.Nullable<long> BadcallsTotal {
            get {
                return this.BadcallsTotalField;
            }
            set {
                this.BadcallsTotalField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("badlen-total")]
        public global::System.Nullable<long> BadlenTotal {
            get {
                return this.BadlenTotalField;
            }
            set {
                this.BadlenTotalField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("calls-total")]
        public global::System.Nullable<decimal> CallsTotal {
            get {
                return this.CallsTotalField;
            }
            set {
                this.CallsTotalField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("nullrecv-total")]
        public global::System.Nullable<long> NullrecvTotal {
            get {
                return this.NullrecvTotalField;
            }
            set {
                this.NullrecvTotalField = value;
            }
        }

        /// <summary>
        /// As with the other long totals, non-numeric element text here makes deserialization fail.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("xdrcall-total")]
        public global::System.Nullable<long> XdrcallTotal {
            get {
                return this.XdrcallTotalField;
            }
            set {
                this.XdrcallTotalField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("owner-info")]
    public partial class OwnerInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// The pid is kept as a string rather than a number, so whatever text the reply or caller
        /// supplies is passed through unchecked.
        /// </summary>
        private string ClientHostField;
        private string ClientHostPidField;
        /// <summary>
        /// A null host or pid writes no element, so an owner sent with only a host carries just
        /// &lt;client-host&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("client-host")]
        public string ClientHost {
            get {
                return this.ClientHostField;
            }
            set {
                this.ClientHostField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("client-host-pid")]
        public string ClientHostPid {
            get {
                return this.ClientHostPidField;
            }
            set {
                this.ClientHostPidField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("nfs-top-info")]
    public partial class NfsTopInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// ClientInfo is the only string; every operation count is a nullable decimal.
        /// </summary>
        private string ClientInfoField;
        /// <summary>
        /// Each count stays null when its element is missing, which is distinct from a reported 0.
        /// </summary>
        private global::System.Nullable<decimal> CreateOpsField;
        private global::System.Nullable<decimal> GetattrOpsField;
        private global::System.Nullable<decimal> LookupOpsField;
        private global::System.Nullable<decimal> ReadOpsField;
        private global::System.Nullable<decimal> ReaddirOpsField;
        private global::System.Nullable<decimal> ReadlinkOpsField;
        private global::System.Nullable<decimal> RemoveOpsField;
        private global::System.Nullable<decimal> TotalOpsField;
        private global::System.Nullable<decimal> WriteOpsField;
        [global::System.Xml.Serialization.XmlElementAttribute("client-info")]
        public string ClientInfo {
            get {
                return this.ClientInfoField;
            }
            set {
                this.ClientInfoField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("create-ops")]
        public global::System.Nullable<decimal> CreateOps {
            get {
                return this.CreateOpsField;
            }
            set {
                this.CreateOpsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("getattr-ops")]
        public global::System.Nullable<decimal> GetattrOps {
            get {
                return this.GetattrOpsField;
            }
            set {
                this.GetattrOpsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("lookup-ops")]
        public global::System.Nullable<decimal> LookupOps {
            get {
                return this.LookupOpsField;
            }
            set {
                this.LookupOpsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("read-ops")]
        public global::System.Nullable<decimal> ReadOps {
            get {
                return this.ReadOpsField;
            }
            set {
                this.ReadOpsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("readdir-ops")]
        public global::System.Nullable<decimal> ReaddirOps {
            get {
                return this.ReaddirOpsField;
            }
            set {
                this.ReaddirOpsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("readlink-ops")]
        public global::System.Nullable<decimal> ReadlinkOps {
            get {
                return this.ReadlinkOpsField;
            }
            set {
                this.ReadlinkOpsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("remove-ops")]
        public global::System.Nullable<decimal> RemoveOps {
            get {
                return this.RemoveOpsField;
            }
            set {
                this.RemoveOpsField = value;
            }
        }

        /// <summary>
        /// TotalOps is read as sent; it is not computed from or checked against the other counts,
        /// so it need not equal their sum.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("total-ops")]
        public global::System.Nullable<decimal> TotalOps {
            get {
                return this.TotalOpsField;
            }
            set {
                this.TotalOpsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("write-ops")]
        public global::System.Nullable<decimal> WriteOps {
            get {
                return this.WriteOpsField;
            }
            set {
                this.WriteOpsField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("nfs-monitor-remove-locks")]
    public partial class NfsMonitorRemoveLocks : global::GaldaLor.NaApi<NfsMonitorRemoveLocksResult> {
        /// <summary>
        /// Sending two owners writes
        /// &lt;owners&gt;&lt;owner-info&gt;&lt;client-host&gt;h1&lt;/client-host&gt;&lt;client-host-pid&gt;p1&lt;/client-host-pid&gt;&lt;/owner-info&gt;&lt;owner-info&gt;…&lt;/owner-info&gt;&lt;/owners&gt;.
        /// A null array writes no "owners" element.
        /// </summary>
        private OwnerInfo[] OwnersField;
        /// <summary>
        /// The item name "owner-info" matches OwnerInfo's own root name, so a lone record and a
        /// list item share one element shape.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("owners")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("owner-info")]
        public OwnerInfo[] Owners {
            get {
                return this.OwnersField;
            }
            set {
                this.OwnersField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NfsMonitorRemoveLocksResult : global::GaldaLor.ApiResult {
    }
}
