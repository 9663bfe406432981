using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {

///<summary>
///The policy that governs SnapMirror relationships
///</summary>
[XmlRoot("snapmirror-policy-info")]
public partial class SnapmirrorPolicyInfo : NaSerializable  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreateSnapshotSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreAtimeSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetworkCompressionEnabledSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalKeepSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalRulesSpecified;
        /// <summary>
    /// Comment associated with this SnapMirror policy
    /// </summary>

    [XmlElement("comment")]
    public string Comment {
        get {
            return this.CommentField;
        }
        set {
            this.CommentField = value;
        }
    }

    private string CommentField;

    /// <summary>
    /// Determines whether or not Snapshot copy will be captured at the end of every
    /// update for relationships associated with this SnapMirror policy. Regardless of
    /// this setting, Snapshot copies will always be captured after baseline transfers
    /// and during resync. These Snapshot copies are used as the basis for subsequent
    /// SnapMirror updates.
    /// </summary>

    [XmlElement("create-snapshot")]
    public Nullable<bool> CreateSnapshot {
        // Even when false, Snapshot copies are still taken after baseline transfers and during
        // resync. Setting false stops only the per-update copies.
        get {
            return this.CreateSnapshotField;
        }
        set {
            this.CreateSnapshotField = value;
            // Assigning the property sets CreateSnapshotSpecified, which XmlSerializer checks
            // before writing the element. Assigning null still sets it.
            CreateSnapshotSpecified = true;
        }
    }

    private Nullable<bool> CreateSnapshotField;

    /// <summary>
    /// Determines whether or not the access time (atime) of the files on the source
    /// are modified during a SnapMirror update, which is the normal behavior. If this
    /// option is true, the SnapMirror update will not modify the atime.
    /// </summary>

    [XmlElement("ignore-atime")]
    public Nullable<bool> IgnoreAtime {
        // True leaves source atime untouched. False keeps the normal behavior, in which the update
        // modifies atime.
        get {
            return this.IgnoreAtimeField;
        }
        set {
            this.IgnoreAtimeField = value;
            IgnoreAtimeSpecified = true;
        }
    }

    private Nullable<bool> IgnoreAtimeField;

    /// <summary>
    /// If <true>, will enable network compression for data transfer. If set to
    /// <false>, will not enable network compression for data transfer.
    /// </summary>

    [XmlElement("is-network-compression-enabled")]
    public Nullable<bool> IsNetworkCompressionEnabled {
        get {
            return this.IsNetworkCompressionEnabledField;
        }
        set {
            this.IsNetworkCompressionEnabledField = value;
            IsNetworkCompressionEnabledSpecified = true;
        }
    }

    private Nullable<bool> IsNetworkCompressionEnabledField;

    /// <summary>
    /// Owner of the SnapMirror policy. Owner can be one of "cluster-admin" or
    /// "vserver-admin". Policies with "cluster-admin" owner can be used by all
    /// Vservers, but only by a cluster administrator. Policies with "vserver-admin"
    /// owner can only be used by the Vserver they are created in.
    /// </summary>

    [XmlElement("owner")]
    public string Owner {
        // "cluster-admin" policies serve every Vserver but only a cluster administrator, and
        // VserverName is empty for them. "vserver-admin" policies serve only the Vserver they were
        // created in.
        get {
            return this.OwnerField;
        }
        set {
            this.OwnerField = value;
        }
    }

    private string OwnerField;

    /// <summary>
    /// Name of the policy
    /// </summary>

    [XmlElement("policy-name")]
    public string PolicyName {
        get {
            return this.PolicyNameField;
        }
        set {
            this.PolicyNameField = value;
        }
    }

    private string PolicyNameField;

    /// <summary>
    /// Determines whether a checkpointed SnapMirror transfer is restarted.
    /// </summary>

    [XmlElement("restart")]
    public string Restart {
        // Restart is a free string, sent as given with no check here.
        get {
            return this.RestartField;
        }
        set {
            this.RestartField = value;
        }
    }

    private string RestartField;

    /// <summary>
    /// List of rules in this policy
    /// </summary>

    [XmlArray("snapmirror-policy-rules")]

    [XmlArrayItem("snapmirror-policy-rule-info")]
    public SnapmirrorPolicyRuleInfo[] SnapmirrorPolicyRules {
        get {
            return this.SnapmirrorPolicyRulesField;
        }
        set {
            this.SnapmirrorPolicyRulesField = value;
        }
    }

    private SnapmirrorPolicyRuleInfo[] SnapmirrorPolicyRulesField;

    /// <summary>
    /// The total number of Snapshot copies kept by this policy will be computed taking
    /// into account the count values of all of the rules of this policy.
    /// </summary>

    [XmlElement("total-keep")]
    public Nullable<long> TotalKeep {
        // TotalKeep is derived from the count values of all entries in SnapmirrorPolicyRules.
        get {
            return this.TotalKeepField;
        }
        set {
            this.TotalKeepField = value;
            TotalKeepSpecified = true;
        }
    }

    private Nullable<long> TotalKeepField;

    /// <summary>
    /// The number of rules in this policy.
    /// </summary>

    [XmlElement("total-rules")]
    public Nullable<long> TotalRules {
        get {
            return this.TotalRulesField;
        }
        set {
            this.TotalRulesField = value;
            TotalRulesSpecified = true;
        }
    }

    private Nullable<long> TotalRulesField;

    /// <summary>
    /// Priority applicable to this policy. Relationships associated with this policy
    /// will have their transfers queued to transfer from higher priority to lower
    /// priority. The valid values are:
    /// <ul>
    /// <li> "low" - This is the default value.
    /// </li>
    /// <li> "normal" - This value is reserved for future use.
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("transfer-priority")]
    public string TransferPriority {
        // Only "low" is usable, because "normal" is reserved. "low" is also the default.
        get {
            return this.TransferPriorityField;
        }
        set {
            this.TransferPriorityField = value;
        }
    }

    private string TransferPriorityField;

    /// <summary>
    /// Number of times to retry preserved Snapshot generation before giving up.
    /// </summary>

    [XmlElement("tries")]
    public string Tries {
        // Tries is string-typed although it holds a count, so any text passes through unchecked.
        get {
            return this.TriesField;
        }
        set {
            this.TriesField = value;
        }
    }

    private string TriesField;

    /// <summary>
    /// Specifies the policy type.
    /// </summary>

    [XmlElement("type")]
    public string Type {
        get {
            return this.TypeField;
        }
        set {
            this.TypeField = value;
        }
    }

    private string TypeField;

    /// <summary>
    /// Vserver on which the policy is applied. This field will be empty for policies
    /// with a "cluster-admin" owner.
    /// </summary>

    [XmlElement("vserver-name")]
    public string VserverName {
        // VserverName is empty whenever Owner is "cluster-admin".
        get {
            return this.VserverNameField;
        }
        set {
            this.VserverNameField = value;
        }
    }

    private string VserverNameField;

    /// <summary>
    /// Maximum unacknowledged data size in bytes that is sent by the SnapMirror
    /// source to the destination TDP mirror connection.
    /// </summary>

    [XmlElement("window-size-for-tdp-mirror")]
    public decimal WindowSizeForTdpMirror {
        // This is a non-nullable decimal with no Specified flag. An unset value is 0, and it is
        // written every time the object is serialized, including when the object is used as a
        // query or as desired attributes.
        get {
            return this.WindowSizeForTdpMirrorField;
        }
        set {
            this.WindowSizeForTdpMirrorField = value;
        }
    }

    private decimal WindowSizeForTdpMirrorField;
}
}
