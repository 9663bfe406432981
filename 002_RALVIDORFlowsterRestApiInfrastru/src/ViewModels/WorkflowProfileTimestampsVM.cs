/*
 * A named profile with notes and the list of workflow timestamp infos that belong to it.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowProfileTimestampsVM
    {
        public List<WorkflowTimestampInfoVM> WorkflowTimestamps { get; set; }
        public string ProfileName { get; set; }
        public string ProfileNotes { get; set; }
    }
}
