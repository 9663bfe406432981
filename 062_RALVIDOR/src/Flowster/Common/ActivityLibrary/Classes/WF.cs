namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    /// <summary>
    /// Workflow extension the hosts (Designer's WorkflowRuntime, the execution agent's Runtime) add to
    /// each run, carrying the run's id; activities read it with context.GetExtension&lt;WF&gt;().
    /// </summary>
    public class WF
    {
        public string Id { get; set; }
    }
}
