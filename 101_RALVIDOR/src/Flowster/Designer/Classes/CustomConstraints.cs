using System.Activities;
using System.Activities.Validation;

namespace RALVIDOR.Flowster.Designer.Classes
{
    /// <summary>
    /// Validation rules the designer adds to WF's own when it checks a workflow.
    /// </summary>
    public static class CustomConstraints
    {
        /// <summary>
        /// A warning for each activity whose display name is empty or still its type's name.
        /// </summary>
        public static Constraint ActivityDisplayNameIsNotSetWarning()
        {
            var activity = new DelegateInArgument<Activity>();
            return new Constraint<Activity>
            {
                Body = new ActivityAction<Activity, ValidationContext>
                {
                    Argument1 = activity,
                    Handler = new AssertValidation
                    {
                        IsWarning = true,
                        Assertion = new InArgument<bool>(env => !string.IsNullOrWhiteSpace(activity.Get(env).DisplayName)
                            && activity.Get(env).DisplayName != activity.Get(env).GetType().Name),
                        Message = new InArgument<string>(env => "The display name of " + activity.Get(env).GetType().Name + " is not set.")
                    }
                }
            };
        }
    }
}
