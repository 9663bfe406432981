/*
 * Bundles the data for presenting a workflow start: an ordered parameter list, a custom view and
 * custom GUI source with an optional width, JavaScript variables, the workflow timestamp and a
 * flag for showing a start summary.
 */
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
public class WorkflowInformation
    {
        public List<WorkflowParameterDto> OrderedParametersAfterDependencies { get; set; }
        public string CustomView { get; set; }
        public List<JavascriptVariableDto> JsVariables { get; set; }
        public WorkflowTimestampDto WorkflowTimestamp { get; set; }
        public string CustomGUISource { get; set; }
        public int? CustomGUIWidth { get; set; }
        public bool DisplayStartSummary { get; set; }
    }
}
