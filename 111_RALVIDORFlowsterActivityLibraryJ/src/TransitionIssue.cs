/*
 * Moves a JIRA issue through a workflow transition, given either an explicit transition id or a
 * name to look up. A non-empty Transition is used as the id directly. Otherwise, when Resolution
 * is set, Execute GETs the issue's available transitions and takes the id of the first one whose
 * name matches Resolution, ignoring case. The id is wrapped in a TBody/T object and POSTed to the
 * issue's transitions path. Unlike ResolveIssue, Resolution here is a workflow argument, and only
 * the transition id is sent, with no resolution field.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Jira.ParameterEditor;
using Newtonsoft.Json;
using System.Linq;
using System.ComponentModel;
using System.Dynamic;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Jira.Classes;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    [CustomDescription("Transition Issue")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Transition Issue")]
    [Designer(typeof(ResolveIssueDesigner))]
    public sealed class TransitionIssue : RALVIDORActivityBase
    {
        /// <summary>
        /// Assigning a string to the InArgument&lt;string&gt; creates a literal argument, so
        /// "Fixed" is looked up by name unless the user changes it or sets Transition.
        /// </summary>
        public TransitionIssue()
        {
            this.Resolution = "Fixed";
        }

        #region Parameters

        #region REQUIRED ARGUMENTS

        /// <summary>
        /// Cast to JIRAConnection in Execute. Binding any other type ends in the catch block.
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
        /// Matched against transition names, not resolution names, and compared in lower case. For
        /// example, "done" finds a transition named "Done".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Resolution")] // name in the properties pane
        [Description("Choose the resolution type.The activity tries to determine the corresponding transition ID automatically based on the specified resolution.")] //tooltip
        [Browsable(true)]
        [ShowDropDown(true)]
        [global::System.ComponentModel.Editor(
    typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.JiraIssueResolutionTypeEditor),
    typeof(global::System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)
)]
        public InArgument<string> Resolution { get; set; }

        /// <summary>
        /// When non-empty it takes priority over Resolution and is posted as-is, without checking
        /// it against the transitions currently available on the issue.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Transition")] // name in the properties pane
        [Description("Set the Transition for the Resolution. If this value is set, the specified resolution will not be taken into account.")] //tooltip
        [Browsable(true)]
        [ShowDropDown(true)]
        [global::System.ComponentModel.Editor(
    typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
    typeof(global::System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)
)]
        public InArgument<string> Transition { get; set; }

        #endregion


        #endregion

        /// <summary>
        /// Runs only when Enabled is "Yes". The transition id comes either from Transition or from
        /// a name lookup, then one POST is sent; failures go through the catch at the end.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    JIRAConnection connection = (JIRAConnection)Session.Get(context);


                    string transitionID = string.Empty;

                    // Starts as the explicit Transition value, or null if the argument is unbound.
                    // The name lookup below overwrites it only when that value is empty.
                    transitionID = Transition.Get(context);

                    string requestBody = "";

                    if (!string.IsNullOrEmpty(Transition.Get(context)))
                    {
                        requestBody = JsonConvert.SerializeObject(new TBody
                        {
                            Transition = new T
                            {
                                Id = transitionID
                            }
                        });
                    }
                    else if (!string.IsNullOrEmpty(Resolution.Get(context)) && string.IsNullOrEmpty(Transition.Get(context)) && string.IsNullOrEmpty(transitionID))
                    {
                        // A GET on the same transitions path that the POST uses later. It is
                        // reached only when Transition is empty and Resolution is not; the extra
                        // emptiness checks in the condition always hold at this point.
                        dynamic transitions = JsonConvert.DeserializeObject(connection.RunQuery(JIRAConnection.JiraResource.issue, $"{SpecifiedIssue.Get(context)}/transitions", null, "GET"));
                        // Expects a "transitions" array of objects that each have "name" and "id".
                        JArray transitionList = transitions.transitions;
                        foreach (var item in transitionList)
                        {
                            // Both sides are lower-cased, and the first match wins. For example,
                            // Resolution "In Progress" matches "in progress" and takes that
                            // entry's id.
                            if (item["name"].ToString().ToLower() == Resolution.Get(context).ToLower())
                            {
                                transitionID = item["id"].ToString();
                                break;
                            }
                        }

                        // No transition name matched. The exception text names the resolution as
                        // the cause and goes to the outer catch.
                        if (string.IsNullOrEmpty(transitionID))
                            throw new Exception("Could not find the transition ID based on the specified resolution! Please check the resolution value.");

                        requestBody = JsonConvert.SerializeObject(new TBody
                        {
                            Transition = new T
                            {
                                Id = transitionID
                            }
                        });
                    }


                    // If Transition and Resolution are both empty, neither branch ran, so
                    // requestBody is still "" here and an empty body is traced and posted.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Jira Requestbody", requestBody, context);
                    }


                    // The POST response is ignored. A failure is replaced by a fixed message, and
                    // the original exception is not attached to it.
                    try
                    {
                        connection.RunQuery(JIRAConnection.JiraResource.issue, $"{SpecifiedIssue.Get(context)}/transitions", requestBody, "POST");
                    }
                    catch
                    {
                        throw new Exception("Could not resolve the issue");
                    }






                    // The success note is traced only when TrackOutputs is "Yes". It is reached
                    // only when the POST did not throw.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "The issue has been resolved", context);
                    }




                }
                catch (Exception e)
                {
                    // Traces the combined exception and inner-exception text in every case. It
                    // throws a new exception with that text only when StopOnError is "Yes".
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
