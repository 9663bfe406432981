namespace GaldaLor.Filer.Cluster.Qos {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Specifies the read ahead settings.<br />
    /// 
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.qos.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// <li>qos-settings-read-ahead-info<br />
    ///   Specifies the read ahead settings.
    ///   <ul>
    ///   <li>align-blocks<br />
    ///     Specifies if this is an aligned read ahead class.
    ///   <li>default<br />
    ///     Specifies if this is the default read ahead class.
    ///   <li>disk-response-factor<br />
    ///     Specifies the disk response time factor.
    ///   <li>disk-response-weight<br />
    ///     Specifies the weight of the disk response time factor in terms of the total read ahead factor.
    ///   <li>early-count<br />
    ///     Specifies the number of read ahead operations submitted during the early phase for each outstanding read
    ///     operation during the middle or late phase.
    ///   <li>force-dump<br />
    ///     Specifies if blocks should be read into or in some cases dumped straight to the buffer cache.
    ///   <li>force-full<br />
    ///     Specifies if full read aheads should be forced.
    ///   <li>force-none<br />
    ///     Specifies if less aggressive read aheads are forced.
    ///   <li>interarrival-weight<br />
    ///     Specifies the weight of the interarrival time factor in terms of the total read ahead factor.
    ///   <li>jitter<br />
    ///     Specifies the jitter percentage used to determine the backoff when read ahead IOs are dropped because of
    ///     queue being full.
    ///   <li>max-blocks<br />
    ///     Specifies the maximum number of blocks that this read ahead class can read ahead just once.
    ///   <li>max-deadline<br />
    ///     Specifies the maximum time waited by the command before becoming late.
    ///   <li>max-disk-response-time<br />
    ///     Specifies the maximum disk response time before throttling begins.
    ///   <li>max-gap<br />
    ///     Specifies the maximum space between reads to consider for blocks within a relevant file.
    ///   <li>max-range<br />
    ///     Specifies the maximum range of blocks for read ahead.
    ///   <li>max-retire-time<br />
    ///     Specifies the maximum time at which read ahead data is retired forcibly.
    ///   <li>metadata-blocks<br />
    ///     Specifies the amount of metadata readahead.
    ///   <li>min-blocks<br />
    ///     Specifies the minimum number of blocks that this read ahead class can read ahead just once.
    ///   <li>min-disk-response-time<br />
    ///     Specifies the minimum disk response time before throttling begins.
    ///   <li>min-file-histogram<br />
    ///     Specifies the number of read IOs based on which an object is invalidated.
    ///   <li>min-range<br />
    ///     Specifies the minimum range of blocks for read ahead.
    ///   <li>min-retire-time<br />
    ///     Specifies the minimum time at which read ahead data is retired forcibly.
    ///   <li>overshoot<br />
    ///     Specifies the maximum amount of blocks that can be overshot.
    ///   <li>read-ahead-class<br />
    ///     Specifies the read ahead class.
    ///   <li>read-ahead-setting-name<br />
    ///     Specifies the read-ahead-setting-name to use.
    ///   <li>smallfile-blocks<br />
    ///     Specifies the amount of read ahead for small files.
    ///   <li>use-async<br />
    ///     Specifies if read ahead is performed asynchronously.
    ///   <li>use-feedback<br />
    ///     Specifies if log1(IO) scaled feedback is used to determine the number of read aheads.
    ///   <li>use-histogram<br />
    ///     Specifies if a histogram of all read IOs is used to determine if read aheads should be done.
    ///   <li>use-timing<br />
    ///     Specifies if interarrival time and disk response time are used to perform read aheads.
    ///   </ul>
    /// </ul>
    ///
    /// <br />
    ///
    /// QOS Read Ahead Configuration Information
    /// </summary>
    [XmlRootAttribute("qos-settings-read-ahead-info")]
    public partial class QosSettingsReadAheadInfo : GaldaLor.NaSerializable {
        private int? AlignBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AlignBlocksSpecified;
        private bool? DefaultField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DefaultSpecified;
        private int? DiskResponseFactorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskResponseFactorSpecified;
        private int? DiskResponseWeightField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskResponseWeightSpecified;
        private int? EarlyCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EarlyCountSpecified;
        private bool? ForceDumpField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceDumpSpecified;
        private bool? ForceFullField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceFullSpecified;
        private bool? ForceNoneField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceNoneSpecified;
        private int? InterarrivalWeightField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InterarrivalWeightSpecified;
        private int? JitterField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JitterSpecified;
        private int? MaxBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxBlocksSpecified;
        private int? MaxDeadlineField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDeadlineSpecified;
        private int? MaxDiskResponseTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDiskResponseTimeSpecified;
        private int? MaxGapField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxGapSpecified;
        private int? MaxRangeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRangeSpecified;
        private int? MaxRetireTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRetireTimeSpecified;
        private int? MetadataBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MetadataBlocksSpecified;
        private int? MinBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinBlocksSpecified;
        private int? MinDiskResponseTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinDiskResponseTimeSpecified;
        private int? MinFileHistogramField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinFileHistogramSpecified;
        private int? MinRangeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinRangeSpecified;
        private int? MinRetireTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinRetireTimeSpecified;
        private int? OvershootField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OvershootSpecified;
        private string ReadAheadClassField;
        private string ReadAheadSettingNameField;
        private int? SmallfileBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SmallfileBlocksSpecified;
        private bool? UseAsyncField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseAsyncSpecified;
        private bool? UseFeedbackField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseFeedbackSpecified;
        private bool? UseHistogramField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseHistogramSpecified;
        private bool? UseTimingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseTimingSpecified;
        /// <summary>
        /// Specifies if this is an aligned read ahead class.
        /// </summary>
        [XmlElementAttribute("align-blocks")]
        public int? AlignBlocks {
            get { return AlignBlocksField; }
            // Assigning AlignBlocks, even to null, sets AlignBlocksSpecified to true. No member of
            // this class resets that flag, so once the property has been touched it stays marked
            // for sending.
            set { AlignBlocksField = value; AlignBlocksSpecified = true; }
        }

        /// <summary>
        /// Specifies if this is the default read ahead class.
        /// </summary>
        [XmlElementAttribute("default")]
        public bool? Default {
            get { return DefaultField; }
            // The XML element is named "default". As with every nullable member here, the setter
            // also raises DefaultSpecified, including when it is assigned null.
            set { DefaultField = value; DefaultSpecified = true; }
        }

        /// <summary>
        /// Specifies the disk response time factor.
        /// </summary>
        [XmlElementAttribute("disk-response-factor")]
        public int? DiskResponseFactor {
            get { return DiskResponseFactorField; }
            // Setting this raises DiskResponseFactorSpecified. The value is stored as given, with
            // no range check on either get or set.
            set { DiskResponseFactorField = value; DiskResponseFactorSpecified = true; }
        }

        /// <summary>
        /// Specifies the weight of the disk response time factor in terms of the total read ahead factor.
        /// </summary>
        [XmlElementAttribute("disk-response-weight")]
        public int? DiskResponseWeight {
            get { return DiskResponseWeightField; }
            // The weight is passed through unchanged. This class does not check it against
            // InterarrivalWeight or against any total they are meant to share.
            set { DiskResponseWeightField = value; DiskResponseWeightSpecified = true; }
        }

        /// <summary>
        /// Specifies the number of read ahead operations submitted during the early phase for each outstanding
        /// read operation during the middle or late phase.
        /// </summary>
        [XmlElementAttribute("early-count")]
        public int? EarlyCount {
            get { return EarlyCountField; }
            // EarlyCount is stored as given, so zero and negative values are not rejected here.
            // The setter still marks the field specified.
            set { EarlyCountField = value; EarlyCountSpecified = true; }
        }

        /// <summary>
        /// Specifies if blocks should be read into or in some cases dumped straight to the buffer cache.
        /// </summary>
        [XmlElementAttribute("force-dump")]
        public bool? ForceDump {
            get { return ForceDumpField; }
            // ForceDump, ForceFull and ForceNone are independent flags here. Nothing in this class
            // stops more than one of them being true at once.
            set { ForceDumpField = value; ForceDumpSpecified = true; }
        }

        /// <summary>
        /// Specifies if full read aheads should be forced.
        /// </summary>
        [XmlElementAttribute("force-full")]
        public bool? ForceFull {
            get { return ForceFullField; }
            // Setting ForceFull to false still marks it specified. An explicit false therefore
            // goes out in the request, unlike a property that was never assigned.
            set { ForceFullField = value; ForceFullSpecified = true; }
        }

        /// <summary>
        /// Specifies if less aggressive read aheads are forced.
        /// </summary>
        [XmlElementAttribute("force-none")]
        public bool? ForceNone {
            get { return ForceNoneField; }
            // Same rule as ForceFull: assigning false or null still raises ForceNoneSpecified.
            set { ForceNoneField = value; ForceNoneSpecified = true; }
        }

        /// <summary>
        /// Specifies the weight of the interarrival time factor in terms of the total read ahead factor.
        /// </summary>
        [XmlElementAttribute("interarrival-weight")]
        public int? InterarrivalWeight {
            get { return InterarrivalWeightField; }
            // No relation to DiskResponseWeight is enforced here. Each weight is stored and
            // flagged on its own.
            set { InterarrivalWeightField = value; InterarrivalWeightSpecified = true; }
        }

        /// <summary>
        /// Specifies the jitter percentage used to determine the backoff when read ahead IOs are dropped
        /// because of queue being full.
        /// </summary>
        [XmlElementAttribute("jitter")]
        public int? Jitter {
            get { return JitterField; }
            // Jitter is a percentage by its description, but any int is accepted. No 0 to 100
            // bound is applied here.
            set { JitterField = value; JitterSpecified = true; }
        }

        /// <summary>
        /// Specifies the maximum number of blocks that this read ahead class can read ahead just once.
        /// </summary>
        [XmlElementAttribute("max-blocks")]
        public int? MaxBlocks {
            get { return MaxBlocksField; }
            // MaxBlocks and MinBlocks are stored independently. This class does not require
            // MinBlocks to be at most MaxBlocks.
            set { MaxBlocksField = value; MaxBlocksSpecified = true; }
        }

        /// <summary>
        /// Specifies the maximum time waited by the command before becoming late.
        /// </summary>
        [XmlElementAttribute("max-deadline")]
        public int? MaxDeadline {
            get { return MaxDeadlineField; }
            // Stored as a plain int with no unit attached. The setter only records the value and
            // flags it specified.
            set { MaxDeadlineField = value; MaxDeadlineSpecified = true; }
        }

        /// <summary>
        /// Specifies the maximum disk response time before throttling begins.
        /// </summary>
        [XmlElementAttribute("max-disk-response-time")]
        public int? MaxDiskResponseTime {
            get { return MaxDiskResponseTimeField; }
            // Paired with MinDiskResponseTime, but this class checks no ordering between the two.
            set { MaxDiskResponseTimeField = value; MaxDiskResponseTimeSpecified = true; }
        }

        /// <summary>
        /// Specifies the maximum space between reads to consider for blocks within a relevant file.
        /// </summary>
        [XmlElementAttribute("max-gap")]
        public int? MaxGap {
            get { return MaxGapField; }
            // Setting MaxGap raises MaxGapSpecified. The value itself is sent without validation.
            set { MaxGapField = value; MaxGapSpecified = true; }
        }

        /// <summary>
        /// Specifies the maximum range of blocks for read ahead.
        /// </summary>
        [XmlElementAttribute("max-range")]
        public int? MaxRange {
            get { return MaxRangeField; }
            // MaxRange and MinRange are not cross-checked here, so any pair of ints is accepted.
            set { MaxRangeField = value; MaxRangeSpecified = true; }
        }

        /// <summary>
        /// Specifies the maximum time at which read ahead data is retired forcibly.
        /// </summary>
        [XmlElementAttribute("max-retire-time")]
        public int? MaxRetireTime {
            get { return MaxRetireTimeField; }
            // MaxRetireTime is not compared with MinRetireTime. Each setter only stores its own
            // value and raises its own flag.
            set { MaxRetireTimeField = value; MaxRetireTimeSpecified = true; }
        }

        /// <summary>
        /// Specifies the amount of metadata readahead.
        /// </summary>
        [XmlElementAttribute("metadata-blocks")]
        public int? MetadataBlocks {
            get { return MetadataBlocksField; }
            // Assigning MetadataBlocks, even to null, marks it specified.
            set { MetadataBlocksField = value; MetadataBlocksSpecified = true; }
        }

        /// <summary>
        /// Specifies the minimum number of blocks that this read ahead class can read ahead just once.
        /// </summary>
        [XmlElementAttribute("min-blocks")]
        public int? MinBlocks {
            get { return MinBlocksField; }
            // See MaxBlocks: this class enforces no ordering between the two.
            set { MinBlocksField = value; MinBlocksSpecified = true; }
        }

        /// <summary>
        /// Specifies the minimum disk response time before throttling begins.
        /// </summary>
        [XmlElementAttribute("min-disk-response-time")]
        public int? MinDiskResponseTime {
            get { return MinDiskResponseTimeField; }
            // See MaxDiskResponseTime: the pair is stored without an ordering check.
            set { MinDiskResponseTimeField = value; MinDiskResponseTimeSpecified = true; }
        }

        /// <summary>
        /// Specifies the number of read IOs based on which an object is invalidated.
        /// </summary>
        [XmlElementAttribute("min-file-histogram")]
        public int? MinFileHistogram {
            get { return MinFileHistogramField; }
            // Any int, zero included, is stored and marked specified.
            set { MinFileHistogramField = value; MinFileHistogramSpecified = true; }
        }

        /// <summary>
        /// Specifies the minimum range of blocks for read ahead.
        /// </summary>
        [XmlElementAttribute("min-range")]
        public int? MinRange {
            get { return MinRangeField; }
            // See MaxRange: the two bounds are stored independently.
            set { MinRangeField = value; MinRangeSpecified = true; }
        }

        /// <summary>
        /// Specifies the minimum time at which read ahead data is retired forcibly.
        /// </summary>
        [XmlElementAttribute("min-retire-time")]
        public int? MinRetireTime {
            get { return MinRetireTimeField; }
            // See MaxRetireTime: nothing checks that this is the smaller of the pair.
            set { MinRetireTimeField = value; MinRetireTimeSpecified = true; }
        }

        /// <summary>
        /// Specifies the maximum amount of blocks that can be overshot.
        /// </summary>
        [XmlElementAttribute("overshoot")]
        public int? Overshoot {
            get { return OvershootField; }
            // Overshoot is stored as given and flagged specified when assigned.
            set { OvershootField = value; OvershootSpecified = true; }
        }

        /// <summary>
        /// Specifies the read ahead class.
        /// </summary>
        [XmlElementAttribute("read-ahead-class")]
        public string ReadAheadClass {
            get { return ReadAheadClassField; }
            // String members carry no specified flag. A null value is left out of the XML by
            // XmlSerializer, so null here means the element is not sent.
            set { ReadAheadClassField = value; }
        }

        /// <summary>
        /// Specifies the read-ahead-setting-name to use.
        /// </summary>
        [XmlElementAttribute("read-ahead-setting-name")]
        public string ReadAheadSettingName {
            get { return ReadAheadSettingNameField; }
            // Same null rule as ReadAheadClass. This is the element name that
            // QosSettingsReadAheadDestroy also sends to pick the settings to delete.
            set { ReadAheadSettingNameField = value; }
        }

        /// <summary>
        /// Specifies the amount of read ahead for small files.
        /// </summary>
        [XmlElementAttribute("smallfile-blocks")]
        public int? SmallfileBlocks {
            get { return SmallfileBlocksField; }
            // SmallfileBlocks follows the other block counts: it is stored as given and flagged
            // when assigned.
            set { SmallfileBlocksField = value; SmallfileBlocksSpecified = true; }
        }

        /// <summary>
        /// Specifies if read ahead is performed asynchronously.
        /// </summary>
        [XmlElementAttribute("use-async")]
        public bool? UseAsync {
            get { return UseAsyncField; }
            // UseAsync, UseFeedback, UseHistogram and UseTiming are separate nullable flags.
            // Setting any of them explicitly, even to null, counts as specified.
            set { UseAsyncField = value; UseAsyncSpecified = true; }
        }

        /// <summary>
        /// Specifies if log1(IO) scaled feedback is used to determine the number of read aheads.
        /// </summary>
        [XmlElementAttribute("use-feedback")]
        public bool? UseFeedback {
            get { return UseFeedbackField; }
            // Independent of UseHistogram and UseTiming; this class does not require any
            // combination of them.
            set { UseFeedbackField = value; UseFeedbackSpecified = true; }
        }

        /// <summary>
        /// Specifies if a histogram of all read IOs is used to determine if read aheads should be done.
        /// </summary>
        [XmlElementAttribute("use-histogram")]
        public bool? UseHistogram {
            get { return UseHistogramField; }
            // Assigning false still sends the element, because the specified flag is raised
            // regardless of the value.
            set { UseHistogramField = value; UseHistogramSpecified = true; }
        }

        /// <summary>
        /// Specifies if interarrival time and disk response time are used to perform read aheads.
        /// </summary>
        [XmlElementAttribute("use-timing")]
        public bool? UseTiming {
            get { return UseTimingField; }
            // Same rule as the other Use flags: this setter cannot take the member back out of the
            // request once it has been assigned.
            set { UseTimingField = value; UseTimingSpecified = true; }
        }
    }
}
