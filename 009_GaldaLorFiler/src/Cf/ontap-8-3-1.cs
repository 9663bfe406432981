/*
 * Defines XML-serializable request and reply types for a storage filer's API, mapped by
 * XmlSerializer onto kebab-case element names. Each request class derives from NaApi with its
 * reply class as the generic argument. Every reply class derives from ApiResult and uses the same
 * root name, "results", so the element name cannot tell replies apart; the caller picks the class
 * from the request's generic argument. Nested records derive from NaSerializable. Each property
 * wraps a private field, and most nullable value-type properties have a public Specified flag that
 * their setter raises, which controls whether the element is written.
 */
namespace GaldaLor.Filer.Cf {
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CfHwassistStatusResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Each property holds one child element of a "results" reply. When its element is absent,
        /// XmlSerializer leaves a string field null, and an empty element gives an empty string, so
        /// null here means the reply did not carry the value.
        /// </summary>
        private string KeepAliveStatusField;
        private string LocalHwassistInactiveCorrectiveActionField;
        private string LocalHwassistInactiveReasonField;
        private string LocalHwassistIpaddrField;
        /// <summary>
        /// Nullable long paired with the public LocalHwassistPortSpecified flag below.
        /// XmlSerializer treats a public bool named after a member plus "Specified" as that
        /// member's presence switch: it sets the flag when it reads the element and checks the flag
        /// before writing the element.
        /// </summary>
        private long? LocalHwassistPortField;
        /// <summary>
        /// Hidden from XML by XmlIgnore, so it is never sent as an element of its own. Reading a
        /// reply that contains a local-hwassist-port element of 4444 leaves this true and the port
        /// at 4444. A reply without that element leaves the flag false and the port null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LocalHwassistPortSpecified;
        private string LocalHwassistStatusField;
        /// <summary>
        /// Plain string like the status fields around it, with no flag: null when the reply omits
        /// the element.
        /// </summary>
        private string NoStatusField;
        private string PartnerHwassistInactiveCorrectiveActionField;
        private string PartnerHwassistInactiveReasonField;
        private string PartnerHwassistIpaddrField;
        /// <summary>
        /// Partner-side counterpart of LocalHwassistPort, with the same flag pairing and the same
        /// null-when-absent behaviour.
        /// </summary>
        private long? PartnerHwassistPortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PartnerHwassistPortSpecified;
        private string PartnerHwassistStatusField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("keep-alive-status")]
        public string KeepAliveStatus {
            get {
                return this.KeepAliveStatusField;
            }
            set {
                this.KeepAliveStatusField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("local-hwassist-inactive-corrective-action")]
        public string LocalHwassistInactiveCorrectiveAction {
            get {
                return this.LocalHwassistInactiveCorrectiveActionField;
            }
            set {
                this.LocalHwassistInactiveCorrectiveActionField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("local-hwassist-inactive-reason")]
        public string LocalHwassistInactiveReason {
            get {
                return this.LocalHwassistInactiveReasonField;
            }
            set {
                this.LocalHwassistInactiveReasonField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("local-hwassist-ipaddr")]
        public string LocalHwassistIpaddr {
            get {
                return this.LocalHwassistIpaddrField;
            }
            set {
                this.LocalHwassistIpaddrField = value;
            }
        }

        /// <summary>
        /// Element name used both when reading and when writing. A different spelling in the reply
        /// leaves the field unset, because XmlSerializer skips unknown elements.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("local-hwassist-port")]
        public long? LocalHwassistPort {
            get {
                return this.LocalHwassistPortField;
            }
            set {
                this.LocalHwassistPortField = value;
                // The flag goes up on every assignment, including an assignment of null. The only
                // way to drop the element again is to set LocalHwassistPortSpecified back to false
                // after the assignment.
                this.LocalHwassistPortSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("local-hwassist-status")]
        public string LocalHwassistStatus {
            get {
                return this.LocalHwassistStatusField;
            }
            set {
                this.LocalHwassistStatusField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("no-status")]
        public string NoStatus {
            get {
                return this.NoStatusField;
            }
            set {
                this.NoStatusField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("partner-hwassist-inactive-corrective-action")]
        public string PartnerHwassistInactiveCorrectiveAction {
            get {
                return this.PartnerHwassistInactiveCorrectiveActionField;
            }
            set {
                this.PartnerHwassistInactiveCorrectiveActionField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("partner-hwassist-inactive-reason")]
        public string PartnerHwassistInactiveReason {
            get {
                return this.PartnerHwassistInactiveReasonField;
            }
            set {
                this.PartnerHwassistInactiveReasonField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("partner-hwassist-ipaddr")]
        public string PartnerHwassistIpaddr {
            get {
                return this.PartnerHwassistIpaddrField;
            }
            set {
                this.PartnerHwassistIpaddrField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("partner-hwassist-port")]
        public long? PartnerHwassistPort {
            get {
                return this.PartnerHwassistPortField;
            }
            set {
                this.PartnerHwassistPortField = value;
                // Same flag-raising setter as the local port, so the two ports are tracked
                // independently. One can be present and the other absent in the same reply.
                this.PartnerHwassistPortSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("partner-hwassist-status")]
        public string PartnerHwassistStatus {
            get {
                return this.PartnerHwassistStatusField;
            }
            set {
                this.PartnerHwassistStatusField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Aggr {
    [global::System.Xml.Serialization.XmlRootAttribute("aggr-restrict")]
    public partial class AggrRestrict : global::GaldaLor.NaApi<global::GaldaLor.Filer.Aggr.AggrRestrictResult> {
        /// <summary>
        /// Request body for aggr-restrict. Aggregate is a plain string with no flag, and
        /// XmlSerializer writes no element for a null string. If it is left unset, no aggregate
        /// element goes out.
        /// </summary>
        private string AggregateField;
        /// <summary>
        /// Optional delay value. It is not written until a value is assigned through the property,
        /// which raises CifsDelaySecondsSpecified.
        /// </summary>
        private long? CifsDelaySecondsField;
        /// <summary>
        /// Example: setting CifsDelaySeconds to 30 flips this to true, so cifs-delay-seconds with
        /// text 30 is written. An untouched request leaves it false and omits the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CifsDelaySecondsSpecified;
        /// <summary>
        /// Optional switch, tracked by UnmountVolumesSpecified below. XmlSerializer writes booleans
        /// in the lowercase xs:boolean form, so true goes out as the text "true".
        /// </summary>
        private bool? UnmountVolumesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UnmountVolumesSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute("aggregate")]
        public string Aggregate {
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("cifs-delay-seconds")]
        public long? CifsDelaySeconds {
            get {
                return this.CifsDelaySecondsField;
            }
            set {
                this.CifsDelaySecondsField = value;
                this.CifsDelaySecondsSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("unmount-volumes")]
        public bool? UnmountVolumes {
            get {
                return this.UnmountVolumesField;
            }
            set {
                this.UnmountVolumesField = value;
                // Raising the flag here means even a deliberately assigned false is sent. Only a
                // request whose property was never assigned, or whose flag was cleared, omits
                // unmount-volumes.
                this.UnmountVolumesSpecified = true;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class AggrRestrictResult : global::GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.Aggr {
    [global::System.Xml.Serialization.XmlRootAttribute("aggr-modify-raid-type")]
    public partial class AggrModifyRaidType : global::GaldaLor.NaApi<global::GaldaLor.Filer.Aggr.AggrModifyRaidTypeResult> {
        /// <summary>
        /// All three aggr-modify-raid-type parameters are plain strings without flags, so each
        /// element is written only when its string is non-null. The reply class declares no members
        /// of its own.
        /// </summary>
        private string AggregateField;
        private string DiskTypeField;
        private string RaidTypeField;
        
        /// <summary>
        /// Mapped to the same element name as AggrRestrict.Aggregate, but the two classes share no
        /// code and are set separately.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("aggregate")]
        public string Aggregate {
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("disk-type")]
        public string DiskType {
            get {
                return this.DiskTypeField;
            }
            set {
                this.DiskTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("raid-type")]
        public string RaidType {
            get {
                return this.RaidTypeField;
            }
            set {
                this.RaidTypeField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class AggrModifyRaidTypeResult : global::GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.Vserver.Vserver {
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-san-purge-verify")]
    public partial class VserverSanPurgeVerify : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Vserver.VserverSanPurgeVerifyResult> {
    }
}
namespace GaldaLor.Filer.Vserver.Vserver {
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VserverSanPurgeVerifyResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// The matching vserver-san-purge-verify request declares no members, so it serializes to
        /// an element with no children. This reply field is a nullable bool without a Specified
        /// flag, so null is the only sign that the reply lacked a status element.
        /// </summary>
        private bool? StatusField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("status")]
        public bool? Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Vserver {
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-motd-modify-iter")]
    public partial class VserverMotdModifyIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Vserver.VserverMotdModifyIterResult> {
        /// <summary>
        /// Request for the vserver-motd-modify-iter call. Its nullable switches and counts each
        /// carry a Specified flag, so only members the caller assigns are written.
        /// </summary>
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        /// <summary>
        /// Flagged nullable bool. Assigning false still sends the element, because the setter
        /// raises IsClusterMessageEnabledSpecified no matter what value is given.
        /// </summary>
        private bool? IsClusterMessageEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsClusterMessageEnabledSpecified;
        /// <summary>
        /// Example: MaxFailureCount = 5 writes a max-failure-count element with text 5. If it is
        /// never assigned, the flag stays false and the element is left out.
        /// </summary>
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Plain string: a null message is omitted, while an empty string is written as an empty
        /// message element.
        /// </summary>
        private string MessageField;
        /// <summary>
        /// Query is an object of the VserverMotdInfo record type, serialized as the nested query
        /// element. When it is null, XmlSerializer writes no query element.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Vserver.VserverMotdInfo QueryField;
        /// <summary>
        /// The two return-list switches share their naming with the reply's FailureList and
        /// SuccessList arrays. Each has its own flag and is sent only after assignment.
        /// </summary>
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        /// <summary>
        /// String tag sent as is. It has the same type as the reply's NextTag, so a value can be
        /// copied from a reply into a later request without conversion.
        /// </summary>
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("continue-on-failure")]
        public bool? ContinueOnFailure {
            get {
                return this.ContinueOnFailureField;
            }
            set {
                this.ContinueOnFailureField = value;
                this.ContinueOnFailureSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("is-cluster-message-enabled")]
        public bool? IsClusterMessageEnabled {
            get {
                return this.IsClusterMessageEnabledField;
            }
            set {
                this.IsClusterMessageEnabledField = value;
                this.IsClusterMessageEnabledSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("max-failure-count")]
        public long? MaxFailureCount {
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("message")]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Vserver.Vserver.VserverMotdInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("return-failure-list")]
        public bool? ReturnFailureList {
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("return-success-list")]
        public bool? ReturnSuccessList {
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VserverMotdModifyIterResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Array of per-record outcome entries, read from a wrapper element. If the reply lacks the
        /// failure-list wrapper, the array stays null, so callers must check for null before
        /// iterating.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Vserver.VserverMotdModifyIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        /// <summary>
        /// Set by XmlSerializer when num-failed is present. It lets a reported count of 0 be told
        /// apart from an absent count, which the nullable field alone also shows as null versus 0.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        /// <summary>
        /// Reads the same way as FailureList, using the same item element name inside a different
        /// wrapper.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Vserver.VserverMotdModifyIterInfo[] SuccessListField;
        
        /// <summary>
        /// XmlArray names the wrapper and XmlArrayItem names each entry. A failure-list with two
        /// vserver-motd-modify-iter-info children becomes an array of length 2.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("failure-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("vserver-motd-modify-iter-info")]
        public global::GaldaLor.Filer.Vserver.Vserver.VserverMotdModifyIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }

        /// <summary>
        /// Returned as an opaque string. Nothing here parses or checks it.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("num-failed")]
        public long? NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("num-succeeded")]
        public long? NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlArrayAttribute("success-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("vserver-motd-modify-iter-info")]
        public global::GaldaLor.Filer.Vserver.Vserver.VserverMotdModifyIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Vserver {
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-login-banner-modify-iter-info")]
    public partial class VserverLoginBannerModifyIterInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Outcome record with an optional numeric error code, a message string and a key object.
        /// XmlRoot names the element only when the record is serialized on its own; when it is
        /// nested, the containing member's attribute sets the element name.
        /// </summary>
        private long? ErrorCodeField;
        /// <summary>
        /// Example: a record whose error-code element holds 13001 reads back with this flag true
        /// and ErrorCode set to 13001. A record without error-code keeps the flag false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// Key object of type VserverLoginBannerInfo, written as a nested element. It is omitted
        /// when null.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Vserver.VserverLoginBannerInfo VserverLoginBannerKeyField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("error-code")]
        public long? ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
                this.ErrorCodeSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("vserver-login-banner-key")]
        public global::GaldaLor.Filer.Vserver.Vserver.VserverLoginBannerInfo VserverLoginBannerKey {
            get {
                return this.VserverLoginBannerKeyField;
            }
            set {
                this.VserverLoginBannerKeyField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Volume {
    [global::System.Xml.Serialization.XmlRootAttribute("storage-service-info")]
    public partial class StorageServiceInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Record for a storage service entry. Only ConstituentGroupId is optional through a
        /// Specified flag; StorageServiceId is a non-nullable long.
        /// </summary>
        private long? ConstituentGroupIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConstituentGroupIdSpecified;
        private string StorageServiceField;
        /// <summary>
        /// Non-nullable with no flag, so XmlSerializer always writes it, giving 0 for an instance
        /// where it was never set. When reading, a missing element also leaves 0, so a real 0 and
        /// an absent value look the same.
        /// </summary>
        private long StorageServiceIdField;
        private string StorageServiceTypeField;
        /// <summary>
        /// Volume and Vserver are plain strings, omitted when null and left null when absent from a
        /// reply.
        /// </summary>
        private string VolumeField;
        private string VserverField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("constituent-group-id")]
        public long? ConstituentGroupId {
            get {
                return this.ConstituentGroupIdField;
            }
            set {
                this.ConstituentGroupIdField = value;
                this.ConstituentGroupIdSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("storage-service")]
        public string StorageService {
            get {
                return this.StorageServiceField;
            }
            set {
                this.StorageServiceField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("storage-service-id")]
        public long StorageServiceId {
            get {
                return this.StorageServiceIdField;
            }
            set {
                this.StorageServiceIdField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("storage-service-type")]
        public string StorageServiceType {
            get {
                return this.StorageServiceTypeField;
            }
            set {
                this.StorageServiceTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Volume {
    [global::System.Xml.Serialization.XmlRootAttribute("volume-transition-attributes")]
    public partial class VolumeTransitionAttributes : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Two optional booleans, each with its own flag, plus a transition behaviour string. The
        /// flags let a caller tell an explicit false from a value the reply never sent.
        /// </summary>
        private bool? IsCopiedForTransitionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCopiedForTransitionSpecified;
        /// <summary>
        /// Assigning IsTransitioned raises IsTransitionedSpecified, independently of
        /// IsCopiedForTransition's flag.
        /// </summary>
        private bool? IsTransitionedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsTransitionedSpecified;
        private string TransitionBehaviorField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-copied-for-transition")]
        public bool? IsCopiedForTransition {
            get {
                return this.IsCopiedForTransitionField;
            }
            set {
                this.IsCopiedForTransitionField = value;
                this.IsCopiedForTransitionSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("is-transitioned")]
        public bool? IsTransitioned {
            get {
                return this.IsTransitionedField;
            }
            set {
                this.IsTransitionedField = value;
                this.IsTransitionedSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("transition-behavior")]
        public string TransitionBehavior {
            get {
                return this.TransitionBehaviorField;
            }
            set {
                this.TransitionBehaviorField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Volume {
    [global::System.Xml.Serialization.XmlRootAttribute("volume-option-info")]
    public partial class VolumeOptionInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Name and value pair, both plain strings. Neither is checked or required here, and either
        /// may be null.
        /// </summary>
        private string NameField;
        private string ValueField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("value")]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Volume {
    [global::System.Xml.Serialization.XmlRootAttribute("volume-offline-async")]
    public partial class VolumeOfflineAsync : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Volume.VolumeOfflineAsyncResult> {
        /// <summary>
        /// The only parameter of volume-offline-async, a string that is omitted when null.
        /// </summary>
        private string VolumeNameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume-name")]
        public string VolumeName {
            get {
                return this.VolumeNameField;
            }
            set {
                this.VolumeNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeOfflineAsyncResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Reply for the async offline call. It carries an error code, message, job id and status,
        /// each read independently, so any combination may be present.
        /// </summary>
        private long? ResultErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        private string ResultErrorMessageField;
        /// <summary>
        /// The job id is a nullable decimal, which holds whole numbers far beyond the range of
        /// long, so a large id parses without overflow. Its flag records whether result-jobid was
        /// present.
        /// </summary>
        private decimal? ResultJobidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        /// <summary>
        /// Status string returned as sent, with no mapping to an enum or check of allowed values.
        /// </summary>
        private string ResultStatusField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("result-error-code")]
        public long? ResultErrorCode {
            get {
                return this.ResultErrorCodeField;
            }
            set {
                this.ResultErrorCodeField = value;
                this.ResultErrorCodeSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("result-error-message")]
        public string ResultErrorMessage {
            get {
                return this.ResultErrorMessageField;
            }
            set {
                this.ResultErrorMessageField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("result-jobid")]
        public decimal? ResultJobid {
            get {
                return this.ResultJobidField;
            }
            set {
                this.ResultJobidField = value;
                this.ResultJobidSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("result-status")]
        public string ResultStatus {
            get {
                return this.ResultStatusField;
            }
            set {
                this.ResultStatusField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Volume {
    [global::System.Xml.Serialization.XmlRootAttribute("volume-inode-attributes")]
    public partial class VolumeInodeAttributes : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Inode record. Block type is a string, and every count is a nullable decimal with its own
        /// Specified flag. Decimal can hold counts above the range of long.
        /// </summary>
        private string BlockTypeField;
        private decimal? FilesPrivateUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesPrivateUsedSpecified;
        /// <summary>
        /// FilesTotal and FilesUsed are read separately. No member here derives one count from
        /// another or checks that used stays within total.
        /// </summary>
        private decimal? FilesTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesTotalSpecified;
        private decimal? FilesUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FilesUsedSpecified;
        /// <summary>
        /// Private and public capacities follow the same pattern: each is written only after
        /// assignment, and each reports presence through its own flag.
        /// </summary>
        private decimal? InodefilePrivateCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodefilePrivateCapacitySpecified;
        private decimal? InodefilePublicCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodefilePublicCapacitySpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute("block-type")]
        public string BlockType {
            get {
                return this.BlockTypeField;
            }
            set {
                this.BlockTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("files-private-used")]
        public decimal? FilesPrivateUsed {
            get {
                return this.FilesPrivateUsedField;
            }
            set {
                this.FilesPrivateUsedField = value;
                this.FilesPrivateUsedSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("files-total")]
        public decimal? FilesTotal {
            get {
                return this.FilesTotalField;
            }
            set {
                this.FilesTotalField = value;
                this.FilesTotalSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("files-used")]
        public decimal? FilesUsed {
            get {
                return this.FilesUsedField;
            }
            set {
                this.FilesUsedField = value;
                this.FilesUsedSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("inodefile-private-capacity")]
        public decimal? InodefilePrivateCapacity {
            get {
                return this.InodefilePrivateCapacityField;
            }
            set {
                this.InodefilePrivateCapacityField = value;
                this.InodefilePrivateCapacitySpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("inodefile-public-capacity")]
        public decimal? InodefilePublicCapacity {
            get {
                return this.InodefilePublicCapacityField;
            }
            set {
                this.InodefilePublicCapacityField = value;
                this.InodefilePublicCapacitySpecified = true;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Volume {
    [global::System.Xml.Serialization.XmlRootAttribute("volume-autobalance-get-iter")]
    public partial class VolumeAutobalanceGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Volume.VolumeAutobalanceGetIterResult> {
        /// <summary>
        /// Get-iter request in which DesiredAttributes and Query both use the VolumeAutobalanceInfo
        /// type under different element names. XmlSerializer does not track references, so passing
        /// one instance to both writes its content twice.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Volume.VolumeAutobalanceInfo DesiredAttributesField;
        /// <summary>
        /// Example: MaxRecords = 50 raises MaxRecordsSpecified and writes a max-records element
        /// with text 50. Without it, no max-records element is sent.
        /// </summary>
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Vserver.Volume.VolumeAutobalanceInfo QueryField;
        /// <summary>
        /// Optional string tag. It is omitted when null, so a first request can leave it unset.
        /// </summary>
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Vserver.Volume.VolumeAutobalanceInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Vserver.Volume.VolumeAutobalanceInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VolumeAutobalanceGetIterResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Records arrive inside an attributes-list wrapper, one volume-autobalance-info element
        /// each. A reply without the wrapper leaves the array null.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Volume.VolumeAutobalanceInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Nullable count with no Specified flag. Null is the only sign that num-records was
        /// missing, and nothing checks it against AttributesList's length.
        /// </summary>
        private long? NumRecordsField;
        
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("volume-autobalance-info")]
        public global::GaldaLor.Filer.Vserver.Volume.VolumeAutobalanceInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Vscan {
    [global::System.Xml.Serialization.XmlRootAttribute("vscan-status-get-iter")]
    public partial class VscanStatusGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Vscan.VscanStatusGetIterResult> {
        /// <summary>
        /// Same get-iter request layout as the autobalance request, with VscanStatusInfo as the
        /// record type used for both DesiredAttributes and Query.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Vscan.VscanStatusInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// Only written once MaxRecords has been assigned, as with the other MaxRecords members.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Vserver.Vscan.VscanStatusInfo QueryField;
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Vserver.Vscan.VscanStatusInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Vserver.Vscan.VscanStatusInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VscanStatusGetIterResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Array of VscanStatusInfo entries, each read from a vscan-status-info element inside
        /// attributes-list. It is null when the wrapper is absent.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Vscan.VscanStatusInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Lacks a Specified flag, like the autobalance reply's count, so callers distinguish
        /// absence only by null.
        /// </summary>
        private long? NumRecordsField;
        
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("vscan-status-info")]
        public global::GaldaLor.Filer.Vserver.Vscan.VscanStatusInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
namespace GaldaLor.Filer.Vserver.Vscan {
    [global::System.Xml.Serialization.XmlRootAttribute("vscan-on-access-policy-modify")]
    public partial class VscanOnAccessPolicyModify : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Vscan.VscanOnAccessPolicyModifyResult> {
        /// <summary>
        /// Request to modify an on-access policy. Its arrays are sent inside named wrappers, and
        /// two members are non-nullable value types that are always written.
        /// </summary>
        private string[] FileExtToExcludeField;
        private string[] FileExtToIncludeField;
        private string[] FiltersField;
        /// <summary>
        /// MaxFileSize is a non-nullable decimal with no flag, so it is always sent, as 0 when the
        /// caller never set it. A request meant to change other settings still carries
        /// max-file-size.
        /// </summary>
        private decimal MaxFileSizeField;
        private string[] PathsToExcludeField;
        private string PolicyNameField;
        /// <summary>
        /// Also non-nullable and unflagged, so scan-files-with-no-ext is always written, as false
        /// by default.
        /// </summary>
        private bool ScanFilesWithNoExtField;
        
        /// <summary>
        /// Example: FileExtToExclude = {"tmp", "log"} writes a file-ext-to-exclude wrapper holding
        /// two file-extension elements, "tmp" then "log", in array order. A null array writes no
        /// wrapper.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("file-ext-to-exclude")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("file-extension")]
        public string[] FileExtToExclude {
            get {
                return this.FileExtToExcludeField;
            }
            set {
                this.FileExtToExcludeField = value;
            }
        }

        /// <summary>
        /// Uses the same item element name as the exclude list; only the wrapper name tells the two
        /// lists apart.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("file-ext-to-include")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("file-extension")]
        public string[] FileExtToInclude {
            get {
                return this.FileExtToIncludeField;
            }
            set {
                this.FileExtToIncludeField = value;
            }
        }

        /// <summary>
        /// Filters are plain strings, each written as a vscan-on-access-policy-filter item inside a
        /// filters wrapper.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("filters")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("vscan-on-access-policy-filter")]
        public string[] Filters {
            get {
                return this.FiltersField;
            }
            set {
                this.FiltersField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("max-file-size")]
        public decimal MaxFileSize {
            get {
                return this.MaxFileSizeField;
            }
            set {
                this.MaxFileSizeField = value;
            }
        }

        /// <summary>
        /// Each path becomes a file-path item. Strings are written as given, with no normalization
        /// here.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("paths-to-exclude")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("file-path")]
        public string[] PathsToExclude {
            get {
                return this.PathsToExcludeField;
            }
            set {
                this.PathsToExcludeField = value;
            }
        }

        /// <summary>
        /// Policy name string, omitted when null like other string parameters.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("scan-files-with-no-ext")]
        public bool ScanFilesWithNoExt {
            get {
                return this.ScanFilesWithNoExtField;
            }
            set {
                this.ScanFilesWithNoExtField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VscanOnAccessPolicyModifyResult : global::GaldaLor.ApiResult {
    }
}
namespace GaldaLor.Filer.Vserver.Snapshot {
    [global::System.Xml.Serialization.XmlRootAttribute("snapshot-policy-get")]
    public partial class SnapshotPolicyGet : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Snapshot.SnapshotPolicyGetResult> {
        /// <summary>
        /// Single-item get request that names a policy and optionally the attributes to return,
        /// using SnapshotPolicyInfo as the attribute type.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Snapshot.SnapshotPolicyInfo DesiredAttributesField;
        private string PolicyField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Vserver.Snapshot.SnapshotPolicyInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("policy")]
        public string Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapshotPolicyGetResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// The reply carries one SnapshotPolicyInfo object under attributes, not an array as the
        /// get-iter replies do. It stays null if the reply has no attributes element.
        /// </summary>
        private global::GaldaLor.Filer.Vserver.Snapshot.SnapshotPolicyInfo AttributesField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("attributes")]
        public global::GaldaLor.Filer.Vserver.Snapshot.SnapshotPolicyInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
