/*
 * Represents a workflow snippet as a staging tree node whose children are further snippet nodes.
 */
#region Usings
using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
#endregion

namespace RALVIDOR.Flowster.Web.Models.Staging
{
    public class SnippetModel :BaseModel
    {
        public virtual string Id { get; set; }
        public JSAttribute State { get; set; }
        public string Text { get; set; }
        public virtual string Icon { get; set; }

        public SnippetModel()
        {

        }
        public SnippetModel(WfSnippetDto snippet, bool conflict, string action = null)
        {
            Snippet = snippet;
            Conflict = conflict;
            // Defaults to Add. Source is not set here, so it keeps the empty default from
            // BaseModel.
            Action = action ?? ConflictAction.Add.ToString();
            Children = new List<SnippetModel>();
            Id = snippet.Id.ToString();
            Text = snippet.Name;
            // The icon is fixed from the constructor argument, so a later change to Conflict does
            // not update it, unlike GVModel's computed icon.
            Icon = conflict ? "glyphicon glyphicon-remove" : "glyphicon glyphicon-ok";
        }
        public WfSnippetDto Snippet { get; set; }

        public WorkflowTimestampDto SnippetTimestamp { get; set; }
        public List<SnippetModel> Children { get; set; }
    }
}
