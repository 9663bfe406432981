/*
 * Sends snapshot-policy-delete with a single policy element naming the policy; a null Policy
 * leaves that element out.
 */
namespace GaldaLor.Filer.Cluster.Snapshot {
    using global::System.Xml.Serialization;


    [XmlRoot("snapshot-policy-delete")]
    public partial class SnapshotPolicyDelete : NaApi<SnapshotPolicyDeleteResult> {
      private string PolicyField;
      [XmlElement("policy")]
      public string Policy {
          get{return  this.PolicyField; }
          set{this.PolicyField = value;  }
      }
    }
}
