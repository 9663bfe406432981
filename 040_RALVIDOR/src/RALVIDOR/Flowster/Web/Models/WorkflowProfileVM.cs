/*
 * Holds a workflow profile: its name and notes, the workflow it targets by id, name and version, a
 * list of parameter ids, and flags for triggering on empty and for update state.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models
{
    public class WorkflowProfileVM
    {
        public string Name { get; set; }
        public string Notes { get; set; }
        public string WorkflowName { get; set; }
        public string WorkflowVersion { get; set; } 
        public List<int> ParameterId { get; set; }
        public int WorkflowId { get; set; }
        public bool IsTriggerOnEmpty { get; set; } 
        public bool IsUpdated { get; set; }
        public bool IsLatestUpdated { get; set; }
        public int Id { get; set; }
    }
}
