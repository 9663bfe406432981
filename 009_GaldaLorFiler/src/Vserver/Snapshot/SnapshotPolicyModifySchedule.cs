/*
 * Sends a snapshot-policy-modify-schedule request that names a policy and a schedule and
 * optionally sets a new count and SnapMirror label. The reply class adds nothing beyond ApiResult.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.Snapshot {
    [XmlRoot("snapshot-policy-modify-schedule")]
    public partial class SnapshotPolicyModifySchedule : NaApi<SnapshotPolicyModifyScheduleResult>
    {
        private global::System.Nullable<int> NewCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NewCountSpecified;
        private string NewSnapmirrorLabelField;
        /// <summary>
        /// Policy and schedule are plain strings sent as given, and nothing here checks that the
        /// schedule belongs to the policy.
        /// </summary>
        private string PolicyField;
        private string ScheduleField;
        
        /// <summary>
        /// New count is a nullable int paired with NewCountSpecified and is written only after
        /// being assigned. A count of 0 is sent when set to 0 but omitted when the property is
        /// never touched.
        /// </summary>
        [XmlElement("new-count")]
        
        
        public global::System.Nullable<int> NewCount {
            get {
                return this.NewCountField;
            }
            set {
                this.NewCountField = value;
                this.NewCountSpecified = true;
            }
        }
        
        /// <summary>
        /// The new SnapMirror label you would like to apply
        /// </summary>
        [XmlElement("new-snapmirror-label")]
        
        
        public string NewSnapmirrorLabel {
            get {
                return this.NewSnapmirrorLabelField;
            }
            set {
                this.NewSnapmirrorLabelField = value;
            }
        }
        
        /// <summary>
        /// Snapshot Policy Name
        /// </summary>
        [XmlElement("policy")]
        
        
        public string Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
            }
        }
        
        /// <summary>
        /// The name of the schedule. The schedule names inc
        /// </summary>
        [XmlElement("schedule")]
        
        
        public string Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                this.ScheduleField = value;
            }
        }
    }
    
    /// <summary>
    /// This is an empty result type mapped to results, and any child elements in the reply are
    /// ignored by XmlSerializer, leaving only what ApiResult defines.
    /// </summary>
    [XmlRoot("results")]
    public class SnapshotPolicyModifyScheduleResult : ApiResult
    {
    }
}
