/*
 * Maps a vscan-scanner-pool-info element describing a scanner pool. It holds strings for
 * admin-owner, cluster, scanner-policy, scanner-pool and vserver, privileged-users and servers
 * arrays, a currently-active flag, and timeout and retry values as nullable longs. Its array and
 * timing members share element names and types with VscanScannerPoolCreate, so values can be
 * copied between the two types without conversion. Nullable members use the same setter-raised
 * Specified flags to decide what gets written.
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
    [XmlRoot("vscan-scanner-pool-info")]
    public partial class VscanScannerPoolInfo : NaSerializable {
        /// <summary>
        /// String members have no Specified flags; null is the only way to leave their elements
        /// out.
        /// </summary>
        private string AdminOwnerField;
        private string ClusterField;
        /// <summary>
        /// Three states: null when the reply omits is-currently-active, otherwise true or false;
        /// check HasValue before reading Value, which throws on null.
        /// </summary>
        private bool? IsCurrentlyActiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCurrentlyActiveSpecified;
        private long? MaxSessionSetupRetriesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxSessionSetupRetriesSpecified;
        /// <summary>
        /// Null when the privileged-users wrapper is absent, and an empty array when it is present
        /// with no privileged-user children.
        /// </summary>
        private string[] PrivilegedUsersField;
        /// <summary>
        /// Timeouts and the retry count accept any long, including negatives; no unit is attached
        /// here.
        /// </summary>
        private long? RequestTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestTimeoutSpecified;
        private long? ScanQueueTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScanQueueTimeoutSpecified;
        /// <summary>
        /// ScannerPolicy, AdminOwner, Cluster, IsCurrentlyActive and Vserver have no counterpart on
        /// VscanScannerPoolCreate, so copying a pool into a create request leaves them behind.
        /// </summary>
        private string ScannerPolicyField;
        private string ScannerPoolField;
        /// <summary>
        /// Read from servers with one ip-address child per entry, in document order; duplicates are
        /// kept too.
        /// </summary>
        private string[] ServersField;
        private long? SessionSetupTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionSetupTimeoutSpecified;
        private long? SessionTeardownTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionTeardownTimeoutSpecified;
        private string VserverField;
        [XmlElement("admin-owner")]
        public string AdminOwner {
            get {
                return AdminOwnerField;
            }
            set {
                AdminOwnerField = value;
            }
        }
        [XmlElement("cluster")]
        public string Cluster {
            get {
                return ClusterField;
            }
            set {
                ClusterField = value;
            }
        }
        [XmlElement("is-currently-active")]
        public bool? IsCurrentlyActive {
            get {
                return IsCurrentlyActiveField;
            }
            set {
                IsCurrentlyActiveField = value;
                // Setting IsCurrentlyActive to null still raises the flag; clear
                // IsCurrentlyActiveSpecified by hand to omit the element.
                IsCurrentlyActiveSpecified = true;
            }
        }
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
        [XmlElement("scanner-policy")]
        public string ScannerPolicy {
            get {
                return ScannerPolicyField;
            }
            set {
                ScannerPolicyField = value;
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
        /// <summary>
        /// Like the other timeouts, a value of 0 counts as set and is distinct from null.
        /// </summary>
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
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return VserverField;
            }
            set {
                VserverField = value;
            }
        }
    }
}
