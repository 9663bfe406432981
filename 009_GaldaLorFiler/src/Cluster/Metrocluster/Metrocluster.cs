using System.Xml;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cluster.Metrocluster
{
// metrocluster-switchover (Iter-able = False)
// Start a switchover operation for a disaster recovery (DR) site pair.
    [XmlRoot("metrocluster-switchover")]
    public class MetroclusterSwitchover : NaApi<MetroclusterSwitchoverResult>
    {
    /// <summary>
    /// <para>Attempt jobs that failed.</para>
    /// </summary>
    
        [XmlElement("automatic")]
        public bool? Automatic {
            // The getter returns null both when the flag was never set and when a parsed reply
            // lacked the element.
            get { return this.automaticField; }
            // Assigning AutomaticSpecified here has no effect because its setter is empty.
            // Presence depends only on the field being non-null, so setting Automatic back to null
            // drops the element again.
            set { this.automaticField = value; AutomaticSpecified = true; }
        }
        private bool? automaticField;
    [XmlIgnore]
        public bool AutomaticSpecified {
            // XmlSerializer writes "automatic" only while this is true. Automatic = false still
            // sends <automatic>false</automatic>; only null leaves the element out.
            get { return this.automaticField != null; }
            // Writes are discarded, so this flag can never disagree with the field.
            set {}
        }
    
    /// <summary>
    /// <para>Force NVFAIL on all volumes of the failed-over aggregates, degarding any mirrors in the process.</para>
    /// </summary>
    
        [XmlElement("force-nvfail-all")]
        public bool? ForceNvfailAll {
            get { return this.forceNvfailAllField; }
            set { this.forceNvfailAllField = value; ForceNvfailAllSpecified = true; }
        }
        /// <summary>
        /// Every bool? flag in this request follows the same rule as Automatic: null omits the
        /// element, and true or false sends it.
        /// </summary>
        private bool? forceNvfailAllField;
    [XmlIgnore]
        public bool ForceNvfailAllSpecified {
            get { return this.forceNvfailAllField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Force a switchover in a disaster scenario.</para>
    /// </summary>
    
        [XmlElement("forced-on-disaster")]
        public bool? ForcedOnDisaster {
            get { return this.forcedOnDisasterField; }
            set { this.forcedOnDisasterField = value; ForcedOnDisasterSpecified = true; }
        }
        private bool? forcedOnDisasterField;
    [XmlIgnore]
        public bool ForcedOnDisasterSpecified {
            get { return this.forcedOnDisasterField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Override the vetoes.</para>
    /// </summary>
    
        [XmlElement("override-vetoes")]
        public bool? OverrideVetoes {
            get { return this.overrideVetoesField; }
            set { this.overrideVetoesField = value; OverrideVetoesSpecified = true; }
        }
        private bool? overrideVetoesField;
    [XmlIgnore]
        public bool OverrideVetoesSpecified {
            get { return this.overrideVetoesField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Name of the cluster node(s).</para>
    /// </summary>
    
        [XmlArray("retry-failed-nodes")]
        [XmlArrayItem("string")]
        public string[] RetryFailedNodes {
            get { return this.retryFailedNodesField; }
            set { this.retryFailedNodesField = value; }
        }
        /// <summary>
        /// Each name becomes its own &lt;string&gt; child, so { "node-a", "node-b" } sends two
        /// &lt;string&gt; elements inside &lt;retry-failed-nodes&gt;. Null omits the wrapper
        /// entirely, while an empty array sends an empty &lt;retry-failed-nodes/&gt;. No Specified
        /// flag is needed because null alone decides presence.
        /// </summary>
        private string[] retryFailedNodesField;
    
    /// <summary>
    /// <para>Simulate the switchover operation without executing it.</para>
    /// </summary>    
        [XmlElement("simulate")]
        public bool? Simulate {
            get { return this.simulateField; }
            set { this.simulateField = value; SimulateSpecified = true; }
        }
        private bool? simulateField;
    [XmlIgnore]
        public bool SimulateSpecified {
            get { return this.simulateField != null; }
            set {}
        }
    }
    /// <summary>
    /// The root is the generic "results" element, which every result class in this module shares,
    /// so the element name alone does not tell these replies apart.
    /// </summary>
    [XmlRoot("results")]
    public class MetroclusterSwitchoverResult : ApiResult
    {
    /// <summary>
    /// <para>The job identifier.</para>
    /// </summary>
    
        [XmlElement("job-id")]
        public decimal? JobId {
            // JobId and ResultJobid bind to two different elements, job-id and result-jobid, and
            // are parsed independently. One being null says nothing about the other.
            get { return this.jobIdField; }
            set { this.jobIdField = value; JobIdSpecified = true; }
        }
        /// <summary>
        /// decimal? holds identifiers larger than long's range without overflow during parsing.
        /// </summary>
        private decimal? jobIdField;
    [XmlIgnore]
        public bool JobIdSpecified {
            get { return this.jobIdField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>The numeric error code returned if the underlying C layer returns an
    /// error. This is in addition to the canonical error numbers
    /// returned in the status element.</para>
    /// </summary>
    
        [XmlElement("result-error-code")]
        public long? ResultErrorCode {
            // Kept as long and stored separately from any error number carried in the status part
            // of the reply.
            get { return this.resultErrorCodeField; }
            set { this.resultErrorCodeField = value; ResultErrorCodeSpecified = true; }
        }
        private long? resultErrorCodeField;
    [XmlIgnore]
        public bool ResultErrorCodeSpecified {
            get { return this.resultErrorCodeField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>A string that explains the error given in &apos;result-errno.&apos; </para>
    /// </summary>
    
        [XmlElement("result-error-message")]
        public string ResultErrorMessage {
            get { return this.resultErrorMessageField; }
            set { this.resultErrorMessageField = value; }
        }
        private string resultErrorMessageField;
    
    /// <summary>
    /// <para>The job ID if the command initiates a job.</para>
    /// </summary>
    
        [XmlElement("result-jobid")]
        public decimal? ResultJobid {
            get { return this.resultJobidField; }
            set { this.resultJobidField = value; ResultJobidSpecified = true; }
        }
        private decimal? resultJobidField;
    [XmlIgnore]
        public bool ResultJobidSpecified {
            get { return this.resultJobidField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Value of &quot;passed&quot; indicates success. Value of &quot;failed&quot;
    /// indicates failure. </para>
    /// </summary> 
        [XmlElement("result-status")]
        public string ResultStatus {
            // Kept as raw text with no parsing or case folding, so compare exactly against
            // "passed" and "failed". Null means the element was absent.
            get { return this.resultStatusField; }
            set { this.resultStatusField = value; }
        }
        private string resultStatusField;
    }


// metrocluster-switchback (Iter-able = False)
// Start a switchback operation for a disaster recovery (DR) site pair.
    [XmlRoot("metrocluster-switchback")]
    public class MetroclusterSwitchback : NaApi<MetroclusterSwitchbackResult>
    {
    /// <summary>
    /// <para>Override.</para>
    /// </summary>
    
        [XmlElement("override-cluster-stream-resync-errors")]
        public bool? OverrideClusterStreamResyncErrors {
            get { return this.overrideClusterStreamResyncErrorsField; }
            // The switchback flags follow the same rule as the switchover ones: null omits the
            // element, and true or false sends it.
            set { this.overrideClusterStreamResyncErrorsField = value; OverrideClusterStreamResyncErrorsSpecified = true; }
        }
        private bool? overrideClusterStreamResyncErrorsField;
    [XmlIgnore]
        public bool OverrideClusterStreamResyncErrorsSpecified {
            get { return this.overrideClusterStreamResyncErrorsField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Override the vetoes.</para>
    /// </summary>
    
        [XmlElement("override-vetoes")]
        public bool? OverrideVetoes {
            get { return this.overrideVetoesField; }
            set { this.overrideVetoesField = value; OverrideVetoesSpecified = true; }
        }
        private bool? overrideVetoesField;
    [XmlIgnore]
        public bool OverrideVetoesSpecified {
            get { return this.overrideVetoesField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Override.</para>
    /// </summary>
    
        [XmlElement("override-vserver-stream-resync-errors")]
        public bool? OverrideVserverStreamResyncErrors {
            get { return this.overrideVserverStreamResyncErrorsField; }
            set { this.overrideVserverStreamResyncErrorsField = value; OverrideVserverStreamResyncErrorsSpecified = true; }
        }
        private bool? overrideVserverStreamResyncErrorsField;
    [XmlIgnore]
        public bool OverrideVserverStreamResyncErrorsSpecified {
            get { return this.overrideVserverStreamResyncErrorsField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Simulate the switchback operation without executing it.</para>
    /// </summary>    
        [XmlElement("simulate")]
        public bool? Simulate {
            get { return this.simulateField; }
            set { this.simulateField = value; SimulateSpecified = true; }
        }
        private bool? simulateField;
    [XmlIgnore]
        public bool SimulateSpecified {
            get { return this.simulateField != null; }
            set {}
        }
    }
    /// <summary>
    /// Member for member identical to MetroclusterSwitchoverResult. A change to one type does not
    /// carry over to the other.
    /// </summary>
    [XmlRoot("results")]
    public class MetroclusterSwitchbackResult : ApiResult
    {
    /// <summary>
    /// <para>The job identifier.</para>
    /// </summary>
    
        [XmlElement("job-id")]
        public decimal? JobId {
            get { return this.jobIdField; }
            set { this.jobIdField = value; JobIdSpecified = true; }
        }
        private decimal? jobIdField;
    [XmlIgnore]
        public bool JobIdSpecified {
            get { return this.jobIdField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>The numeric error code returned if the underlying C layer returns an
    /// error. This is in addition to the canonical error numbers
    /// returned in the status element.</para>
    /// </summary>
    
        [XmlElement("result-error-code")]
        public long? ResultErrorCode {
            get { return this.resultErrorCodeField; }
            set { this.resultErrorCodeField = value; ResultErrorCodeSpecified = true; }
        }
        private long? resultErrorCodeField;
    [XmlIgnore]
        public bool ResultErrorCodeSpecified {
            get { return this.resultErrorCodeField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>A string that explains the error given in &apos;result-errno.&apos; </para>
    /// </summary>
    
        [XmlElement("result-error-message")]
        public string ResultErrorMessage {
            get { return this.resultErrorMessageField; }
            set { this.resultErrorMessageField = value; }
        }
        private string resultErrorMessageField;
    
    /// <summary>
    /// <para>The job ID if the command initiates a job.</para>
    /// </summary>
    
        [XmlElement("result-jobid")]
        public decimal? ResultJobid {
            get { return this.resultJobidField; }
            set { this.resultJobidField = value; ResultJobidSpecified = true; }
        }
        private decimal? resultJobidField;
    [XmlIgnore]
        public bool ResultJobidSpecified {
            get { return this.resultJobidField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Value of &quot;passed&quot; indicates success. Value of &quot;failed&quot;
    /// indicates failure. </para>
    /// </summary> 
        [XmlElement("result-status")]
        public string ResultStatus {
            get { return this.resultStatusField; }
            set { this.resultStatusField = value; }
        }
        private string resultStatusField;
    }


// metrocluster-show-lif-placement-failures-get-iter (Iter-able = True)
// Displays all configuration replication volumes along with their associated
// aggregates.
    [XmlRoot("metrocluster-show-lif-placement-failures-get-iter")]
    public class MetroclusterShowLifPlacementFailuresGetIter : NaApi<MetroclusterShowLifPlacementFailuresGetIterResult>
    {
    /// <summary>
    /// <para>The output structure containing details about LIFs that could not be
    /// successfully placed on VLANs.</para>
    /// </summary>
    
        [XmlElement("desired-attributes")]
        public MetroclusterShowLifPlacementFailures DesiredAttributes {
            // DesiredAttributes and Query share this type. Null for either leaves that element out
            // of the request.
            get { return this.desiredAttributesField; }
            set { this.desiredAttributesField = value; }
        }
        private MetroclusterShowLifPlacementFailures desiredAttributesField;
    
    /// <summary>
    /// <para>The maximum number of records to return in this call. Default: 20</para>
    /// </summary>    
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Null omits max-records, so the default of 20 noted above applies. MaxRecords = 50
            // sends <max-records>50</max-records>.
            get { return this.maxRecordsField; }
            set { this.maxRecordsField = value; MaxRecordsSpecified = true; }
        }
        private long? maxRecordsField;
    [XmlIgnore]
        public bool MaxRecordsSpecified {
            get { return this.maxRecordsField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>The output structure containing details about LIFs that could not be
    /// successfully placed on VLANs.</para>
    /// </summary> 
        [XmlElement("query")]
        public MetroclusterShowLifPlacementFailures Query {
            get { return this.queryField; }
            set { this.queryField = value; }
        }
        private MetroclusterShowLifPlacementFailures queryField;
    
    /// <summary>
    /// <para>Tag from a previous call to indicate where to resume querying the list.
    /// Defaults to start of list.</para>
    /// </summary>    
        [XmlElement("tag")]
        public string Tag {
            // Pass the NextTag of the previous result here; null starts at the beginning. With 45
            // records and MaxRecords 20, three calls return 20, 20 and 5, and only the third reply
            // lacks a next-tag.
            get { return this.tagField; }
            set { this.tagField = value; }
        }
        private string tagField;
    }
    [XmlRoot("results")]
    public class MetroclusterShowLifPlacementFailuresGetIterResult : ApiResult
    {
    /// <summary>
    /// <para>A list of MetroCluster LIF placement failures.</para>
    /// </summary>
    
        [XmlArray("attributes-list")]
        [XmlArrayItem("metrocluster-show-lif-placement-failures")]
        public MetroclusterShowLifPlacementFailures[] AttributesList {
            // Null when the reply has no attributes-list element, and empty when the element has
            // no children. Callers must handle both.
            get { return this.attributesListField; }
            set { this.attributesListField = value; }
        }
        private MetroclusterShowLifPlacementFailures[] attributesListField;
    
    /// <summary>
    /// <para>This tag is used to fetch the next set of objects. If it is missing, then
    /// there are no more objects to fetch.</para>
    /// </summary>
    
        [XmlElement("next-tag")]
        public string NextTag {
            // Paging stops once this comes back null.
            get { return this.nextTagField; }
            set { this.nextTagField = value; }
        }
        private string nextTagField;
    
    /// <summary>
    /// <para>The number of records in &apos;attributes-list&apos;</para>
    /// </summary> 
        [XmlElement("num-records")]
        public long? NumRecords {
            // Has no Specified companion. Null only means the reply omitted num-records, not that
            // zero records came back.
            get { return this.numRecordsField; }
            set { this.numRecordsField = value; }
        }
        private long? numRecordsField;
    }

}
namespace GaldaLor.Filer.Cluster.Metrocluster
{
/// <summary>
/// <para>Cluster Replication Resync status information.</para>
/// </summary>
    [XmlRoot("metrocluster-config-replication-resync-status-info")]
    public class MetroclusterConfigReplicationResyncStatusInfo : NaSerializable
    {
    
    /// <summary>
    /// <para>Percentage completion of the Config Replication resync operation on the
    /// inbound flow.</para>
    /// </summary>
    
        [XmlElement("inbound-completion-percentage")]
        public decimal? InboundCompletionPercentage {
            // decimal keeps fractional values such as 37.5 exactly as parsed.
            get { return this.inboundCompletionPercentageField; }
            set { this.inboundCompletionPercentageField = value; InboundCompletionPercentageSpecified = true; }
        }
        private decimal? inboundCompletionPercentageField;
    /// <summary>
    /// Derived only from the field, and writes are ignored, as in the request classes.
    /// </summary>
    public bool InboundCompletionPercentageSpecified {
            get { return this.inboundCompletionPercentageField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Status of the Config Replication resync operation on the inbound flow.</para>
    /// </summary>
    
        [XmlElement("inbound-sync-state")]
        public string InboundSyncState {
            // Raw state text. Nothing here maps it to a fixed set of values.
            get { return this.inboundSyncStateField; }
            set { this.inboundSyncStateField = value; }
        }
        private string inboundSyncStateField;
    
    /// <summary>
    /// <para>Name of the local cluster.</para>
    /// </summary>
    
        [XmlElement("local-cluster-name")]
        public string LocalClusterName {
            get { return this.localClusterNameField; }
            set { this.localClusterNameField = value; }
        }
        private string localClusterNameField;
    
    /// <summary>
    /// <para>Percentage completion of the Config Replication resync operation on the
    /// outbound flow.</para>
    /// </summary>
    
        [XmlElement("outbound-completion-percentage")]
        public decimal? OutboundCompletionPercentage {
            get { return this.outboundCompletionPercentageField; }
            set { this.outboundCompletionPercentageField = value; OutboundCompletionPercentageSpecified = true; }
        }
        private decimal? outboundCompletionPercentageField;
    public bool OutboundCompletionPercentageSpecified {
            get { return this.outboundCompletionPercentageField != null; }
            set {}
        }
    
    /// <summary>
    /// <para>Status of the Config Replication resync operation on the outbound flow.</para>
    /// </summary>
    
        [XmlElement("outbound-sync-state")]
        public string OutboundSyncState {
            get { return this.outboundSyncStateField; }
            set { this.outboundSyncStateField = value; }
        }
        private string outboundSyncStateField;
    
    /// <summary>
    /// <para>Name of the remote cluster.</para>
    /// </summary> 
        [XmlElement("remote-cluster-name")]
        public string RemoteClusterName {
            get { return this.remoteClusterNameField; }
            set { this.remoteClusterNameField = value; }
        }
        private string remoteClusterNameField;
    }

    
/// <summary>
/// <para>Information on whether an aggregate is eligible to host MetroCluster
/// configuration replication volumes.</para>
/// </summary>
    [XmlRoot("metrocluster-check-aggregate-eligibility-info")]
    public class MetroclusterCheckAggregateEligibilityInfo : NaSerializable
    {
    
    /// <summary>
    /// <para>The aggregate.</para>
    /// </summary>
    
        [XmlElement("aggregate")]
        public string Aggregate {
            get { return this.aggregateField; }
            set { this.aggregateField = value; }
        }
        private string aggregateField;
    
    /// <summary>
    /// <para>An optional comment.</para>
    /// </summary>
    
        [XmlElement("comment")]
        public string Comment {
            get { return this.commentField; }
            set { this.commentField = value; }
        }
        private string commentField;
    
    /// <summary>
    /// <para>The volumes hosted by this aggregate.</para>
    /// </summary>
    
        [XmlArrayItem("volume-name")]
        [XmlArray("hosted-configuration-replication-volumes")]
        public string[] HostedConfigurationReplicationVolumes {
            // Each name is a <volume-name> child of the wrapper. The order of the two attributes
            // on this property has no effect on the mapping.
            get { return this.hostedConfigurationReplicationVolumesField; }
            set { this.hostedConfigurationReplicationVolumesField = value; }
        }
        private string[] hostedConfigurationReplicationVolumesField;
    
    /// <summary>
    /// <para>Indicates whether the aggregate can host additional MetroCluster
    /// configuration replication volumes. Refer to the comment for reason when
    /// the value of this field is false.</para>
    /// </summary> 
        [XmlElement("is-eligible-to-host-additional-volumes")]
        public bool? IsEligibleToHostAdditionalVolumes {
            // When this is false, Comment holds the reason. Null means the reply did not include
            // the element.
            get { return this.isEligibleToHostAdditionalVolumesField; }
            set { this.isEligibleToHostAdditionalVolumesField = value; IsEligibleToHostAdditionalVolumesSpecified = true; }
        }
        private bool? isEligibleToHostAdditionalVolumesField;
    public bool IsEligibleToHostAdditionalVolumesSpecified {
            get { return this.isEligibleToHostAdditionalVolumesField != null; }
            set {}
        }
    }

}
