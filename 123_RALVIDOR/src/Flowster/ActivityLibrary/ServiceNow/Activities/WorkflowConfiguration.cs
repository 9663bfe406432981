/*
 * Carries a workflow id, a plain-string action, an instance id and untyped parameters as freely
 * settable properties with no validation.
 */
using System;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    public class WorkflowConfiguration
    {
        public string WorkflowId { get; set; }
        public string Action { get; set; }
        public string WorkflowInstanceId { get; set; }
        public object Parameters { get; set; }
    }
}
