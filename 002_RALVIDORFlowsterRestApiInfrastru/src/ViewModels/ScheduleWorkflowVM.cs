/*
 * Request to schedule a workflow, made of its start parameters, the moment to start, and a
 * schedule type.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScheduleWorkflowVM
    {
        public WorkflowStartParametersDto Parameters { get; set; }

        public DateTime StartTimestamp { get; set; }
        /// <summary>
        /// Nullable, so a request may leave the schedule type unset.
        /// </summary>
        public ScheduleType? Type { get; set; }
    }
}
