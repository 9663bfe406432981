// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the flowchart node and
// state-machine state types, as far as the activity-library helpers name them (type tests only).
namespace System.Activities.Statements
{
    public abstract class FlowNode
    {
        internal FlowNode()
        {
        }
    }

    public sealed class State
    {
        public string DisplayName { get; set; }
    }
}
