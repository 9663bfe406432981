// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the statements workflow
// XAML files are made of (Sequence, If, While, Assign, Flowchart with its steps, decisions and
// switches). Each schedules its children through the stand-in's executor (Runtime.cs).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Markup;

namespace System.Activities.Statements
{
    [ContentProperty("Activities")]
    public sealed class Sequence : NativeActivity
    {
        public Sequence()
        {
        }

        public Collection<Variable> Variables { get; } = new Collection<Variable>();

        public Collection<Activity> Activities { get; } = new Collection<Activity>();

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.SetChildrenCollection(Activities);
            metadata.SetVariablesCollection(Variables);
        }

        protected override void Execute(NativeActivityContext context)
        {
            ScheduleFrom(context, 0);
        }

        private void ScheduleFrom(NativeActivityContext context, int index)
        {
            if (index < Activities.Count && !context.IsCancellationRequested)
            {
                context.ScheduleActivity(Activities[index], (next, completed) =>
                {
                    if (completed.State == ActivityInstanceState.Closed)
                    {
                        ScheduleFrom(next, index + 1);
                    }
                });
            }
        }
    }

    public sealed class If : NativeActivity
    {
        public If()
        {
        }

        public If(InArgument<bool> condition)
        {
            Condition = condition;
        }

        public If(Activity<bool> condition)
        {
            Condition = new InArgument<bool>(condition);
        }

        [RequiredArgument]
        public InArgument<bool> Condition { get; set; }

        public Activity Then { get; set; }

        public Activity Else { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            Activity branch = Condition.Get(context) ? Then : Else;
            if (branch != null)
            {
                context.ScheduleActivity(branch);
            }
        }
    }

    [ContentProperty("Body")]
    public sealed class While : NativeActivity
    {
        public While()
        {
        }

        public While(Activity<bool> condition)
        {
            Condition = condition;
        }

        public Collection<Variable> Variables { get; } = new Collection<Variable>();

        public Activity<bool> Condition { get; set; }

        public Activity Body { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            if (Condition == null)
            {
                metadata.AddValidationError("While requires a Condition.");
            }
            metadata.SetVariablesCollection(Variables);
            metadata.SetChildrenCollection(new Collection<Activity>(new[] { Condition, Body }.Where(x => x != null).ToList()));
        }

        protected override void Execute(NativeActivityContext context)
        {
            ScheduleCondition(context);
        }

        private void ScheduleCondition(NativeActivityContext context)
        {
            context.ScheduleActivity(Condition, (next, completed, result) =>
            {
                if (!result || next.IsCancellationRequested)
                {
                    return;
                }
                if (Body == null)
                {
                    ScheduleCondition(next);
                    return;
                }
                next.ScheduleActivity(Body, (afterBody, body) =>
                {
                    if (body.State == ActivityInstanceState.Closed)
                    {
                        ScheduleCondition(afterBody);
                    }
                });
            }, null);
        }
    }

    public sealed class Assign : CodeActivity
    {
        [RequiredArgument]
        public OutArgument To { get; set; }

        [RequiredArgument]
        public InArgument Value { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            To.Set(context, Value.Get(context));
        }
    }

    public sealed class Assign<T> : CodeActivity
    {
        [RequiredArgument]
        public OutArgument<T> To { get; set; }

        [RequiredArgument]
        public InArgument<T> Value { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            To.Set(context, Value.Get(context));
        }
    }

    [ContentProperty("Nodes")]
    public sealed class Flowchart : NativeActivity
    {
        public Flowchart()
        {
        }

        public Collection<Variable> Variables { get; } = new Collection<Variable>();

        public FlowNode StartNode { get; set; }

        public Collection<FlowNode> Nodes { get; } = new Collection<FlowNode>();

        public bool ValidateUnconnectedNodes { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.SetVariablesCollection(Variables);

            // Every node reached from the start node or listed in Nodes, and the activities they hold.
            List<FlowNode> nodes = new List<FlowNode>();
            Queue<FlowNode> pending = new Queue<FlowNode>(new[] { StartNode }.Concat(Nodes));
            while (pending.Count > 0)
            {
                FlowNode node = pending.Dequeue();
                if (node != null && !nodes.Contains(node))
                {
                    nodes.Add(node);
                    foreach (FlowNode successor in node.GetSuccessors())
                    {
                        pending.Enqueue(successor);
                    }
                }
            }
            metadata.SetChildrenCollection(new Collection<Activity>(nodes.SelectMany(x => x.GetActivities()).Where(x => x != null).Distinct().ToList()));
        }

        protected override void Execute(NativeActivityContext context)
        {
            RunNode(context, StartNode);
        }

        private static void RunNode(NativeActivityContext context, FlowNode node)
        {
            if (node != null && !context.IsCancellationRequested)
            {
                node.Run(context, RunNode);
            }
        }
    }

    [ContentProperty("Action")]
    public sealed class FlowStep : FlowNode
    {
        public FlowStep()
        {
        }

        public Activity Action { get; set; }

        public FlowNode Next { get; set; }

        internal override IEnumerable<Activity> GetActivities()
        {
            return new[] { Action };
        }

        internal override IEnumerable<FlowNode> GetSuccessors()
        {
            return new[] { Next };
        }

        internal override void Run(NativeActivityContext context, Action<NativeActivityContext, FlowNode> next)
        {
            if (Action == null)
            {
                next(context, Next);
                return;
            }
            context.ScheduleActivity(Action, (after, completed) =>
            {
                if (completed.State == ActivityInstanceState.Closed)
                {
                    next(after, Next);
                }
            });
        }
    }

    public sealed class FlowDecision : FlowNode
    {
        private string displayName;

        public FlowDecision()
        {
        }

        public FlowDecision(Activity<bool> condition)
        {
            Condition = condition;
        }

        public Activity<bool> Condition { get; set; }

        public string DisplayName
        {
            get { return displayName ?? "Decision"; }
            set { displayName = value; }
        }

        public FlowNode True { get; set; }

        public FlowNode False { get; set; }

        internal override IEnumerable<Activity> GetActivities()
        {
            return new[] { Condition };
        }

        internal override IEnumerable<FlowNode> GetSuccessors()
        {
            return new[] { True, False };
        }

        internal override void Run(NativeActivityContext context, Action<NativeActivityContext, FlowNode> next)
        {
            context.ScheduleActivity(Condition, (after, completed, result) => next(after, result ? True : False), null);
        }
    }

    public sealed class FlowSwitch<T> : FlowNode
    {
        private string displayName;

        public FlowSwitch()
        {
        }

        public Activity<T> Expression { get; set; }

        public FlowNode Default { get; set; }

        public string DisplayName
        {
            get { return displayName ?? "Switch"; }
            set { displayName = value; }
        }

        public IDictionary<T, FlowNode> Cases { get; } = new Dictionary<T, FlowNode>();

        internal override IEnumerable<Activity> GetActivities()
        {
            return new[] { Expression };
        }

        internal override IEnumerable<FlowNode> GetSuccessors()
        {
            return Cases.Values.Concat(new[] { Default });
        }

        internal override void Run(NativeActivityContext context, Action<NativeActivityContext, FlowNode> next)
        {
            context.ScheduleActivity(Expression, (after, completed, result) =>
            {
                FlowNode target;
                next(after, result != null && Cases.TryGetValue(result, out target) ? target : Default);
            }, null);
        }
    }
}
