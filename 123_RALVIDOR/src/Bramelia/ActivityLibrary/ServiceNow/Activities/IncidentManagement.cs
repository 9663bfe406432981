using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    /// <summary>
    /// Manage incidents in ServiceNow - create, update, get, or delete incidents.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png"), Designer(typeof(ServiceNowDesigner)), DisplayName("Manage Incident")]
    [CustomDescription("Create, update, get, or delete a ServiceNow incident with user-friendly form interface.")]
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ShowInToolbox(true)]
    public class IncidentManagement : RALVIDORActivityBase
    {
        public IncidentManagement()
        {
            // The designer starts with this sample body. It passes Create validation, so a Create
            // left unedited will submit it.
            IncidentData = @"{""short_description"":""Server not responding"",""urgency"":""3"",""impact"":""3"",""caller_id"":""user123""}";
        }

        #region Inputs
        /// <summary>
        /// Whether to use simple result output (only JSON with status and number for Create). Default: No.
        /// </summary>
        [Category("Input"), DisplayName("Simple Result Output")]
        [Description("If set to 'Yes', the Result output will only contain a minimal JSON with status and number for Create. If 'No', the full ServiceNow response is returned. Default: No.")]
        [Editor(typeof(YesNoEditor), typeof(DialogPropertyValueEditor))]
        public string SimpleResult { get; set; } = "No";
        /// <summary>
        /// The ServiceNow connection object to use for API communication. Obtained from Connect activity output.
        /// </summary>
        [Category("Connection"), RequiredArgument, DisplayName("Connection")]
        [Description("The ServiceNow connection object to use for API communication. This should be the output from a previous 'Connect to ServiceNow' activity. Example: Connect the output variable from your Connect activity, such as 'ServiceNowConnection'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// The action to perform on the incident (Create, Update, Get, Delete).
        /// </summary>
        [Category("Input"), RequiredArgument, DisplayName("Action")]
        [Description("The operation to perform on the incident. Options include: Create (create a new incident), Update (modify an existing incident), Get (retrieve an incident), or Delete (remove an incident). Each action requires different parameters to be set.")]
        public IncidentAction Action { get; set; }

        /// <summary>
        /// The incident ID (sys_id) for Get, Update, or Delete operations.
        /// </summary>
        [Category("Input"), DisplayName("Incident ID")]
        [Description("The incident identifier to retrieve, update, or delete. You can use either: 1) The unique system ID (sys_id) - a 32-character string like 'a9e9c33dc61122760072455df62663d2', or 2) The incident number like 'INC0010009'. Not required for Create actions. For Update/Delete operations, the system will automatically resolve incident numbers to sys_id internally.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IncidentId { get; set; }

        /// <summary>
        /// The incident data as JSON string. Click the designer button to use the form interface.
        /// </summary>
        [Category("Input"), DisplayName("Incident Data (Form)")]
        [Description("JSON string containing the incident fields to create or update. Click the button to open a user-friendly form interface for easier data entry. For Create operations, include fields like short_description, urgency, impact, etc. For Update, include only the fields you want to change.")]
        [Editor(typeof(IncidentFormEditor), typeof(DialogPropertyValueEditor))]
        public string IncidentData { get; set; }
        #endregion

        #region Outputs
        /// <summary>
        /// The result from the API call - complete incident record as JSON string.
        /// </summary>
        [Category("Output"), DisplayName("Result")]
        [Description("Contains the API response as a JSON string. For Create/Get operations, this includes the complete incident record with all fields. For Update operations, it includes the updated fields. For Delete operations, it contains a status message. You can extract specific values from this JSON for use in subsequent workflow steps.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }
        #endregion

        /// <summary>
        /// Executes the incident management operation.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When the step is disabled nothing runs, and Result is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the ServiceNow connection
                    ServiceNowClient snClient = Connection.Get(context) as ServiceNowClient;
                    // The "as" cast yields null both for an unset Connection and for an object of
                    // any other type, so both give this error.
                    if (snClient == null)
                    {
                        throw new Exception("Connection is not a valid ServiceNowClient object. Please use the output from 'Connect to ServiceNow'.");
                    }

                    // Get input values
                    var action = Action;
                    // An unset IncidentId gives null. Validation rejects that for Get, Update and
                    // Delete; Create never reads it.
                    var incidentId = IncidentId?.Get(context);
                    var data = IncidentData;
                    // A null value counts as "No". Any casing of "yes" turns the option on.
                    var simpleResult = (SimpleResult ?? "No").Equals("Yes", StringComparison.OrdinalIgnoreCase);

                    // Validate required parameters before making API calls
                    ValidateActionRequirements(action, incidentId, data);

                    // Handle JSON input - clean up any single quotes that might come from the designer
                    if (!string.IsNullOrEmpty(data) && data.StartsWith("'") && data.EndsWith("'"))
                    {
                        // Strips one pair of surrounding single quotes, so "'{"urgency":"2"}'"
                        // becomes {"urgency":"2"}. This runs after ValidateActionRequirements, so
                        // validation sees the quoted text.
                        data = data.Substring(1, data.Length - 2); // Remove single quotes
                    }

                    string responseString = null;

                    // Perform the action
                    switch (action)
                    {
                        case IncidentAction.Create:
                            responseString = snClient.MakeRequest("table/incident", HttpMethod.Post, data);
                            
                            // Track the created incident ID and data
                            TrackData("Created Incident", $"Data sent: {data}", context);
                            
                            try
                            {
                                var jsonResponse = JsonConvert.DeserializeObject<dynamic>(responseString);
                                // With Simple Result set, only a Create response is replaced by
                                // {"status":"success","number":...}, with an empty number if the
                                // response has none. Because of the else-if, the "New Incident ID"
                                // track entry is then skipped.
                                if (simpleResult && jsonResponse?.result != null)
                                {
                                    string incidentNumber = jsonResponse.result.number?.ToString() ?? "";
                                    responseString = JsonConvert.SerializeObject(new { status = "success", number = incidentNumber });
                                }
                                else if (jsonResponse?.result?.sys_id != null)
                                {
                                    // Extract the sys_id from the response and track it
                                    TrackData("New Incident ID", jsonResponse.result.sys_id.ToString(), context);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A response that cannot be parsed does not fail the step. Result
                                // still receives the raw response.
                                TrackData("Note", $"Could not extract incident ID from response: {ex.Message}", context);
                            }
                            break;

                        case IncidentAction.Get:
                            // For get operations, handle both sys_id and incident numbers
                            var getEndpoint = ResolveIncidentEndpoint(incidentId);
                            // For an incident number, this returns an array of matches, which the
                            // next call reduces to one record.
                            responseString = snClient.MakeRequest(getEndpoint, HttpMethod.Get);
                            
                            // Process the response to handle potential array results
                            responseString = ProcessIncidentResponse(responseString, incidentId, action, context);
                            
                            // Track the retrieved incident
                            TrackData("Retrieved Incident", $"Incident ID: {incidentId}", context);
                            
                            // Extract and track useful incident details
                            try
                            {
                                // After ProcessIncidentResponse, "result" is a single object on
                                // both the sys_id and the number path. Each field that is missing
                                // is logged as "N/A".
                                var jsonResponse = JsonConvert.DeserializeObject<dynamic>(responseString);
                                if (jsonResponse?.result != null)
                                {
                                    dynamic result = jsonResponse.result;
                                    string incidentNumber = result?.number != null ? result.number.ToString() : "N/A";
                                    string shortDescription = result?.short_description != null ? result.short_description.ToString() : "N/A";
                                    string state = result?.state != null ? result.state.ToString() : "N/A";
                                    string sysId = result?.sys_id != null ? result.sys_id.ToString() : "N/A";
                                    
                                    TrackData("Incident Details", $"Number: {incidentNumber}, Short Description: {shortDescription}, State: {state}, Sys ID: {sysId}", context);
                                }
                            }
                            catch (Exception ex)
                            {
                                TrackData("Note", $"Could not parse incident details: {ex.Message}", context);
                            }
                            break;

                        case IncidentAction.Update:
                            // Resolve incident number to sys_id if needed (same logic as Delete/Get)
                            string updateEndpoint;
                            // The length test alone is not enough to send the id to the lookup: a
                            // matching number is never 32 characters long. A 32-character id skips
                            // the lookup and goes directly into the record path.
                            if (incidentId.Length != 32 && IsValidIncidentNumber(incidentId))
                            {
                                // It's an incident number, need to resolve to sys_id
                                string queryEndpoint = $"table/incident?sysparm_query=number={incidentId}&sysparm_fields=sys_id&sysparm_limit=1";
                                var lookupResponse = snClient.MakeRequest(queryEndpoint, HttpMethod.Get);
                                
                                var jsonResponse = JsonConvert.DeserializeObject<dynamic>(lookupResponse);
                                // A missing or non-array "result" is reported as not found, the
                                // same as an empty array.
                                if (jsonResponse?.result != null && jsonResponse.result is JArray)
                                {
                                    JArray lookupResults = (JArray)jsonResponse.result;
                                    if (lookupResults.Count > 0)
                                    {
                                        string sysId = lookupResults[0]["sys_id"]?.ToString();
                                        if (!string.IsNullOrEmpty(sysId))
                                        {
                                            updateEndpoint = $"table/incident/{sysId}";
                                            // Track the resolution for debugging
                                            TrackData("Incident Resolution", $"Resolved incident number '{incidentId}' to sys_id '{sysId}' for update", context);
                                        }
                                        else
                                        {
                                            throw new Exception($"Could not resolve incident number '{incidentId}' to sys_id for update operation.");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception($"No incident found with number '{incidentId}' for update operation.");
                                    }
                                }
                                else
                                {
                                    throw new Exception($"No incident found with number '{incidentId}' for update operation.");
                                }
                            }
                            else
                            {
                                // It's already a sys_id or other format
                                updateEndpoint = $"table/incident/{incidentId}";
                            }
                            
                            // .NET Framework 4.8 has no HttpMethod.Patch property, so the verb is
                            // built from its name. PATCH changes only the fields present in data.
                            responseString = snClient.MakeRequest(updateEndpoint, new HttpMethod("PATCH"), data);
                            
                            // Track the updated incident
                            TrackData("Updated Incident", $"Incident ID: {incidentId}, Data sent: {data}", context);
                            
                            try
                            {
                                // Validate update response and track results
                                var jsonResponse = JsonConvert.DeserializeObject<dynamic>(responseString);
                                // Tracking only; the parse result does not change Result, which
                                // keeps the PATCH response.
                                if (jsonResponse?.result != null)
                                {
                                    dynamic result = jsonResponse.result;
                                    string incidentNumber = result?.number != null ? result.number.ToString() : "N/A";
                                    string sysId = result?.sys_id != null ? result.sys_id.ToString() : "N/A";
                                    
                                    TrackData("Update Successful", $"Updated incident {incidentId} (Number: {incidentNumber}, Sys ID: {sysId})", context);
                                }
                            }
                            catch (Exception ex)
                            {
                                TrackData("Note", $"Could not validate update response: {ex.Message}", context);
                            }
                            break;

                        case IncidentAction.Delete:
                            // If IncidentId contains an incident number instead of sys_id, we need to resolve it first
                            string endpoint;
                            if (incidentId.Length != 32 && IsValidIncidentNumber(incidentId))
                            {
                                // It's an incident number, need to resolve to sys_id
                                string queryEndpoint = $"table/incident?sysparm_query=number={incidentId}&sysparm_fields=sys_id,number&sysparm_limit=1";
                                var lookupResponse = snClient.MakeRequest(queryEndpoint, HttpMethod.Get);
                                
                                var jsonResponse = JsonConvert.DeserializeObject<dynamic>(lookupResponse);
                                if (jsonResponse?.result != null && jsonResponse.result is JArray)
                                {
                                    JArray lookupResults = (JArray)jsonResponse.result;
                                    if (lookupResults.Count > 0)
                                    {
                                        string sysId = lookupResults[0]["sys_id"]?.ToString();
                                        if (!string.IsNullOrEmpty(sysId))
                                        {
                                            endpoint = $"table/incident/{sysId}";
                                            // Track the resolution for debugging
                                            TrackData("Incident Resolution", $"Resolved incident number '{incidentId}' to sys_id '{sysId}' for deletion", context);
                                        }
                                        else
                                        {
                                            throw new Exception($"Could not resolve incident number '{incidentId}' to sys_id for delete operation.");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception($"No incident found with number '{incidentId}' for delete operation.");
                                    }
                                }
                                else
                                {
                                    throw new Exception($"No incident found with number '{incidentId}' for delete operation.");
                                }
                            }
                            else
                            {
                                // It's already a sys_id or other format
                                endpoint = $"table/incident/{incidentId}";
                            }
                            
                            responseString = snClient.MakeRequest(endpoint, HttpMethod.Delete);
                            
                            // Track the deleted incident
                            TrackData("Deleted Incident", $"Incident ID: {incidentId}", context);
                            
                            // If no response content, provide a success message
                            if (string.IsNullOrEmpty(responseString) || responseString.Trim() == "{}")
                            {
                                responseString = $"{{\"status\":\"success\",\"message\":\"Incident {incidentId} successfully deleted\"}}";
                                TrackData("Delete Successful", $"Incident {incidentId} was successfully deleted", context);
                            }
                            break;
                    }

                    // Set the output
                    Result.Set(context, responseString);

                    // Track the outputs
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The full response is logged only when output tracking is on, regardless
                        // of the Simple Result setting.
                        TrackData("API Response", responseString, context);
                    }
                }
                catch (Exception e)
                {
                    // The message includes the inner exception's full ToString text, stack trace
                    // included, when one exists.
                    string errMess = $"An error has occurred. The error is \"{e.Message}\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errMess += $"\nAdditional error info: \"{e.InnerException}\"";
                    }
                    TrackData("Error", errMess, context);

                    // When Stop On Error is not "Yes", the error is only tracked. The workflow
                    // then continues with Result unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMess);
                    }
                }
            }
        }

        /// <summary>
        /// Validates that required parameters are provided before making API calls.
        /// </summary>
        /// <param name="action">The incident action being performed</param>
        /// <param name="incidentId">The incident ID parameter</param>
        /// <param name="incidentData">The incident data parameter</param>
        private void ValidateActionRequirements(IncidentAction action, string incidentId, string incidentData)
        {
            switch (action)
            {
                case IncidentAction.Create:
                    // Whitespace around an empty object still counts as empty: " {} " is rejected,
                    // but "{ }" is not.
                    if (string.IsNullOrEmpty(incidentData) || incidentData.Trim() == "{}")
                    {
                        throw new Exception("Incident data is required for Create action. Please use the form interface to enter incident details.");
                    }
                    break;

                case IncidentAction.Get:
                    if (string.IsNullOrEmpty(incidentId))
                    {
                        throw new Exception("Incident ID is required for Get action. Please provide either the sys_id (32-character string) or the incident number (e.g., INC0010009) of the incident to retrieve.");
                    }
                    // Validate that it's either a proper sys_id (32 chars) or looks like an incident number
                    if (incidentId.Length != 32 && !IsValidIncidentNumber(incidentId))
                    {
                        throw new Exception($"Invalid Incident ID format. Expected either a 32-character sys_id (e.g., 'a9e9c33dc61122760072455df62663d2') or an incident number (e.g., 'INC0010009'), got '{incidentId}' ({incidentId.Length} characters).");
                    }
                    break;

                case IncidentAction.Update:
                    if (string.IsNullOrEmpty(incidentId))
                    {
                        throw new Exception("Incident ID is required for Update action. Please provide either the sys_id (32-character string) or the incident number (e.g., INC0010009) of the incident to update.");
                    }
                    if (incidentId.Length != 32 && !IsValidIncidentNumber(incidentId))
                    {
                        throw new Exception($"Invalid Incident ID format. Expected either a 32-character sys_id (e.g., 'a9e9c33dc61122760072455df62663d2') or an incident number (e.g., 'INC0010009'), got '{incidentId}' ({incidentId.Length} characters).");
                    }
                    // The id is checked before the data, so a missing id is reported first when
                    // both are missing.
                    if (string.IsNullOrEmpty(incidentData) || incidentData.Trim() == "{}")
                    {
                        throw new Exception("Incident data is required for Update action. Please use the form interface to enter the fields to update.");
                    }
                    break;

                case IncidentAction.Delete:
                    if (string.IsNullOrEmpty(incidentId))
                    {
                        throw new Exception("Incident ID is required for Delete action. Please provide either the sys_id (32-character string) or the incident number (e.g., INC0010009) of the incident to delete.");
                    }
                    // Validate that it's either a proper sys_id (32 chars) or looks like an incident number
                    if (incidentId.Length != 32 && !IsValidIncidentNumber(incidentId))
                    {
                        throw new Exception($"Invalid Incident ID format. Expected either a 32-character sys_id (e.g., 'a9e9c33dc61122760072455df62663d2') or an incident number (e.g., 'INC0010009'), got '{incidentId}' ({incidentId.Length} characters).");
                    }
                    break;
            }
        }

        /// <summary>
        /// Determines if a string looks like a ServiceNow incident number.
        /// </summary>
        /// <param name="incidentId">The string to check</param>
        /// <returns>True if it looks like an incident number, false otherwise</returns>
        private bool IsValidIncidentNumber(string incidentId)
        {
            if (string.IsNullOrEmpty(incidentId))
                return false;

            // ServiceNow incident numbers typically follow pattern: INC followed by digits
            // Examples: INC0010009, INC0000001, etc.
            return System.Text.RegularExpressions.Regex.IsMatch(incidentId, @"^[A-Z]{3,4}\d{6,10}$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Resolves incident ID to appropriate API endpoint.
        /// If it's a sys_id (32 chars), use direct endpoint.
        /// If it's an incident number, we need to query by number to get sys_id first.
        /// </summary>
        /// <param name="incidentId">The incident identifier (sys_id or incident number)</param>
        /// <returns>The API endpoint to use</returns>
        private string ResolveIncidentEndpoint(string incidentId)
        {
            // Execute validates the id before calling this, so only a 32-character id or a
            // number-shaped id reaches here. The two never overlap: the number pattern allows at
            // most 4 letters and 10 digits, which is 14 characters.
            if (incidentId.Length == 32)
            {
                // It's already a sys_id, use the direct endpoint
                return $"table/incident/{incidentId}";
            }
            else if (IsValidIncidentNumber(incidentId))
            {
                // It's an incident number, we need to query for the sys_id
                // Use query endpoint to find the incident by number
                return $"table/incident?sysparm_query=number={incidentId}&sysparm_limit=1";
            }
            else
            {
                // Fallback: assume it's a sys_id with different length (shouldn't normally happen)
                return $"table/incident/{incidentId}";
            }
        }

        /// <summary>
        /// Processes the response from incident queries, handling both direct records and arrays.
        /// </summary>
        /// <param name="response">The raw response string</param>
        /// <param name="originalIncidentId">The original incident ID used for the query</param>
        /// <param name="action">The action being performed</param>
        /// <param name="context">The activity context</param>
        /// <returns>Processed response string</returns>
        private string ProcessIncidentResponse(string response, string originalIncidentId, IncidentAction action, NativeActivityContext context)
        {
            try
            {
                var jsonResponse = JsonConvert.DeserializeObject<dynamic>(response);
                
                // Check if the result is an array (happens when using sysparm_query)
                if (jsonResponse?.result != null && jsonResponse.result is Newtonsoft.Json.Linq.JArray)
                {
                    var resultArray = (Newtonsoft.Json.Linq.JArray)jsonResponse.result;
                    
                    if (resultArray.Count == 0)
                    {
                        throw new Exception($"No incident found with number '{originalIncidentId}'. Please verify the incident number exists in ServiceNow.");
                    }
                    else if (resultArray.Count > 1)
                    {
                        throw new Exception($"Multiple incidents found with number '{originalIncidentId}'. This should not happen - please contact your ServiceNow administrator.");
                    }
                    else
                    {
                        // Extract the single incident from the array and restructure the response
                        var incidentRecord = resultArray[0];
                        
                        // Track the resolution for debugging
                        string sysId = incidentRecord["sys_id"]?.ToString();
                        TrackData("Incident Resolution", $"Resolved incident number '{originalIncidentId}' to sys_id '{sysId}'", context);
                        
                        // Re-wraps the single record as {"result": record}, so a Get by number
                        // gives the same shape as a Get by sys_id. The details parsing after this
                        // call relies on that shape for both paths.
                        return JsonConvert.SerializeObject(new { result = incidentRecord });
                    }
                }
                
                // Return original response if it's already in the expected format
                return response;
            }
            catch (Exception ex)
            {
                // Every failure in here ends up in Execute's outer catch with the incident id in
                // the message, including the zero-match and multiple-match cases thrown above.
                throw new Exception($"Error processing incident response for '{originalIncidentId}': {ex.Message}");
            }
        }
    }
}
