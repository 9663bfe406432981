/*
 * Runs a workflow step that creates, reads or updates records in the ServiceNow problem table.
 * Execute takes the client produced by an earlier connect step, turns Action into a path and HTTP
 * verb, and sends ProblemData as the body where one is needed. The raw response string is stored
 * in Result and tracked when TrackOutputs is Yes. Failures are tracked as text and rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    /// <summary>
    /// The toolbox path, icon and designer here match the other ServiceNow activities, so this one
    /// appears next to them in the designer.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png")]
    [CustomDescription("Create, update, or get a ServiceNow problem.")]
    [Designer(typeof(ServiceNowDesigner))]
    [DisplayName("Manage Problem")]
    [ShowInToolbox(true)]
    public class ProblemManagement : RALVIDORActivityBase
    {
        [Category("Connection")]
        [Description("The ServiceNow connection object to use for API communication. This should be the output from a previous 'Connect to ServiceNow' activity. Example: Connect the output variable from your Connect activity, such as 'ServiceNowConnection'.")]
        [DisplayName("Connection")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> Connection { get; set; }

        [Category("Input")]
        [Description("The operation to perform on problems. Options include: Create (create a new problem record), Update (modify an existing problem record), or Get (retrieve a specific problem by ID). Each action type has different parameter requirements.")]
        [DisplayName("Action")]
        [RequiredArgument]
        public ProblemAction Action { get; set; }

        [Category("Input")]
        [Description("The unique system ID (sys_id) of the problem to retrieve or update. Required for Get and Update actions, not needed for Create. This is a 32-character alphanumeric string like 'a9e9c33dc61122760072455df62663d2'. You can obtain this from a previous Get or Create operation.")]
        [DisplayName("Problem ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> ProblemId { get; set; }

        [Category("Input")]
        [Description("JSON string containing the problem record fields for creation or update. Click the button to open a user-friendly form interface for einfachere Dateneingabe. Typische Felder: short_description, description, impact, urgency, category, etc.")]
        [DisplayName("Problem Data (Form)")]
        [Editor(typeof(ParameterEditors.ProblemFormEditor), typeof(DialogPropertyValueEditor))]
        public string ProblemData { get; set; }

        [Category("Output")]
        [Description("Contains the API response as a JSON string. For Create and Get operations, this includes the complete problem record with all fields. For Update operations, it includes confirmation of the update and the modified fields. You can extract specific values from this JSON for use in subsequent workflow steps.")]
        [DisplayName("Result")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the Yes string the whole body is skipped: no request, no
            // tracking, and Result keeps its unset value.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null connection and a wrong object type both end up as null here, and both
                    // raise the same exception, which the catch below handles.
                    var client = Connection.Get(context) as ServiceNowClient;
                    if (client == null)
                    {
                        throw new Exception("Connection is not a valid ServiceNowClient object. Please use the output from 'Connect to ServiceNow'.");
                    }

                    var action = Action;
                    var problemId = ProblemId.Get(context);
                    var problemData = ProblemData;

                    string result = null;

                    // For example, Get with problemId xyz requests table/problem/xyz with no body;
                    // if Action matches no case, result stays null and null is written to Result.
                    switch (action)
                    {
                        case ProblemAction.Create:
                            result = client.MakeRequest("table/problem", HttpMethod.Post, problemData);
                            break;
                        case ProblemAction.Get:
                            result = client.MakeRequest($"table/problem/{problemId}", HttpMethod.Get, null);
                            break;
                        case ProblemAction.Update:
                            // PATCH goes to the same per-record path as Get, carrying problemData
                            // as the body.
                            result = client.MakeRequest($"table/problem/{problemId}", new HttpMethod("PATCH"), problemData);
                            break;
                    }

                    // Result gets exactly the text MakeRequest returned, with no checking that it
                    // holds JSON.
                    Result.Set(context, result);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Result", result, context);
                    }
                }
                catch (Exception e)
                {
                    // The inner exception is added through ToString, so its stack trace ends up in
                    // the tracked detail as well.
                    string detail = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        detail = detail + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    // Tracking happens first, so the error is recorded whether or not StopOnError
                    // then ends the workflow.
                    TrackData("", detail, context);
                    // Only the detail string survives in the rethrown Exception; the original
                    // exception object is dropped.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(detail);
                }
            }
        }
    }
}
