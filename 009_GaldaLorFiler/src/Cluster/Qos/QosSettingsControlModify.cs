using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Qos {
    /// <summary>
    /// Input parameters for QosSettingsControlModify.
    /// </summary>
    [XmlRoot("qos-settings-control-modify")]
    public class QosSettingsControlModify : NaApi<QosSettingsControlModifyResult> {
        /// <summary>
        /// If enforcement is false (and policy-deactivation is true), Storage QoS will allow any IO request, independent of
        ///  the limits specified in policy groups, and adjust the IO limits automatically. If both enforcement and policy-deactivation
        ///  are true, Storage QoS will throttle all IO requests of all workloads as specified in policy groups. If both enforcement
        ///  and policy-deactivation are false, Storage QoS will totally disable IO throttling temporarily, i.e. allow any IO
        ///  requests. <br>Using <code>policy-deactivate-modify</code> AIP, user can set/reset both enforcement and policy-deactivation
        ///  at once.
        /// </summary>
        [XmlElement("enforcement")]
        public bool? Enforcement { get { return _enforcement; } set { _enforcement = value; _enforcementSpecified = true; } }
        /// <summary>
        /// Each of the three settings tracks its own assigned flag, so a request can carry
        /// Enforcement alone with the other two unmarked.
        /// </summary>
        private bool? _enforcement;
        private bool _enforcementSpecified;

        /// <summary>
        /// If false(disabled), the policy group will be throttled when its throughput exceeds the limits. If true(enabled),
        ///  Storage QoS will allow any IO request throughput in volume.
        /// </summary>
        [XmlElement("policy-deactivation")]
        public bool? PolicyDeactivation { get { return _policyDeactivation; } set { _policyDeactivation = value; _policyDeactivationSpecified = true; } }
        /// <summary>
        /// Its effect depends on Enforcement, as the combinations above show, so decide both values
        /// together even when only one is assigned.
        /// </summary>
        private bool? _policyDeactivation;
        private bool _policyDeactivationSpecified;

        /// <summary>
        /// If false, scheduler will assign IO-bandwidth resource using token-bucket method; If true, scheduler will assign
        ///  IO-bandwidth resource among token-buckets with specified time.
        /// </summary>
        [XmlElement("ratebucket-rebalance")]
        public bool? RatebucketRebalance { get { return _ratebucketRebalance; } set { _ratebucketRebalance = value; _ratebucketRebalanceSpecified = true; } }
        /// <summary>
        /// Independent of the other two settings. Left unassigned, its flag stays false.
        /// </summary>
        private bool? _ratebucketRebalance;
        private bool _ratebucketRebalanceSpecified;
    }

    /// <summary>
    /// Output results of QosSettingsControlModify.
    /// </summary>
    [XmlRoot("results")]
    public class QosSettingsControlModifyResult : ApiResult {
    }
}
