/*
 * Gives the workflow designer a ready-made ForEach<T> instead of a bare one. Its body is an
 * ActivityAction with a loop variable named "Iterator" and an empty Sequence as handler, so
 * activities dropped into the loop land in that sequence. The attributes keep it out of the
 * toolbox.
 */
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Statements;
using System.ComponentModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Custom ForEach")]
    [CustomDescription("Cycles through elements of a collection")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(false)]
    public class ForEachFactory<T> : IActivityTemplateFactory
    {
        /// <summary>
        /// The target is not used; each call builds a new, independent activity tree.
        /// </summary>
        public Activity Create(DependencyObject target)
        {
            //Returns a ForEach activity with an empty sequence as its body
            return new System.Activities.Statements.ForEach<T>()
            {
                Body = new ActivityAction<T>()
                {
                    Argument = new DelegateInArgument<T>("Iterator"),
                    Handler = new Sequence()
                }
            };
        }
    }
}
