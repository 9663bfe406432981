// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the constraint types that
// activities build in their constructors (Constraint<T> with an ActivityAction body over delegate
// arguments, GetParentChain). The stand-in runtime holds an activity's constraints and doesn't
// evaluate them: no delegate or constraint body runs.
using System.Activities.Expressions;
using System.Activities.Validation;
using System.Collections.Generic;

namespace System.Activities
{
    public abstract class DelegateArgument : LocationReference
    {
        internal DelegateArgument()
        {
        }

        public new string Name { get; set; }

        protected override string NameCore
        {
            get { return Name; }
        }

        public override Location GetLocation(ActivityContext context)
        {
            throw new NotSupportedException(string.Format("Delegate argument '{0}' has no value: the stand-in runtime runs no activity delegates.", Name));
        }
    }

    public abstract class DelegateInArgument : DelegateArgument
    {
        internal DelegateInArgument()
        {
        }
    }

    public sealed class DelegateInArgument<T> : DelegateInArgument
    {
        public DelegateInArgument()
        {
        }

        protected override Type TypeCore
        {
            get { return typeof(T); }
        }
    }

    public abstract class ActivityDelegate
    {
        public Activity Handler { get; set; }
    }

    public sealed class ActivityAction<T1, T2> : ActivityDelegate
    {
        public DelegateInArgument<T1> Argument1 { get; set; }

        public DelegateInArgument<T2> Argument2 { get; set; }
    }

    public sealed partial class InArgument<T>
    {
        public InArgument(DelegateArgument delegateArgument) : this()
        {
            if (delegateArgument != null)
            {
                Expression = new LambdaValue<T>(context => (T)delegateArgument.GetLocation(context).Value);
            }
        }

        public static implicit operator InArgument<T>(DelegateArgument delegateArgument)
        {
            return new InArgument<T>(delegateArgument);
        }
    }
}

namespace System.Activities.Validation
{
    public sealed class ValidationContext
    {
        internal ValidationContext()
        {
        }
    }

    public abstract class Constraint : NativeActivity
    {
        internal Constraint()
        {
        }

        protected sealed override void Execute(NativeActivityContext context)
        {
            throw new NotSupportedException("The stand-in runtime doesn't evaluate constraints.");
        }
    }

    public sealed class Constraint<T> : Constraint
    {
        public ActivityAction<T, ValidationContext> Body { get; set; }
    }

    public sealed class GetParentChain : CodeActivity<IEnumerable<Activity>>
    {
        public InArgument<ValidationContext> ValidationContext { get; set; }

        protected override IEnumerable<Activity> Execute(CodeActivityContext context)
        {
            throw new NotSupportedException("The stand-in runtime doesn't evaluate constraints.");
        }
    }
}
