using System.Activities;
using System.Activities.Statements;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// Container that runs its child activities in order only when Enabled is true. When false, the
    /// children are neither registered nor scheduled.
    /// </summary>
    [Designer(typeof(SelectiveExecutionDesigner))]
    [ContentProperty("Activities")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    public sealed class SelectiveExecution : NativeActivity
    {
        [Browsable(false)]
        private Collection<Variable> variables;

        /// <summary>
        /// The children live in this private sequence. Activities exposes its collection directly
        /// so XAML content fills it.
        /// </summary>
        private Sequence innerSequence = new Sequence();

        /// <summary>
        /// Initializes a new instance of the SelectiveExecution class
        /// </summary>
        public SelectiveExecution()
        {
        }

        /// <summary>
        /// Gets the variables this activity possesses
        /// </summary>
        public Collection<Variable> Variables
        {
            // Created lazily on first access, so the getter never returns null.
            get
            {
                if (variables == null)
                {
                    variables = new Collection<Variable>();
                }

                return variables;
            }
        }

        /// <summary>
        /// Gets the activities this activity possesses
        /// </summary>
        public Collection<Activity> Activities
        {
            get
            {
                return innerSequence.Activities;
            }
        }

        /// <summary>
        /// Indicates whether the activities need to be executed or not
        /// </summary>
        [DisplayName("Enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// The method used to cache the metadata for this activity
        /// </summary>
        /// <param name="metadata">The metadata object</param>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // When disabled, base.CacheMetadata is skipped too, so no arguments or variables are
            // registered and the children are not validated. Enabled is read when metadata is
            // built, not on each run.
            if (Enabled)
            {
                base.CacheMetadata(metadata);
                metadata.AddImplementationChild(innerSequence);
            }
        }

        /// <summary>
        /// Executes the specified context
        /// </summary>
        /// <param name="context">The context</param>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled)
            {
                // No completion callback is attached, so the activity finishes when the sequence
                // does.
                context.ScheduleActivity(innerSequence);
            }
        }
    }
}
