/*
 * Bundles a workflow timestamp with its parameters ordered after dependencies, JavaScript
 * variables, custom view, GUI source and width, and a start-summary flag.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class WorkflowInformationVM : IDisposable
    {
        public List<WorkflowParameterDto> OrderedParametersAfterDependencies { get; set; }

        public string CustomView { get; set; }

        public List<JavascriptVariableDto> JsVariables { get; set; }

        public WorkflowTimestampDto WorkflowTimestamp { get; set; }

        public string CustomGUISource { get; set; }

        public int? CustomGUIWidth { get; set; }
        public bool DisplayStartSummary { get; set; }

        /// <summary>
        /// Explicit interface implementation, so Dispose is reached only through IDisposable, as in
        /// a using block; it just nulls references, frees nothing itself, and leaves
        /// DisplayStartSummary unchanged, so the object stays usable but empty.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.OrderedParametersAfterDependencies = null;
            this.CustomView = null;
            this.JsVariables = null;
            this.WorkflowTimestamp = null;
            this.CustomGUISource = null;
            this.CustomGUIWidth = null;
        }
    }
}
