/*
 * Builds the vscan-scanner-pool-create request: a scanner-pool name, privileged-users and servers
 * string arrays, four timeouts and a retry count as nullable longs, and a return-record switch.
 * Each nullable member is paired with a Specified flag that its setter raises, so only parameters
 * the caller assigns are written. The result, read from a results element, holds one
 * VscanScannerPoolInfo under result.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using GaldaLor;
using GaldaLor.Filer;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Fpolicy;
using GaldaLor.Filer.Lun;
using GaldaLor.Filer.Net;
using GaldaLor.Filer.Nfs;
using GaldaLor.Filer.Perf;
using GaldaLor.Filer.Qtree;
using GaldaLor.Filer.Quota;
using GaldaLor.Filer.Snaplock;
using GaldaLor.Filer.Snapmirror;
using GaldaLor.Filer.Snapshot;
using GaldaLor.Filer.System;
using GaldaLor.Filer.Vfiler;
using GaldaLor.Filer.Volume;
using GaldaLor.Filer.Vserver;

namespace GaldaLor.Filer.Vserver.Vscan {
    [XmlRoot("vscan-scanner-pool-create")]
    public partial class VscanScannerPoolCreate : NaApi<VscanScannerPoolCreateResult> {
        /// <summary>
        /// A retry count of 0 is a real value, written once assigned, and differs from leaving the
        /// flag false.
        /// </summary>
        private long? MaxSessionSetupRetriesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxSessionSetupRetriesSpecified;
        /// <summary>
        /// Serialized as a privileged-users wrapper with one privileged-user child per string; a
        /// null array omits the wrapper, while an empty one writes it with no children.
        /// </summary>
        private string[] PrivilegedUsersField;
        /// <summary>
        /// Timeouts are bare longs with no unit or range enforced here; 0 or a negative value is
        /// written just as assigned.
        /// </summary>
        private long? RequestTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestTimeoutSpecified;
        /// <summary>
        /// Only the switch is sent here; whether Result comes back filled depends on the reply, and
        /// Result is null when the reply has no result element.
        /// </summary>
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private long? ScanQueueTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScanQueueTimeoutSpecified;
        private string ScannerPoolField;
        /// <summary>
        /// Each entry becomes an ip-address child inside servers, written as given with no address
        /// parsing or duplicate check, so two equal entries produce two elements.
        /// </summary>
        private string[] ServersField;
        private long? SessionSetupTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionSetupTimeoutSpecified;
        private long? SessionTeardownTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionTeardownTimeoutSpecified;
        [XmlElement("max-session-setup-retries")]
        public long? MaxSessionSetupRetries {
            get {
                return MaxSessionSetupRetriesField;
            }
            set {
                MaxSessionSetupRetriesField = value;
                MaxSessionSetupRetriesSpecified = true;
            }
        }
        [XmlArray("privileged-users")]
        [XmlArrayItem("privileged-user")]
        public string[] PrivilegedUsers {
            get {
                return PrivilegedUsersField;
            }
            set {
                PrivilegedUsersField = value;
            }
        }
        [XmlElement("request-timeout")]
        public long? RequestTimeout {
            get {
                return RequestTimeoutField;
            }
            set {
                RequestTimeoutField = value;
                RequestTimeoutSpecified = true;
            }
        }
        [XmlElement("return-record")]
        public bool? ReturnRecord {
            get {
                return ReturnRecordField;
            }
            set {
                ReturnRecordField = value;
                ReturnRecordSpecified = true;
            }
        }
        [XmlElement("scan-queue-timeout")]
        public long? ScanQueueTimeout {
            get {
                return ScanQueueTimeoutField;
            }
            set {
                ScanQueueTimeoutField = value;
                ScanQueueTimeoutSpecified = true;
            }
        }
        [XmlElement("scanner-pool")]
        public string ScannerPool {
            get {
                return ScannerPoolField;
            }
            set {
                ScannerPoolField = value;
            }
        }
        [XmlArrayItem("ip-address")]
        [XmlArray("servers")]
        public string[] Servers {
            get {
                return ServersField;
            }
            set {
                ServersField = value;
            }
        }
        [XmlElement("session-setup-timeout")]
        public long? SessionSetupTimeout {
            get {
                return SessionSetupTimeoutField;
            }
            set {
                SessionSetupTimeoutField = value;
                SessionSetupTimeoutSpecified = true;
            }
        }
        [XmlElement("session-teardown-timeout")]
        public long? SessionTeardownTimeout {
            get {
                return SessionTeardownTimeoutField;
            }
            set {
                SessionTeardownTimeoutField = value;
                SessionTeardownTimeoutSpecified = true;
            }
        }
    }
    [XmlRoot("results")]
    public partial class VscanScannerPoolCreateResult : ApiResult {
        /// <summary>
        /// Holds the pool as the reply describes it; the request's own fields are not copied into
        /// it.
        /// </summary>
        private VscanScannerPoolInfo ResultField;
        [XmlElement("result")]
        public VscanScannerPoolInfo Result {
            get {
                return ResultField;
            }
            set {
                ResultField = value;
            }
        }
    }
}
