namespace GaldaLor.Filer.Cluster.Qos {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Delete the specified list of the read ahead classes or all user defined classes if the list is empty.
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
    /// </summary>
    [XmlRootAttribute("qos-settings-read-ahead-destroy-iter")]
    public partial class QosSettingsReadAheadDestroyIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadDestroyIterResult> {
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        /// <summary>
        /// If true,  the operation will continue with the next record if an error occurs.  Otherwise the operation
        /// will stop.  Default value is false.
        /// </summary>
        [XmlElementAttribute("continue-on-failure")]
        public bool? ContinueOnFailure {
            get { return ContinueOnFailureField; }
            // Assigning this raises ContinueOnFailureSpecified. If it is never assigned, the
            // element is left out and the default stated above applies.
            set { ContinueOnFailureField = value; ContinueOnFailureSpecified = true; }
        }

        /// <summary>
        /// Maximum number of failure records to retrieve.  This is ignored if return-failure-list is set to false.
        /// </summary>
        [XmlElementAttribute("max-failure-count")]
        public long? MaxFailureCount {
            get { return MaxFailureCountField; }
            // This only matters while ReturnFailureList is not false. The class does not tie the
            // two together, so the caller must keep them consistent.
            set { MaxFailureCountField = value; MaxFailureCountSpecified = true; }
        }

        /// <summary>
        /// Maximum number of records to iterate over in one call.  If unspecified, will iterate over up to
        /// 20 instances per call.
        /// </summary>
        [XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get { return MaxRecordsField; }
            // If this is never assigned, the element is not sent and the stated limit of 20 per
            // call applies. Covering more records than that takes repeated calls, each passing the
            // previous NextTag as Tag.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// Specifies the read ahead settings.
        /// </summary>
        [XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo Query {
            get { return QueryField; }
            // Query is a reference type, so null omits the query element entirely. When it is set,
            // only members assigned on the QosSettingsReadAheadInfo carry their specified flags
            // into the XML.
            set { QueryField = value; }
        }

        /// <summary>
        /// If true, then return the failure-list.  Set this to false if only the success-list is requested.
        /// The default is true.
        /// </summary>
        [XmlElementAttribute("return-failure-list")]
        public bool? ReturnFailureList {
            get { return ReturnFailureListField; }
            // The stated default is true. To get only successes, set this to false and set
            // ReturnSuccessList to true.
            set { ReturnFailureListField = value; ReturnFailureListSpecified = true; }
        }

        /// <summary>
        /// If true, then return the success-list.  Set this to false if only the failure-list is requested.
        /// The default is false.
        /// </summary>
        [XmlElementAttribute("return-success-list")]
        public bool? ReturnSuccessList {
            get { return ReturnSuccessListField; }
            // The stated default is false. Set this to true when SuccessList is needed in the
            // result.
            set { ReturnSuccessListField = value; ReturnSuccessListSpecified = true; }
        }

        /// <summary>
        /// Tag from the previous qos-settings-read-ahead-destroy-iter result, indicating where to
        /// start the object retrieval.
        /// </summary>
        [XmlElementAttribute("tag")]
        public string Tag {
            get { return TagField; }
            // Copy NextTag from the previous result without changing it. A null Tag omits the
            // element, so the call starts from the beginning.
            set { TagField = value; }
        }
    }
}
