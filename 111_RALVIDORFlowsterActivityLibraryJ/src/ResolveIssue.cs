/*
 * Moves a JIRA issue through a transition whose id is picked from a fixed table keyed by
 * resolution name, and sends that resolution name in the same request. Resolution is a plain
 * string property fixed at design time rather than a workflow argument, and it defaults to
 * "Fixed". Execute builds an Issue holding Fields.Resolution.Name and Transition.Id, serializes
 * it, and POSTs it to the issue's transitions path. The class is marked not to show in the
 * toolbox.
 */
using Newtonsoft.Json;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using RALVIDOR.Flowster.ActivityLibrary.Jira.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    [CustomDescription("Resolves the specified issue")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(false)]
    [DisplayName("ResolveIssue")]
    [Designer(typeof(ResolveIssueDesigner))]
    public sealed class ResolveIssue : RALVIDORActivityBase
    {
        /// <summary>
        /// The default "Fixed" matches the first case in Execute's switch, so an untouched instance
        /// sends transition id "5".
        /// </summary>
        public ResolveIssue()
        {
            this.Resolution = "Fixed";
        }

        #region Parameters

        #region REQUIRED ARGUMENTS

        /// <summary>
        /// Cast to JIRAConnection in Execute. Any other bound type fails there and goes through the
        /// catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]// name in the properties pane
        [Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")] //tooltip
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [global::System.ComponentModel.Editor(
            typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)
        )]
        public InArgument<object> Session { get; set; } // Name in workflow designer

        /// <summary>
        /// Put in front of "/transitions" under the issue resource. For example, ABC-12 gives
        /// ABC-12/transitions.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Issue Key Or ID")] // name in the properties pane
        [Description("Specify the key or the id for the issue to be resolved")] //tooltip
        [Browsable(true)]
        [ShowDropDown(true)]
        [global::System.ComponentModel.Editor(
            typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)
        )]
        public InArgument<string> SpecifiedIssue { get; set; } // Name in workflow designer

        #endregion

        #region OPTIONAL ARGUMENTS

        /// <summary>
        /// A plain string, not an InArgument, so it cannot be bound to workflow variables. The same
        /// value feeds both the resolution name in the body and the switch that picks the
        /// transition id.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Resolution")] // name in the properties pane
        [Description("Choose the resolution type")] //tooltip
        [Browsable(true)]
        [ShowDropDown(true)]
        [global::System.ComponentModel.Editor(
    typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.JiraIssueResolutionTypeEditor),
    typeof(global::System.Activities.Presentation.PropertyEditing.PropertyValueEditor)
)]
        public string Resolution { get; set; }

        #endregion


        #endregion

        /// <summary>
        /// Runs only when Enabled is "Yes". Every failure ends in the catch at the bottom, which
        /// traces it and throws again only when StopOnError is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    JIRAConnection connection = (JIRAConnection)Session.Get(context);

                    Issue issue = new Issue();

                    // The body carries the resolution name next to the transition id, so both go
                    // to JIRA in one POST.
                    issue.Fields = new Fields
                    {
                        Resolution = new Resolution
                        {
                            Name = Resolution
                        }
                    };



                    // Stays empty when Resolution is none of the six names below. The body is then
                    // sent with an empty transition id.
                    string transitionID = string.Empty;


                    // Matching is exact and case-sensitive, so "fixed" in lower case hits no case.
                    // "Fixed" and "Incomplete" give "5"; "Done", "Won't Fix", "Cannot Reproduce"
                    // and "Duplicate" give "2".
                    switch (Resolution)
                    {
                        case "Fixed":
                            transitionID = "5";
                            break;
                        case "Done":
                            transitionID = "2";
                            break;
                        case "Won't Fix":
                            transitionID = "2";
                            break;
                        case "Incomplete":
                            transitionID = "5";
                            break;
                        case "Cannot Reproduce":
                            transitionID = "2";
                            break;
                        case "Duplicate":
                            transitionID = "2";
                            break;
                    }

                    issue.Transition = new TransitionBody
                    {
                        Id = transitionID
                    };

                    // The whole Issue object is serialized, including the Fields block with the
                    // resolution name.
                    var requestBody = JsonConvert.SerializeObject(issue);


                    // The response is discarded. Any failure is replaced by a fixed message
                    // without the original exception, so its cause does not reach the log.
                    try
                    {
                        connection.RunQuery(JIRAConnection.JiraResource.issue, $"{SpecifiedIssue.Get(context)}/transitions", requestBody, "POST");
                    }
                    catch
                    {
                        throw new Exception("Could not resolve the issue");
                    }






                    // The success note appears only when TrackOutputs is "Yes". It is reached only
                    // when the POST did not throw.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "The issue has been resolved", context);
                    }




                }
                catch (Exception e)
                {
                    // Failures from the cast, the serialization or the request all end up here.
                    // The message always includes the exception text and, when present, the inner
                    // exception's full ToString.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
