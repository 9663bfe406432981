/*
 * Looks up a pending approval on a JIRA Service Desk request and returns its id. Execute GETs the
 * request's approval list through the connection and places the raw JSON in JsonOutput. It then
 * walks the "values" array for the first entry whose finalDecision is "pending" and, if Name is
 * given, whose name equals Name exactly. The first such entry's id is written to ApprovalId. If no
 * entry matches, ApprovalId is not set by this activity, and a note is traced only when
 * TrackOutputs is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Newtonsoft.Json;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using Newtonsoft.Json.Linq;
using System.Activities.Presentation.Model;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using RALVIDOR.Flowster.ActivityLibrary.Jira.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA.JIRAConnection;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    [CustomDescription("Get Jira Servicedesk Approval")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Approval")]
    [Designer(typeof(GetIssuesDesigner))]
    public sealed class GetApproval : RALVIDORActivityBase
    {
        public GetApproval() { }

        #region Parameters

        #region REQUIRED ARGUMENTS

        /// <summary>
        /// Cast to JIRAConnection in Execute. A value of any other type ends in the catch block.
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
        /// Inserted into "request/{value}/approval" under the service desk resource. For example,
        /// ABC-12 gives request/ABC-12/approval.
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
        /// Compared with each approval's name by exact, case-sensitive string equality. When it is
        /// empty or unbound, the first pending approval is taken whatever its name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Approval Name")] // name in the properties pane
        [Description("name of the approval request you are looking for.")] //tooltip
        [Browsable(true)]
        [ShowDropDown(true)]
        [global::System.ComponentModel.Editor(
            typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)
        )]
        public InArgument<string> Name { get; set; }

        #endregion

        #region Read-Only

        /// <summary>
        /// Holds the whole response text unchanged, including approvals that are not pending.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output as JSON")] // name in the properties pane
        [Description("Output result as json.")] //tooltip
        [ShowDropDown(true)]
        [global::System.ComponentModel.Editor(
            typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(global::System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)
        )]
        public OutArgument<string> JsonOutput { get; set; }

        /// <summary>
        /// Written only when a matching pending approval is found. An id that does not parse as an
        /// int is still written, as 0.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Approval Id")] // name in the properties pane
        [Description("Outputs the id of the approval")] //tooltip
        [ShowDropDown(true)]
        [global::System.ComponentModel.Editor(
            typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(global::System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)
        )]
        public OutArgument<int> ApprovalId { get; set; }
        #endregion

        #endregion

        /// <summary>
        /// Runs only when Enabled is "Yes". Any exception, from the request or from reading the
        /// JSON, is handled by the outer catch according to StopOnError.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    JIRAConnection connection = (JIRAConnection)Session.Get(context);

                    string result = "";

                    // Any failure of the request is replaced by a fixed message. The caught
                    // exception is not attached, so the outer catch reports only that fixed text.
                    try
                    {
                        result = connection.RunQuery(JiraResource.servicedeskapi, $"request/{SpecifiedIssue.Get(context)}/approval", null, "GET");
                    }
                    catch
                    {
                        throw new Exception("Could not resolve the issue.");
                    }

                    // Set before parsing, so the raw response is already assigned even if reading
                    // "values" or an entry's fields throws later.
                    JsonOutput.Set(context, result);

                    dynamic _deserializedObject = JsonConvert.DeserializeObject(result);

                    // When this member is null or empty, both the search and the not-found message
                    // are skipped, so no note about a missing approval is traced.
                    JArray item = _deserializedObject.values;

                    bool found = false;

                    if (item != null && item.Count > 0)
                    {
                        foreach (var obj in item)
                        {
                            // Only entries whose finalDecision reads exactly "pending" are
                            // considered; approvals that are already decided are passed over.
                            if (obj["finalDecision"].ToString() == "pending")
                            {
                                // Name is read again for each pending entry. A non-empty value
                                // switches the loop to matching by name.
                                if (!string.IsNullOrEmpty(Name.Get(context)))
                                {
                                    if (obj["name"].ToString() == Name.Get(context))
                                    {
                                        int id;

                                        // The TryParse result is ignored. If the id text is not an
                                        // integer, id stays 0 and that 0 is still output as a
                                        // match.
                                        Int32.TryParse(obj["id"].ToString(), out id);

                                        ApprovalId.Set(context, id);

                                        found = true;

                                        // Stops at the first hit, so with two pending approvals of
                                        // the same name the one earlier in the array wins.
                                        break;
                                    }

                                }
                                else
                                {
                                    // No name filter applies here, so the first pending approval
                                    // in array order is chosen.
                                    int id;

                                    Int32.TryParse(obj["id"].ToString(), out id);

                                    ApprovalId.Set(context, id);

                                    found = true;

                                    break;
                                }

                            }
                        }

                        // Not finding a match is reported only through tracing. With TrackOutputs
                        // off, the activity finishes silently and ApprovalId keeps whatever value
                        // it had.
                        if (!found)
                        {
                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "No pending approval process found.", context);
                            }
                        }
                    }







                    // The full response is traced again, apart from JsonOutput, whether or not a
                    // match was found.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Result", result, context);
                    }
                }
                catch (Exception e)
                {
                    // Builds one message from the exception and, if present, its inner exception.
                    // The message is always traced, and the activity throws only when StopOnError
                    // is "Yes".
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
