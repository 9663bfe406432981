/*
 * Describes one virus-scanner pool, read from and written to vscan-scanner-pool-info. It covers
 * the pool's owner and cluster, its servers and privileged users, its policy, whether it is
 * active, several timeouts and a retry limit. Strings and arrays are omitted from output when
 * null. The nullable bool and long members each carry a Specified flag that the setter raises.
 * XmlSerializer uses that flag to decide whether to write the member, and sets it when it reads
 * the member.
 */
namespace GaldaLor.Filer.Cluster.Vscan {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

[XmlRoot("vscan-scanner-pool-info")]
public class VscanScannerPoolInfo : GaldaLor.NaSerializable {
    
    /// <summary>
    /// AdminOwner and Cluster are plain strings with no flag, so null means absent.
    /// </summary>
    [XmlElement("admin-owner")]
    public string AdminOwner {
        get {
            return this.AdminOwnerField;
        }
        set {
            this.AdminOwnerField = value;
        }
    }
    private string AdminOwnerField;
    
    [XmlElement("cluster")]
    public string Cluster {
        get {
            return this.ClusterField;
        }
        set {
            this.ClusterField = value;
        }
    }
    private string ClusterField;
    
    /// <summary>
    /// A nullable bool with a flag lets a reply tell an explicit false apart from a pool whose
    /// active state was not reported.
    /// </summary>
    [XmlElement("is-currently-active")]
    public bool? IsCurrentlyActive {
        get {
            return this.IsCurrentlyActiveField;
        }
        set {
            this.IsCurrentlyActiveField = value;
            this.IsCurrentlyActiveSpecified = true;
        }
    }
    private bool? IsCurrentlyActiveField;
    [XmlIgnore]
    public bool IsCurrentlyActiveSpecified;
    
    /// <summary>
    /// The retry limit is a long? with no range enforced here, so zero or negative values pass
    /// through as given.
    /// </summary>
    [XmlElement("max-session-setup-retries")]
    public long? MaxSessionSetupRetries {
        get {
            return this.MaxSessionSetupRetriesField;
        }
        set {
            this.MaxSessionSetupRetriesField = value;
            this.MaxSessionSetupRetriesSpecified = true;
        }
    }
    private long? MaxSessionSetupRetriesField;
    [XmlIgnore]
    public bool MaxSessionSetupRetriesSpecified;
    
    /// <summary>
    /// Users are wrapped in privileged-users with one privileged-user element each. A null array
    /// writes no wrapper, while an empty array writes an empty wrapper.
    /// </summary>
    [XmlArray("privileged-users")]
    [XmlArrayItem("privileged-user")]
    public string[] PrivilegedUsers {
        get {
            return this.PrivilegedUsersField;
        }
        set {
            this.PrivilegedUsersField = value;
        }
    }
    private string[] PrivilegedUsersField;
    
    /// <summary>
    /// Request and scan-queue timeouts are plain numbers. This class fixes no unit and no range for
    /// them.
    /// </summary>
    [XmlElement("request-timeout")]
    public long? RequestTimeout {
        get {
            return this.RequestTimeoutField;
        }
        set {
            this.RequestTimeoutField = value;
            this.RequestTimeoutSpecified = true;
        }
    }
    private long? RequestTimeoutField;
    [XmlIgnore]
    public bool RequestTimeoutSpecified;
    
    [XmlElement("scan-queue-timeout")]
    public long? ScanQueueTimeout {
        get {
            return this.ScanQueueTimeoutField;
        }
        set {
            this.ScanQueueTimeoutField = value;
            this.ScanQueueTimeoutSpecified = true;
        }
    }
    private long? ScanQueueTimeoutField;
    [XmlIgnore]
    public bool ScanQueueTimeoutSpecified;
    
    [XmlElement("scanner-policy")]
    public string ScannerPolicy {
        get {
            return this.ScannerPolicyField;
        }
        set {
            this.ScannerPolicyField = value;
        }
    }
    private string ScannerPolicyField;
    
    [XmlElement("scanner-pool")]
    public string ScannerPool {
        get {
            return this.ScannerPoolField;
        }
        set {
            this.ScannerPoolField = value;
        }
    }
    private string ScannerPoolField;
    
    /// <summary>
    /// Servers are written as ip-address items inside servers. The strings are neither parsed nor
    /// validated as addresses here.
    /// </summary>
    [XmlArray("servers")]
    [XmlArrayItem("ip-address")]
    public string[] Servers {
        get {
            return this.ServersField;
        }
        set {
            this.ServersField = value;
        }
    }
    private string[] ServersField;
    
    /// <summary>
    /// Setup and teardown timeouts each have their own flag, so one can be sent without the other.
    /// </summary>
    [XmlElement("session-setup-timeout")]
    public long? SessionSetupTimeout {
        get {
            return this.SessionSetupTimeoutField;
        }
        set {
            this.SessionSetupTimeoutField = value;
            this.SessionSetupTimeoutSpecified = true;
        }
    }
    private long? SessionSetupTimeoutField;
    [XmlIgnore]
    public bool SessionSetupTimeoutSpecified;
    
    [XmlElement("session-teardown-timeout")]
    public long? SessionTeardownTimeout {
        get {
            return this.SessionTeardownTimeoutField;
        }
        set {
            this.SessionTeardownTimeoutField = value;
            this.SessionTeardownTimeoutSpecified = true;
        }
    }
    private long? SessionTeardownTimeoutField;
    [XmlIgnore]
    public bool SessionTeardownTimeoutSpecified;
    
    [XmlElement("vserver")]
    public string Vserver {
        get {
            return this.VserverField;
        }
        set {
            this.VserverField = value;
        }
    }
    private string VserverField;
}
}
