/*
 * Describes an initiator group in two forms. InitiatorGroupInfo is a record of the group's
 * settings and its InitiatorInfo members, read or written as "initiator-group-info". IgroupCreate
 * is a request that sends a name, type, os type and portset to bind, paired with a result that
 * adds nothing to its base. Three nullable members of the record, report-scsi-name-enabled,
 * use-partner and lun-id, carry public Specified flags that XmlSerializer consults before writing
 * them. The property setters raise those flags, so a member that was never assigned is left out of
 * the output.
 */
namespace GaldaLor.Filer.Igroup {
    [global::System.Xml.Serialization.XmlRootAttribute("initiator-group-info")]
    public partial class InitiatorGroupInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Nullable flags without a Specified companion, such as this one, have no gate of their
        /// own; the value stays null after reading a reply that lacks the element.
        /// </summary>
        private global::System.Nullable<bool> InitiatorGroupAluaEnabledField;
        private string InitiatorGroupNameField;
        private string InitiatorGroupOsTypeField;
        private string InitiatorGroupPortsetNameField;
        private global::System.Nullable<bool> InitiatorGroupReportScsiNameEnabledField;
        /// <summary>
        /// This flag is public and marked XmlIgnore, so XmlSerializer uses it as the switch for
        /// writing "initiator-group-report-scsi-name-enabled" without writing the flag itself.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InitiatorGroupReportScsiNameEnabledSpecified;
        private global::System.Nullable<bool> InitiatorGroupThrottleBorrowField;
        /// <summary>
        /// A 64-bit value, so reserve figures up to 9223372036854775807 parse; a larger one makes
        /// deserialization fail.
        /// </summary>
        private global::System.Nullable<long> InitiatorGroupThrottleReserveField;
        private string InitiatorGroupTypeField;
        private global::System.Nullable<bool> InitiatorGroupUsePartnerField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InitiatorGroupUsePartnerSpecified;
        private string InitiatorGroupUuidField;
        private global::System.Nullable<bool> InitiatorGroupVsaEnabledField;
        private InitiatorInfo[] InitiatorsField;
        private global::System.Nullable<int> LunIdField;
        /// <summary>
        /// Starts false, so "lun-id" is left out until LunId is assigned. Setting the property,
        /// whether from a caller or from the deserializer, flips the flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIdSpecified;
        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-alua-enabled")]
        public global::System.Nullable<bool> InitiatorGroupAluaEnabled {
            get {
                return this.InitiatorGroupAluaEnabledField;
            }
            set {
                this.InitiatorGroupAluaEnabledField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-name")]
        public string InitiatorGroupName {
            get {
                return this.InitiatorGroupNameField;
            }
            set {
                this.InitiatorGroupNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-os-type")]
        public string InitiatorGroupOsType {
            get {
                return this.InitiatorGroupOsTypeField;
            }
            set {
                this.InitiatorGroupOsTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-portset-name")]
        public string InitiatorGroupPortsetName {
            get {
                return this.InitiatorGroupPortsetNameField;
            }
            set {
                this.InitiatorGroupPortsetNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-report-scsi-name-enabled")]
        public global::System.Nullable<bool> InitiatorGroupReportScsiNameEnabled {
            get {
                return this.InitiatorGroupReportScsiNameEnabledField;
            }
            // The setter stores the value and raises the flag together. Null also turns the flag
            // on, and only writing false to the public field removes the element again.
            set {
                this.InitiatorGroupReportScsiNameEnabledField = value;
                this.InitiatorGroupReportScsiNameEnabledSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-throttle-borrow")]
        public global::System.Nullable<bool> InitiatorGroupThrottleBorrow {
            get {
                return this.InitiatorGroupThrottleBorrowField;
            }
            set {
                this.InitiatorGroupThrottleBorrowField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-throttle-reserve")]
        public global::System.Nullable<long> InitiatorGroupThrottleReserve {
            get {
                return this.InitiatorGroupThrottleReserveField;
            }
            set {
                this.InitiatorGroupThrottleReserveField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-type")]
        public string InitiatorGroupType {
            get {
                return this.InitiatorGroupTypeField;
            }
            set {
                this.InitiatorGroupTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-use-partner")]
        public global::System.Nullable<bool> InitiatorGroupUsePartner {
            get {
                return this.InitiatorGroupUsePartnerField;
            }
            // This setter pairs value and flag the same way as the scsi-name setter: any
            // assignment, null included, marks "initiator-group-use-partner" for output.
            set {
                this.InitiatorGroupUsePartnerField = value;
                this.InitiatorGroupUsePartnerSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-uuid")]
        public string InitiatorGroupUuid {
            get {
                return this.InitiatorGroupUuidField;
            }
            set {
                this.InitiatorGroupUuidField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-vsa-enabled")]
        public global::System.Nullable<bool> InitiatorGroupVsaEnabled {
            get {
                return this.InitiatorGroupVsaEnabledField;
            }
            set {
                this.InitiatorGroupVsaEnabledField = value;
            }
        }

        /// <summary>
        /// Serializes as
        /// &lt;initiators&gt;&lt;initiator-info&gt;…&lt;/initiator-info&gt;&lt;/initiators&gt;. A
        /// null array writes no wrapper at all, and an empty array writes an empty wrapper.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("initiators")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("initiator-info")]
        public InitiatorInfo[] Initiators {
            get {
                return this.InitiatorsField;
            }
            set {
                this.InitiatorsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("lun-id")]
        public global::System.Nullable<int> LunId {
            get {
                return this.LunIdField;
            }
            // Assigning 0 still marks the element for output, so a zero lun id is sent as
            // <lun-id>0</lun-id> rather than dropped.
            set {
                this.LunIdField = value;
                this.LunIdSpecified = true;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("igroup-create")]
    public partial class IgroupCreate : global::GaldaLor.NaApi<IgroupCreateResult> {
        /// <summary>
        /// These are the four string inputs of the create request. Each null one is left out of the
        /// XML, and nothing here checks that a name or type was given.
        /// </summary>
        private string BindPortsetField;
        private string InitiatorGroupNameField;
        private string InitiatorGroupTypeField;
        private string OsTypeField;
        /// <summary>
        /// On the request this maps to "bind-portset", while InitiatorGroupInfo reads the portset
        /// back as "initiator-group-portset-name".
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("bind-portset")]
        public string BindPortset {
            get {
                return this.BindPortsetField;
            }
            set {
                this.BindPortsetField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-name")]
        public string InitiatorGroupName {
            get {
                return this.InitiatorGroupNameField;
            }
            set {
                this.InitiatorGroupNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-type")]
        public string InitiatorGroupType {
            get {
                return this.InitiatorGroupTypeField;
            }
            set {
                this.InitiatorGroupTypeField = value;
            }
        }

        /// <summary>
        /// The request calls this element "os-type", whereas the record form uses
        /// "initiator-group-os-type"; keep the two names apart when mapping between them.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("os-type")]
        public string OsType {
            get {
                return this.OsTypeField;
            }
            set {
                this.OsTypeField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IgroupCreateResult : global::GaldaLor.ApiResult {
    }
}
