namespace GaldaLor.Filer.Cluster.Snapshot
{
    /// <summary>
    ///<para>Remove a snapshot policy schedule.</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("snapshot-policy-remove-schedule")]
    public partial class SnapshotPolicyRemoveSchedule : NaApi<SnapshotPolicyRemoveScheduleResult>
    {
        private string PolicyField;
        private string ScheduleField;
        /// <summary>
        ///<para>The name of the policy to be modified.</para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("policy")]
        public string Policy
        {
            get
            {
                // Policy and Schedule are both required. Nothing here checks them, and a null one
                // is simply left out of the request.
                return this.PolicyField;
            }
            set
            {
                this.PolicyField = value;
            }
        }

        /// <summary>
        ///<para>The name of the schedule to be removed it; required.</para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("schedule")]
        public string Schedule
        {
            get
            {
                // Names the schedule to take off Policy; it is sent as free text.
                return this.ScheduleField;
            }
            set
            {
                this.ScheduleField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapshotPolicyRemoveScheduleResult : ApiResult
    {
    }
}
