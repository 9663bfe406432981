using System;
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
    /// <summary>
    /// Creates a SnapMirror policy on the destination.<br>
    /// The SnapMirror policy is specific to the Vserver or admin Vserver context in which
    /// the API is executed.
    /// </summary>
    [XmlRoot("snapmirror-policy-create")]
    public partial class SnapmirrorPolicyCreate: GaldaLor.NaApi<SnapmirrorPolicyCreateResult> {
        private string CommentField;
        private bool? IgnoreAtimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreAtimeSpecified;
        private bool? IsNetworkCompressionEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetworkCompressionEnabledSpecified;
        private string PolicyNameField;
        private string RestartField;
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private string TransferPriorityField;
        private string TriesField;
        private string TypeField;
        private decimal WindowSizeForTdpMirrorField;
        /// <summary>
        /// Text used to record information about the policy.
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

        /// <summary>
        /// Only used for SnapMirror policies of type async_mirror.
        /// When set to true, this field ignores access time updates.
        /// This results in a further reduction in SnapMirror data transfer.
        /// </summary>
        [XmlElement("ignore-atime")]
        public bool? IgnoreAtime {
            // Applies only when Type is async_mirror.
            get {
                return this.IgnoreAtimeField;
            }
            set {
                this.IgnoreAtimeField = value;
                this.IgnoreAtimeSpecified = true;
            }
        }

        /// <summary>
        /// Enables network compression for SnapMirror policies of type async_mirror.
        /// When set to true, this field results in significant savings in bandwidth,
        /// especially during SnapMirror transfers of highly compressible data.
        /// The default setting for this field is false.
        /// </summary>
        [XmlElement("is-network-compression-enabled")]
        public bool? IsNetworkCompressionEnabled {
            // Also async_mirror only. The server default is false while it is unassigned.
            get {
                return this.IsNetworkCompressionEnabledField;
            }
            set {
                this.IsNetworkCompressionEnabledField = value;
                this.IsNetworkCompressionEnabledSpecified = true;
            }
        }

        /// <summary>
        /// The SnapMirror policy to create.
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

        /// <summary>
        /// SnapMirror policies optionally support an active restart operation.
        /// Restartability allows SnapMirror to recover from its own failed state
        /// and from certain events initiated by errors that the file system finds,
        /// such as user corruption, media corruption, and file system operating errors.
        /// This capability is enabled by choosing the appropriate value for the restart attribute.
        /// A value of never is used when no restartability capability is wanted.<br>
        /// Available values:
        /// <li>always</li>
        /// <li>default</li>
        /// <li>never</li>
        /// <li>ondisk</li>
        /// </summary>
        [XmlElement("restart")]
        public string Restart {
            // Text sent as given. Only always, default, never and ondisk are listed.
            get {
                return this.RestartField;
            }
            set {
                this.RestartField = value;
            }
        }

        /// <summary>
        /// If true, the newly created snapmirror-policy policy will be
        /// returned in the output.
        /// Default: false.
        /// </summary>
        [XmlElement("return-record")]
        public bool? ReturnRecord {
            // Set to true to get the new policy back in SnapmirrorPolicyCreateResult.Result, which
            // otherwise stays null.
            get {
                return this.ReturnRecordField;
            }
            set {
                this.ReturnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }

        /// <summary>
        /// Specifies the official transfer priority for a SnapMirror relationship version 9.5 or later.
        /// This can be used to prioritize transfers for multiple relationships within a single cluster.
        /// For example, a policy with low priority can be used for less important/time sensitive relationships.
        /// A policy with medium priority can be used for CynoTec and applications whose data should be protected quickly.
        /// A policy with a high priority can be used by the VM and application backup/clone services.
        /// The default setting is 'normal'. The default setting can be impacted by system transfer throttle settings or other transfers in the priority queue.<br>
        /// Available values: low, normal
        /// Available values:
        /// <li>low</li>
        /// <li>normal</li>
        /// </summary>
        [XmlElement("transfer-priority")]
        public string TransferPriority {
            // Only low and normal are listed. Normal applies while this is left null.
            get {
                return this.TransferPriorityField;
            }
            set {
                this.TransferPriorityField = value;
            }
        }

        /// <summary>
        /// The number of times to attempt a SnapMirror operation.
        /// The default value is 8.
        /// </summary>
        [XmlElement("tries")]
        public string Tries {
            // A string rather than a number. The server default of 8 applies while this is null.
            get {
                return this.TriesField;
            }
            set {
                this.TriesField = value;
            }
        }

        /// <summary>
        /// Determines the policy type for the new SnapMirror policy version 9.5 onwards hence the default value of
        /// 'async_mirror' if not supplied will be used to create the policy.
        /// The policy type cannot be changed once a policy has been created.<br>
        /// Available values: mirror_vault, async_mirror
        /// Available values:
        /// <li>mirror_vault</li>
        /// <li>async_mirror</li>
        /// </summary>
        [XmlElement("type")]
        public string Type {
            // Cannot be changed after creation, so it must be right here. Null means async_mirror.
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }

        /// <summary>
        /// Configures the amount of unacknowledged data the source can have on the
        /// wire at a given point of time.
        /// </summary>
        [XmlElement("window-size-for-tdp-mirror")]
        public decimal WindowSizeForTdpMirror {
            // A plain decimal, so unlike the other optional settings it has no null state, and its
            // setter raises no Specified flag.
            get {
                return this.WindowSizeForTdpMirrorField;
            }
            set {
                this.WindowSizeForTdpMirrorField = value;
            }
        }
    }
}
