/*
 * Tracking view of one pending workflow: its id and timestamp id, two parameter-log lists for
 * virtual parameters and the action log, and its start parameters.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class TrackingWfPendingVM
    {
        public int PendingWfId { get; set; }

        public int TimestampId { get; set; }

        public List<ParameterLogVM> VirtualParams { get; set; }

        public List<ParameterLogVM> ParamActionLog { get; set; }

        public WorkflowStartParametersDto WorkflowStartParams { get; set; }
    }
}
