/*
 * Request sent as snapshot-policy-remove-schedule, naming a policy and one schedule, written in
 * that order by Order 0 and 1. Either string left null is omitted from the XML.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("snapshot-policy-remove-schedule", Namespace="", IsNullable=false)]
    public partial class SnapshotPolicyRemoveSchedule : NaApi<SnapshotPolicyRemoveScheduleResult>
    {
    
        private string PolicyField;
    
        private string ScheduleField;
    
        [XmlElementAttribute("policy", Order=0)]
        public string Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
            }
        }
    
        [XmlElementAttribute("schedule", Order=1)]
        public string Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                this.ScheduleField = value;
            }
        }
    }
}
