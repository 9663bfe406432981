/*
 * Request to start a workflow: a timestamp id and file name, plus an optional menu flag and
 * start-link reason that stay null when not given.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels
{
    public  class StartWorkflowVM
    {
        public Int32 TimestampId { get; set; }
        public String FileName { get; set; }
        public Boolean? ShowMenu { get; set; }
        public WorkflowStartLinkReason? Reason { get; set; }
    }
}
