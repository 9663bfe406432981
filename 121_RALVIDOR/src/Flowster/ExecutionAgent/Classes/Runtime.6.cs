/*
 * Defines approval statuses and an idle handler that passes the idle workflow to
 * nu.handleIdleOperation, then collects the workflow applications it returns into snippetWFApps.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public partial class Runtime
    {
        public enum ApprovalDetailsStatus
        {
            /// <summary>
            /// EnumMember includes each value in data contract serialization under its lowercase
            /// name.
            /// </summary>
            [EnumMember]
            toBeApproved,

            [EnumMember]
            approved,

            [EnumMember]
            denied,

            [EnumMember]
            expired
        }
        private async void OnPersistableIdle(WorkflowApplicationIdleEventArgs another_e, WorkflowApplication wfapp, bool trackOutputs)
        {
            List<WorkflowApplication> newlyFinishedWFApps = await nu.handleIdleOperation(
                    parameters, tenantId, another_e, wfapp, true, MainWfGuid, trackOutputs,
                    this.value);

            // This runs only after the awaited call completes, so appended applications accumulate
            // across idle events.
            snippetWFApps.AddRange(newlyFinishedWFApps);

        }
    }
}
