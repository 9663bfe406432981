/*
 * Describes who has a workflow timestamp checked out, from which machine and since when, built
 * from a WfCheckout record.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    [DataContract]
    public class WorkflowTimestampCheckout
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public GroupChildDto User { get; set; }
        [DataMember]
        public DateTime Time { get; set; }
        [DataMember]
        public string MachineName { get; set; }

        public WorkflowTimestampCheckout() { }

        /// <summary>
        /// The user comes from the checkout's own GroupChild when set, otherwise from the optional
        /// groupChild argument; if both are null, User stays null. A null wf_check throws
        /// NullReferenceException on the first line.
        /// </summary>
        public WorkflowTimestampCheckout(WfCheckout wf_check, GroupChild groupChild = null)
        {
            ID = wf_check.Id;
            MachineName = wf_check.MachineName;
            Time = wf_check.Time;
            if (wf_check.GroupChild != null)
            {
                User = new GroupChildDto(wf_check.GroupChild);
            }
            else if (groupChild != null)
            {
                User = new GroupChildDto(groupChild);
            }
        }
    }
}
