// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the flowchart node and
// state-machine state types. A node names the activities it holds and the nodes that follow it, and
// runs its part of a Flowchart (ControlFlow.cs).
using System.Collections.Generic;

namespace System.Activities.Statements
{
    public abstract class FlowNode
    {
        internal FlowNode()
        {
        }

        internal abstract IEnumerable<Activity> GetActivities();

        internal abstract IEnumerable<FlowNode> GetSuccessors();

        // Runs the node in its flowchart, then hands the next node (null ends the flowchart) to next.
        internal abstract void Run(NativeActivityContext context, Action<NativeActivityContext, FlowNode> next);
    }

    public sealed class State
    {
        public string DisplayName { get; set; }
    }
}
