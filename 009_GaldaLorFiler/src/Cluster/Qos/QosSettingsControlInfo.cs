using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Qos
{
///<summary>
/// Control information for QoS libraries. Use this structure as the 'desired-attributes'
/// element in the 'qos-settings-read-ahead-modify' call to modify the control settings in QoS
/// library for read-ahead.
///<p>
///Attributes available only for Cluster Mode</p>
///</summary>
[XmlRoot("qos-settings-control-info")]
public class QosSettingsControlInfo : NaSerializable {

/// <summary>
/// <p>Enables QoS enforcement. If enforcement = false, then qos does not
/// really enforces anything - it will be in purely permit mode.
///     /// </p>        ///Attributes: non-creatable, non-modifiable<br>        /// </summary>
[XmlElement("enforcement")]
public bool? Enforcement {
    // This structure is embedded as desired-attributes in a modify call rather than sent as a
    // request of its own, which is why it derives from NaSerializable. False puts QoS in
    // permit-only mode.
    get {
        return this.EnforcementField;
    }
    set {
        this.EnforcementField = value;
        this.EnforcementSpecified = true;
    }
  }
      bool EnforcementSpecified;
bool? EnforcementField;

/// <summary>
/// <p>Enables policy deactivation. In some situation (especially for read-ahead)
/// we would like to turn off qos policy.If there is a reason to believe that
/// a qos policy, or a group of policies, turn into a self-imposed load on a filer,
/// then, as long as its qos violates minimum workload throughput or I/O latency,
/// qos can deactivate the policy/group.
///     /// </p>        ///Attributes: non-creatable, non-modifiable<br>        /// </summary>
[XmlElement("policy-deactivation")]
public bool? PolicyDeactivation {
    // When true, QoS may deactivate a policy or group whose QoS violates minimum throughput or
    // latency.
    get {
        return this.PolicyDeactivationField;
    }
    set {
        this.PolicyDeactivationField = value;
        this.PolicyDeactivationSpecified = true;
    }
  }
      bool PolicyDeactivationSpecified;
bool? PolicyDeactivationField;

/// <summary>
/// <p>Enables throughput rebalance in ratebuckets. This functionality is useful when
/// unused (or under-used in case of read-ahead) ratebucket time is to be contributed to
/// a ratebucket that demands throughput. This is important for policies/groups that
/// have == and +- style of QoS specification.
///     /// </p>        ///Attributes: non-creatable, non-modifiable<br>        /// </summary>
[XmlElement("ratebucket-rebalance")]
public bool? RatebucketRebalance {
    // This lets unused ratebucket time move to buckets that demand throughput, which matters for
    // == and +- specifications.
    get {
        return this.RatebucketRebalanceField;
    }
    set {
        this.RatebucketRebalanceField = value;
        this.RatebucketRebalanceSpecified = true;
    }
  }
      bool RatebucketRebalanceSpecified;
bool? RatebucketRebalanceField;

}
}
