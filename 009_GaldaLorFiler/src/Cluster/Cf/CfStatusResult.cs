/*
 * Binds the results element of a status reply to one flat class of strings, flags, counters and
 * nested records. Scalar members fall into two groups: some are nullable properties with no flag,
 * and others keep a private backing field whose setter raises a public Specified flag that
 * XmlSerializer reads. Lists come as XmlArray wrappers around named items, and the same
 * sf-disk-info item shape serves the four local and partner disk lists. Nothing here computes
 * anything; every mapped member mirrors one element.
 */
namespace GaldaLor.Filer.Cluster.Cf {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("results")]
    public class CfStatusResult : ApiResult {
        /// <summary>
        /// Nested record; it stays null when backup-io-times is absent from the reply.
        /// </summary>
        [XmlElement("backup-io-times")]
        public MailboxIoTimesInfo BackupIoTimes { get; set; }

        /// <summary>
        /// Read from a backup-mailbox-status wrapper holding mailbox-status-info items; an absent
        /// wrapper leaves the array null.
        /// </summary>
        [XmlArray("backup-mailbox-status")]
        [XmlArrayItem("mailbox-status-info")]
        public MailboxStatusInfo[] BackupMailboxStatus { get; set; }

        /// <summary>
        /// Plain nullable without a Specified flag: an absent booting-received element just leaves
        /// it null, and nothing records whether it was set.
        /// </summary>
        [XmlElement("booting-received")]
        public long? BootingReceived { get; set; }

        [XmlElement("control-partner-aggregates")]
        public bool? ControlPartnerAggregates { get; set; }

        [XmlElement("current-giveback-module")]
        public string CurrentGivebackModule { get; set; }

        [XmlElement("current-mode")]
        public string CurrentMode { get; set; }

        [XmlElement("current-resource-table-entry")]
        public string CurrentResourceTableEntry { get; set; }

        /// <summary>
        /// Backing field for CurrentResourceTableEntryIndex; it is kept separate so that the setter
        /// can also raise the matching flag.
        /// </summary>
        private long? currentResourceTableEntryIndexField;

        [XmlElement("current-resource-table-entry-index")]
        public long? CurrentResourceTableEntryIndex {
            get { return currentResourceTableEntryIndexField; }
            // Deserializing
            // <current-resource-table-entry-index>3</current-resource-table-entry-index> runs this
            // setter, which stores 3 and sets CurrentResourceTableEntryIndexSpecified to true; if
            // the element is absent, both keep their defaults, null and false.
            set {
                currentResourceTableEntryIndexField = value;
                CurrentResourceTableEntryIndexSpecified = true;
            }
        }

        /// <summary>
        /// XmlSerializer finds this flag by the property name plus Specified and does not write the
        /// element while the flag is false.
        /// </summary>
        [XmlIgnore()]
        public bool CurrentResourceTableEntryIndexSpecified;

        [XmlElement("current-takeover-module")]
        public string CurrentTakeoverModule { get; set; }

        /// <summary>
        /// Unlike the timer members further down, this one has no flag and is bound directly.
        /// </summary>
        [XmlElement("current-time")]
        public long? CurrentTime { get; set; }

        private long? fantaRelocAggrCountField;

        [XmlElement("fanta-reloc-aggr-count")]
        public long? FantaRelocAggrCount {
            get { return fantaRelocAggrCountField; }
            // Same pattern as above: a value of 0 or null still sets FantaRelocAggrCountSpecified,
            // so the flag tells only that an assignment happened.
            set {
                fantaRelocAggrCountField = value;
                FantaRelocAggrCountSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool FantaRelocAggrCountSpecified;

        /// <summary>
        /// FirmwareReceived, like BootingReceived, binds straight to its element with no flag.
        /// </summary>
        [XmlElement("firmware-received")]
        public long? FirmwareReceived { get; set; }

        [XmlElement("giveback-failure-reason")]
        public string GivebackFailureReason { get; set; }

        [XmlElement("giveback-state")]
        public string GivebackState { get; set; }

        [XmlElement("interconnect-links")]
        public string InterconnectLinks { get; set; }

        [XmlElement("interconnect-type")]
        public string InterconnectType { get; set; }

        /// <summary>
        /// IsEnabled, IsInterconnectUp and KillPackets are flagless nullables, so null is the only
        /// sign that the reply omitted them.
        /// </summary>
        [XmlElement("is-enabled")]
        public bool? IsEnabled { get; set; }

        [XmlElement("is-interconnect-up")]
        public bool? IsInterconnectUp { get; set; }

        [XmlElement("kill-packets")]
        public bool? KillPackets { get; set; }

        private long? localFirmwareProgressField;

        [XmlElement("local-firmware-progress")]
        public long? LocalFirmwareProgress {
            // Progress values for both sides are stored as given, and a setter call with null
            // still sets LocalFirmwareProgressSpecified.
            get { return localFirmwareProgressField; }
            set {
                localFirmwareProgressField = value;
                LocalFirmwareProgressSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool LocalFirmwareProgressSpecified;

        [XmlElement("local-firmware-state")]
        public string LocalFirmwareState { get; set; }

        private bool? localInHeadswapField;

        [XmlElement("local-in-headswap")]
        public bool? LocalInHeadswap {
            // LocalInHeadswap and PartnerInHeadswap both carry flags, while the takeover-possible
            // boolean further down does not.
            get { return localInHeadswapField; }
            set {
                localInHeadswapField = value;
                LocalInHeadswapSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool LocalInHeadswapSpecified;

        /// <summary>
        /// The four disk lists below all use sf-disk-info as their item element; only the wrapper
        /// element name sets them apart.
        /// </summary>
        [XmlArray("local-mailbox-disks")]
        [XmlArrayItem("sf-disk-info")]
        public SfDiskInfo[] LocalMailboxDisks { get; set; }

        [XmlArray("local-missing-disks")]
        [XmlArrayItem("sf-disk-info")]
        public SfDiskInfo[] LocalMissingDisks { get; set; }

        [XmlElement("logs-unsynced-count")]
        public long? LogsUnsyncedCount { get; set; }

        private long? maxResourceTableIndexField;

        [XmlElement("max-resource-table-index")]
        public long? MaxResourceTableIndex {
            get { return maxResourceTableIndexField; }
            set {
                maxResourceTableIndexField = value;
                MaxResourceTableIndexSpecified = true;
            }
        }

        /// <summary>
        /// MaxResourceTableIndex and CurrentResourceTableEntryIndex are separate elements; this
        /// class does not compare them or check the ResourceTable length against either.
        /// </summary>
        [XmlIgnore()]
        public bool MaxResourceTableIndexSpecified;

        /// <summary>
        /// Mode and CurrentMode map to two distinct elements, mode and current-mode, and are filled
        /// independently.
        /// </summary>
        [XmlElement("mode")]
        public string Mode { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        private long? newPartnerSysidField;

        [XmlElement("new-partner-sysid")]
        public long? NewPartnerSysid {
            get { return newPartnerSysidField; }
            set {
                newPartnerSysidField = value;
                NewPartnerSysidSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool NewPartnerSysidSpecified;

        [XmlElement("node-state")]
        public string NodeState { get; set; }

        /// <summary>
        /// NvramId has no flag while PartnerNvramId does, so the two report absence differently: by
        /// null alone versus by null together with a false flag.
        /// </summary>
        [XmlElement("nvram-id")]
        public long? NvramId { get; set; }

        [XmlElement("partner")]
        public string Partner { get; set; }

        private long? partnerFirmwareProgressField;

        [XmlElement("partner-firmware-progress")]
        public long? PartnerFirmwareProgress {
            get { return partnerFirmwareProgressField; }
            set {
                partnerFirmwareProgressField = value;
                PartnerFirmwareProgressSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool PartnerFirmwareProgressSpecified;

        [XmlElement("partner-firmware-state")]
        public string PartnerFirmwareState { get; set; }

        private bool? partnerInHeadswapField;

        [XmlElement("partner-in-headswap")]
        public bool? PartnerInHeadswap {
            get { return partnerInHeadswapField; }
            set {
                partnerInHeadswapField = value;
                PartnerInHeadswapSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool PartnerInHeadswapSpecified;

        [XmlArray("partner-mailbox-disks")]
        [XmlArrayItem("sf-disk-info")]
        public SfDiskInfo[] PartnerMailboxDisks { get; set; }

        [XmlArray("partner-missing-disks")]
        [XmlArrayItem("sf-disk-info")]
        public SfDiskInfo[] PartnerMissingDisks { get; set; }

        [XmlElement("partner-name")]
        public string PartnerName { get; set; }

        private long? partnerNvramIdField;

        [XmlElement("partner-nvram-id")]
        public long? PartnerNvramId {
            get { return partnerNvramIdField; }
            set {
                partnerNvramIdField = value;
                PartnerNvramIdSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool PartnerNvramIdSpecified;

        [XmlElement("primary-io-times")]
        public MailboxIoTimesInfo PrimaryIoTimes { get; set; }

        [XmlArray("primary-mailbox-status")]
        [XmlArrayItem("mailbox-status-info")]
        public MailboxStatusInfo[] PrimaryMailboxStatus { get; set; }

        /// <summary>
        /// The resource-table wrapper holds resource-table-info items, and the array keeps the
        /// element order found in the reply.
        /// </summary>
        [XmlArray("resource-table")]
        [XmlArrayItem("resource-table-info")]
        public ResourceTableInfo[] ResourceTable { get; set; }

        [XmlElement("sf-options")]
        public SfOptionsInfo SfOptions { get; set; }

        [XmlElement("state")]
        public string State { get; set; }

        /// <summary>
        /// This list and TakeoverOfPartnerNotPossibleReason share the takeover-info item element
        /// and differ only by wrapper name.
        /// </summary>
        [XmlArray("takeover-by-partner-not-possible-reason")]
        [XmlArrayItem("takeover-info")]
        public TakeoverInfo[] TakeoverByPartnerNotPossibleReason { get; set; }

        /// <summary>
        /// TakeoverByPartnerPossible is flagged, whereas TakeoverPossible below is a flagless
        /// nullable, so null in the latter cannot be told apart from an absent element.
        /// </summary>
        private bool? takeoverByPartnerPossibleField;

        [XmlElement("takeover-by-partner-possible")]
        public bool? TakeoverByPartnerPossible {
            get { return takeoverByPartnerPossibleField; }
            set {
                takeoverByPartnerPossibleField = value;
                TakeoverByPartnerPossibleSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool TakeoverByPartnerPossibleSpecified;

        [XmlElement("takeover-failure-reason")]
        public string TakeoverFailureReason { get; set; }

        [XmlArray("takeover-of-partner-not-possible-reason")]
        [XmlArrayItem("takeover-info")]
        public TakeoverInfo[] TakeoverOfPartnerNotPossibleReason { get; set; }

        [XmlElement("takeover-possible")]
        public bool? TakeoverPossible { get; set; }

        [XmlElement("takeover-reason")]
        public string TakeoverReason { get; set; }

        [XmlElement("takeover-state")]
        public string TakeoverState { get; set; }

        /// <summary>
        /// Each of the three timer setters below follows the same rule: assigning any value, null
        /// or a number, sets its Specified flag to true.
        /// </summary>
        private long? timeSinceTakeoverField;

        [XmlElement("time-since-takeover")]
        public long? TimeSinceTakeover {
            get { return timeSinceTakeoverField; }
            set {
                timeSinceTakeoverField = value;
                TimeSinceTakeoverSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool TimeSinceTakeoverSpecified;

        private long? timeUntilAutoGivebackField;

        [XmlElement("time-until-auto-giveback")]
        public long? TimeUntilAutoGiveback {
            get { return timeUntilAutoGivebackField; }
            set {
                timeUntilAutoGivebackField = value;
                TimeUntilAutoGivebackSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool TimeUntilAutoGivebackSpecified;

        private long? timeUntilTakeoverField;

        [XmlElement("time-until-takeover")]
        public long? TimeUntilTakeover {
            get { return timeUntilTakeoverField; }
            set {
                timeUntilTakeoverField = value;
                TimeUntilTakeoverSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool TimeUntilTakeoverSpecified;

        /// <summary>
        /// Nested timeout record; it stays null when timeouts is absent.
        /// </summary>
        [XmlElement("timeouts")]
        public TimeoutInfo Timeouts { get; set; }

        /// <summary>
        /// Flagless, like CurrentTime.
        /// </summary>
        [XmlElement("transit-event-time")]
        public long? TransitEventTime { get; set; }
    }
}
