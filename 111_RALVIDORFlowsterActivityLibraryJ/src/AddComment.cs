/*
 * Posts one comment to an existing JIRA issue from inside a workflow. Execute takes the connection
 * object produced by an earlier connect activity and serializes the comment text into a JSON body.
 * It then POSTs that body to the issue's comment path through the connection's RunQuery. Nothing
 * happens unless the inherited Enabled setting is "Yes". Request and response are traced only when
 * TrackOutputs is "Yes". Errors are always logged and are rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Newtonsoft.Json;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using System.ComponentModel;
using System.Dynamic;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    [CustomDescription("Add a comment to an issue")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Add Comment")]
    [Designer(typeof(UpdateIssueDesigner))]
    public sealed class AddComment : RALVIDORActivityBase
    {
        public AddComment() { }

        #region Parameters

        #region REQUIRED ARGUMENTS

        /// <summary>
        /// Typed as object so any workflow value can be bound here. Execute casts it to
        /// JIRAConnection, so binding anything else fails at run time and ends in the catch block.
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

        #region OPTIONAL ARGUMENTS

        /// <summary>
        /// Not marked RequiredArgument, so it can be left unbound and read as null when the body is
        /// built.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Comment")] // name in the properties pane
        [Description("Enter a comment for the selected issue.")] //tooltip
        [Browsable(true)]
        [ShowDropDown(true)]
        [global::System.ComponentModel.Editor(
            typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)
        )]
        public InArgument<string> JiraComment { get; set; }

        /// <summary>
        /// Used verbatim as the first part of the relative path, so it must be a bare issue key or
        /// id with no slashes of its own.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Issue Key Or ID")] // name in the properties pane
        [Description("Specify the key or the id for the issue to be updated")] //tooltip
        [Browsable(true)]
        [ShowDropDown(true)]
        [global::System.ComponentModel.Editor(
            typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)
        )]
        public InArgument<string> IssueKeyOrId { get; set; } // Name in workflow designer

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Each inherited switch is compared against the string form of YesNo.Yes. Any other
        /// Enabled value makes the activity finish without contacting JIRA.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {


                    JIRAConnection connection = (JIRAConnection)Session.Get(context);


                    // The Comment object's body member carries the text. The resulting JSON string
                    // is both traced and sent, so the trace shows exactly what was posted.
                    var requestBody = JsonConvert.SerializeObject(new Comment { body = JiraComment.Get(context) });

                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Jira Requestbody", requestBody, context);
                    }

                    // For an issue key of ABC-12 this gives "ABC-12/comment", which RunQuery
                    // places under the issue resource.
                    string relativePath = IssueKeyOrId.Get(context) + "/comment";

                    // The response text is kept only for tracing; it is not parsed or checked, so
                    // success here means only that RunQuery did not throw.
                    var response = connection.RunQuery(JIRAConnection.JiraResource.issue, relativePath, requestBody, "POST");

                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Jira Respone", response, context);
                    }

                    // Recorded whatever TrackOutputs is set to, but only reached when the cast and
                    // the request above both completed without an exception.
                    TrackData("Jira comment", "successfully added", context);




                }
                catch (Exception e)
                {
                    // Every failure in the try block arrives here, including a bad Session cast
                    // and a failed request. The message wraps the exception text in quotes.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    // The full ToString of the inner exception is appended, so the logged text can
                    // include its stack trace.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // Tracked with an empty label before the StopOnError check, so the failure is
                    // recorded even when the workflow goes on.
                    TrackData("", message, context);

                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the message string; the caught exception
                        // is not attached as its inner exception.
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
