/*
 * Gives the workflow designer a standard While whose body is already an empty Sequence, so several
 * actions can be placed in the loop. It also sets the display name to "Custom While". The loop
 * condition is left unset for the user to fill in.
 */
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Statements;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Helpers;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Custom While")]
    [CustomDescription("Executes a sequence of actions until the given condition is no longer true")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(false)]
    public class While : IActivityTemplateFactory
    {
        /// <summary>
        /// The target is not used; each call returns a new While instance.
        /// </summary>
        public Activity Create(DependencyObject target)
        {
            //Returns a While activity with an empty sequence as its body
            var whileAct = new System.Activities.Statements.While();
            whileAct.Body = new Sequence();
            whileAct.DisplayName = "Custom While";
            return whileAct;
        }
    }
}
