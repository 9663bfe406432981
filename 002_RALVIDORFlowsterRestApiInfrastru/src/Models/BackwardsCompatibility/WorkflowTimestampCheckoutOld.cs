/*
 * Record of one checkout of a workflow timestamp: the user who checked it out, when, and on which
 * machine.
 */
using System;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    public class WorkflowTimestampCheckoutOld
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public GroupChildOld User { get; set; }
        [DataMember]
        public DateTime Time { get; set; }
        [DataMember]
        public string MachineName { get; set; }
    }
}
