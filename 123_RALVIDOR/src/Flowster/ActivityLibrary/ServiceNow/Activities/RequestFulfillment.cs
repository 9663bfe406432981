/*
 * Runs a workflow step that creates, reads or updates ServiceNow requested items in the
 * sc_req_item table. A new instance starts with a sample JSON body in RequestData. Execute takes
 * the client from an earlier connect step and maps Action to a path and HTTP verb. It sends
 * RequestData as the body for Create and Update. The response text goes to Result and is tracked
 * when TrackOutputs is Yes. Errors are tracked and rethrown only when StopOnError is Yes.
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
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png")]
    [CustomDescription("Create, update, or get a ServiceNow service request.")]
    [Designer(typeof(ServiceNowDesigner))]
    [DisplayName("Manage Service Request")]
    [ShowInToolbox(true)]
    public class RequestFulfillment : RALVIDORActivityBase
    {
        /// <summary>
        /// Gives each new activity a sample RequestData holding cat_item, quantity and a variables
        /// object, so the form editor opens with those fields filled in.
        /// </summary>
        public RequestFulfillment()
        {
           // Because RequestData is a plain property, Create posts this sample JSON unchanged
           // unless it is edited in the designer.
           this.RequestData = @"{""cat_item"":""e212c647db2a0200d10c6bea489619c4"",""quantity"":""1"",""variables"":{""user_name"":""John Doe"",""department"":""IT""}}";
        }

        [Category("Connection")]
        [Description("The ServiceNow connection object to use for API communication. This should be the output from a previous 'Connect to ServiceNow' activity. Example: Connect the output variable from your Connect activity, such as 'ServiceNowConnection'.")]
        [DisplayName("Connection")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> Connection { get; set; }

        [Category("Input")]
        [Description("The operation to perform on service requests. Options include: Create (submit a new service request), Update (modify an existing request), or Get (retrieve details of a specific request). Each action type requires different parameters.")]
        [DisplayName("Action")]
        [RequiredArgument]
        public ServiceRequestAction Action { get; set; }

        [Category("Input")]
        [Description("The unique system ID (sys_id) of the service request item to retrieve or update. Required for Get and Update actions, not needed for Create. This is a 32-character alphanumeric string like 'a9e9c33dc61122760072455df62663d2'. You can obtain this ID from a previous Get or Create operation.")]
        [DisplayName("Request Item ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> RequestItemId { get; set; }

        [Category("Input")]
        [Description("JSON string containing the service request fields for creation or update. Click the button to open a user-friendly form interface for easier data entry. Typische Felder: cat_item, quantity, variables, etc.")]
        [DisplayName("Request Data (Form)")]
        [Editor(typeof(ParameterEditors.RequestFormEditor), typeof(DialogPropertyValueEditor))]
        public string RequestData { get; set; }

        [Category("Output")]
        [Description("Contains the API response as a JSON string. For Create and Get operations, this includes the complete request item record with all fields. For Update operations, it includes confirmation of the update and the modified fields. The response contains useful information like request number, state, and assigned fulfillment group.")]
        [DisplayName("Result")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes string skips the request, the tracking and the
            // Result assignment.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A missing connection and an object of the wrong type both become null here,
                    // and the check below raises the same error for both.
                    var client = Connection.Get(context) as ServiceNowClient;
                    if (client == null)
                    {
                        throw new Exception("Connection is not a valid ServiceNowClient object. Please use the output from 'Connect to ServiceNow'.");
                    }

                    var action = Action;
                    var requestItemId = RequestItemId.Get(context);
                    var requestData = RequestData;

                    string result = null;

                    // Paths in this activity start with api/now/table/sc_req_item; e.g. Get with
                    // id r1 requests api/now/table/sc_req_item/r1, and an Action with no case
                    // leaves result null.
                    switch (action)
                    {
                        case ServiceRequestAction.Create:
                            result = client.MakeRequest("api/now/table/sc_req_item", HttpMethod.Post, requestData);
                            break;
                        case ServiceRequestAction.Get:
                            result = client.MakeRequest($"api/now/table/sc_req_item/{requestItemId}", HttpMethod.Get, null);
                            break;
                        case ServiceRequestAction.Update:
                            // Update sends requestData with PATCH to the item's own path, the same
                            // path Get reads from.
                            result = client.MakeRequest($"api/now/table/sc_req_item/{requestItemId}", new HttpMethod("PATCH"), requestData);
                            break;
                    }

                    // The returned text is stored as-is; callers pull fields such as the request
                    // number out of the JSON themselves.
                    Result.Set(context, result);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Result", result, context);
                    }
                }
                catch (Exception e)
                {
                    // The inner exception's ToString output, with its stack trace, is added to the
                    // message when it is present.
                    string detail = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        detail = detail + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    // The error is tracked under an empty name before StopOnError is checked, so
                    // it is logged either way.
                    TrackData("", detail, context);
                    // Only the detail string is carried in the new Exception, so the original
                    // exception type is lost to the caller.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(detail);
                }
            }
        }
    }
}
