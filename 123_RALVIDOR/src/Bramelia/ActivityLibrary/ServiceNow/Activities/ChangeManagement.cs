/*
 * Creates, reads or updates a ServiceNow change request through the table path
 * table/change_request. It uses a ServiceNowClient passed in from the connect activity. Execute
 * runs only when Enabled is Yes. It validates the connection, maps Action to POST, GET or PATCH,
 * and sends ChangeData as the body for writes. The response string goes to Result. Failures are
 * tracked as one message and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net.Http;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    /// <summary>
    /// Same toolbox path, designer and icon as the other ServiceNow activities, so they appear
    /// grouped together.
    /// </summary>
    [Designer(typeof(ServiceNowDesigner))]
    [DisplayName("Manage Change Request")]
    [CustomDescription("Create, update, or get a ServiceNow change request.")]
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png")]
    [ShowInToolbox(true)]
    public class ChangeManagement : RALVIDORActivityBase
    {
        /// <summary>
        /// The sample JSON shows the shape of a change request body. It is sent as is if the user
        /// leaves it unchanged and runs Create or Update.
        /// </summary>
        public ChangeManagement()
        {
            // Beispiel f�r vorausgef�llte Change-Daten
            ChangeData = "{\"type\":\"standard\",\"category\":\"Hardware\",\"short_description\":\"Server RAM upgrade\",\"description\":\"Upgrade RAM on application servers\",\"risk\":\"3\",\"impact\":\"3\"}";
        }

        /// <summary>
        /// Accepts any object; only a ServiceNowClient gets past the cast in Execute.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [System.ComponentModel.Description("The ServiceNow connection object to use for API communication. This should be the output from a previous 'Connect to ServiceNow' activity. Example: Connect the output variable from your Connect activity, such as 'ServiceNowConnection'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Chosen in the designer as a fixed value; it cannot be driven by a workflow variable.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Action")]
        [System.ComponentModel.Description("The operation to perform on change requests. Options include: Create (submit a new change request), Update (modify an existing change request's details), or Get (retrieve details about a specific change request). Each action type has different parameter requirements.")]
        public ChangeAction Action { get; set; }

        /// <summary>
        /// Marked required, yet Create never reads it into the request. For Get and Update it is
        /// appended to the path, so an empty value yields table/change_request/ with a trailing
        /// slash.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Change Request ID")]
        [System.ComponentModel.Description("The unique system ID (sys_id) of the change request to retrieve or update. Required for Get and Update actions, not needed for Create. This is a 32-character alphanumeric string like 'a9e9c33dc61122760072455df62663d2'. You can obtain this ID from a previous Get or Create operation.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ChangeRequestId { get; set; }

        /// <summary>
        /// A literal string set through ChangeFormEditor and used directly as the HTTP body; no
        /// JSON parsing happens in this class.
        /// </summary>
        [Category("Input")]
        [DisplayName("Change Data (Form)")]
        [System.ComponentModel.Description("JSON string containing the change request fields for creation or update. Click the button to open a user-friendly form interface for easier data entry. For Create, include fields like type, category, short_description, and description. For Update, include only the fields you want to change.")]
        [Editor(typeof(ChangeFormEditor), typeof(DialogPropertyValueEditor))]
        public string ChangeData { get; set; }

        /// <summary>
        /// Holds the unparsed response from MakeRequest, or null when no case of the switch
        /// matched.
        /// </summary>
        [Category("Output")]
        [DisplayName("Result")]
        [System.ComponentModel.Description("Contains the API response as a JSON string. For Create and Get operations, this includes the complete change request record with all fields such as change number, state, and approval information. For Update operations, it includes confirmation of the update and the modified fields. You can extract specific values from this JSON in subsequent workflow steps.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        /// <summary>
        /// Builds one Table API request from Action and the inputs, then publishes the response.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns at once without touching Result or tracking.
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Verbindung pr�fen
                    ServiceNowClient serviceNowClient = Connection.Get(context) as ServiceNowClient;
                    // A null here covers both a missing connection and a value of the wrong type,
                    // and both fail with the same message.
                    if (serviceNowClient == null)
                    {
                        throw new Exception("Connection is not a valid ServiceNowClient object. Please use the output from 'Connect to ServiceNow'.");
                    }

                    // Aktionen ausf�hren
                    var action = Action;
                    // Read for every action, including Create where it is ignored.
                    var changeRequestId = ChangeRequestId.Get(context);
                    var changeData = ChangeData;
                    string result = null;

                    // Action values other than Create, Get and Update fall through with result
                    // still null.
                    switch (action)
                    {
                        case ChangeAction.Create:
                            // Creating posts to the table collection rather than to a record path.
                            result = serviceNowClient.MakeRequest("table/change_request", HttpMethod.Post, changeData);
                            break;
                        case ChangeAction.Get:
                            // The sys_id is interpolated unchanged, for example
                            // table/change_request/a1b2 for the ID a1b2.
                            result = serviceNowClient.MakeRequest($"table/change_request/{changeRequestId}", HttpMethod.Get, null);
                            break;
                        case ChangeAction.Update:
                            // HttpMethod is constructed from the verb string; the body carries
                            // only what ChangeData holds.
                            result = serviceNowClient.MakeRequest($"table/change_request/{changeRequestId}", new HttpMethod("PATCH"), changeData);
                            break;
                    }

                    // Ergebnis setzen
                    Result.Set(context, result);

                    // Debug-Ausgabe
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The response is tracked only on request; Result has already been
                        // assigned above.
                        TrackData("Result", result, context);
                    }
                }
                catch (Exception ex)
                {
                    // Wraps the message in quotes after a fixed prefix, so every tracked error
                    // starts the same way.
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message + "\"";
                    // Adds the full inner exception text on a new line when one exists.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException + "\"";
                    }

                    // The tracking key is empty for errors, which sets them apart from the
                    // "Result" entry.
                    TrackData("", errorMessage, context);

                    // When StopOnError is not Yes, the activity completes normally and Result
                    // stays unset if the failure came before the assignment.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }
    }
}
