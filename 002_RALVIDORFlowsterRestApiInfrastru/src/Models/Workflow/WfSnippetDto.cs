using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// A workflow snippet: Id and Name are those of the snippet workflow's display name, Parameters
    /// the names of its parameters in order.
    /// </summary>
    public class WfSnippetDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Source { get; set; }
        public List<string> Parameters { get; set; }

        public WfSnippetDto()
        {
            Parameters = new List<string>();
        }

        /// <summary>
        /// The timestamp's version and display name (Parent.Parent) must be loaded.
        /// </summary>
        public WfSnippetDto(WorkflowTimestampDto timestamp) : this()
        {
            Id = timestamp.Parent.Parent.IdWorkflowDisplayName;
            Name = timestamp.Parent.Parent.DisplayName;
            Source = timestamp.Source;
        }
    }
}
