using System.Activities;
using System.Activities.Statements;
using System.Activities.Validation;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>Category names the activities' properties are grouped under.</summary>
    public static class Categories
    {
        public const string Parameters = "Parameters";
        public const string ReadOnlyOutput = "Read-Only Output";
    }

    /// <summary>
    /// Constraint body of the persist activities: they may not stand inside a for-each loop, whose
    /// items are not kept when the workflow is persisted and unloaded.
    /// </summary>
    public class RestrictForeachValidation : NativeActivity
    {
        public InArgument<IEnumerable<Activity>> ParentChain { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            IEnumerable<Activity> parents = ParentChain.Get(context) ?? Enumerable.Empty<Activity>();
            if (parents.Any(p => p.GetType().Name.Contains("ForEach")))
                Constraint.AddValidationError(context, new ValidationError("This activity cannot be placed inside a ForEach activity"));
        }
    }

    /// <summary>
    /// Constraint body of Workflow Step: a checkpoint is passed once, in order, so it may not stand
    /// inside a loop or a parallel branch.
    /// </summary>
    public class WfStepValidation : NativeActivity
    {
        public InArgument<IEnumerable<Activity>> ParentChain { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            IEnumerable<Activity> parents = ParentChain.Get(context) ?? Enumerable.Empty<Activity>();
            if (parents.Any(p => p is While || p is DoWhile || p is Parallel || p.GetType().Name.Contains("ForEach") || p.GetType().Name.Contains("While")))
                Constraint.AddValidationError(context, new ValidationError("A Workflow Step cannot be placed inside a loop or a parallel branch"));
        }
    }
}
