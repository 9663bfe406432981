/*
 * Runs one ServiceNow workflow operation per execution through a connected client. The WorkflowId,
 * Action and WorkflowInstanceId arguments are merged with values read from the JSON in Payload,
 * and a non-null argument wins over the Payload value. The action then picks the endpoint path,
 * the HTTP verb and whether a body is sent. The raw response text goes to Result, and status and
 * sys_id under its result object fill the two other outputs. Nothing runs unless the inherited
 * Enabled flag is Yes, and errors are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png")]
    [Designer(typeof(ServiceNowDesigner))]
    [DisplayName("Execute Workflow Automation")]
    [CustomDescription("Executes a custom workflow or scripted REST API.")]
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ShowInToolbox(true)]
    public class WorkflowAutomation : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object, so the designer accepts any value; Execute casts it to ServiceNowClient
        /// and throws when the cast yields null.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("The ServiceNow connection object to use for API communication. This should be obtained from the 'Connect to ServiceNow' activity output. Example: Use the variable created from the Connect activity like 'ServiceNowConnection'.")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Used only by the start endpoint and the fallback endpoint for unknown actions; when the
        /// argument is null, workflow_id from Payload is used.
        /// </summary>
        [Category("Workflow")]
        [DisplayName("Workflow ID")]
        [Description("Die ID des ServiceNow Workflows, der ausgeführt werden soll. Beispiel: 'incident_approval' oder 'change_approval'. Wird automatisch aus der Workflow-Konfiguration übernommen.")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> WorkflowId { get; set; }

        /// <summary>
        /// DefaultValue only affects the designer; at run time a null argument falls back to the
        /// Payload action, then to "start". Matching later is case-insensitive, so "Approve"
        /// behaves like "approve".
        /// </summary>
        [Category("Workflow")]
        [DisplayName("Aktion")]
        [Description("Die Aktion, die mit dem Workflow ausgeführt werden soll: 'start' (starten), 'status' (Status abfragen), 'approve' (genehmigen), 'reject' (ablehnen), 'cancel' (abbrechen).")]
        [DefaultValue("start")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Action { get; set; }

        /// <summary>
        /// Used by the status, approve, reject and cancel endpoints; when this and the Payload
        /// value are both null, interpolation gives an empty segment, e.g.
        /// "/api/now/workflow/status/".
        /// </summary>
        [Category("Workflow")]
        [DisplayName("Workflow-Instanz ID")]
        [Description("Die ID einer bestehenden Workflow-Instanz. Erforderlich für Aktionen wie Status abfragen, Genehmigung oder Abbruch. Beispiel: 'wf_activity_12345'.")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> WorkflowInstanceId { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time;
        /// ParseWorkflowConfiguration reads workflow_id, action, workflow_instance_id and
        /// parameters from it.
        /// </summary>
        [Category("Input")]
        [DisplayName("Workflow-Konfiguration")]
        [Description("Konfiguration für den Workflow mit Parametern und Einstellungen. Verwenden Sie den Dialog zur einfachen Konfiguration von Workflows, Aktionen und Parametern.")]
        [Editor(typeof(WorkflowFormEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Payload { get; set; }

        [Category("Output")]
        [DisplayName("Result")]
        [Description("Enthält die Antwort von ServiceNow als JSON-String. Bei Workflow-Start enthält dies die Workflow-Instanz-ID, bei Status-Abfragen den aktuellen Status und bei Genehmigungen das Ergebnis der Aktion.")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        /// <summary>
        /// Assigned only when the response has a non-empty result.status; otherwise the output is
        /// left unset.
        /// </summary>
        [Category("Output")]
        [DisplayName("Workflow Status")]
        [Description("Der aktuelle Status des Workflows (z.B. 'running', 'waiting_for_approval', 'completed', 'cancelled'). Nur verfügbar bei Status-Abfragen.")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> WorkflowStatus { get; set; }

        /// <summary>
        /// Assigned only when the response has a non-empty result.sys_id, whatever the action was.
        /// </summary>
        [Category("Output")]
        [DisplayName("Workflow-Instanz ID (Output)")]
        [Description("Die ID der erstellten oder verarbeiteten Workflow-Instanz. Wird bei erfolgreichem Workflow-Start zurückgegeben.")]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> WorkflowInstanceIdOutput { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get connection
                    ServiceNowClient client = Connection.Get(context) as ServiceNowClient;
                    if (client == null)
                    {
                        throw new Exception("Connection is not a valid ServiceNowClient object. Please use the output from 'Connect to ServiceNow'.");
                    }

                    // Parse workflow configuration from Payload
                    WorkflowConfiguration workflowConfig = ParseWorkflowConfiguration();

                    // Use configuration values or input arguments
                    string workflowId = WorkflowId.Get(context) ?? workflowConfig.WorkflowId;
                    // Precedence example: argument null and Payload action "cancel" gives
                    // "cancel"; both null gives "start". An empty-string argument is not null, so
                    // it wins and then hits the default endpoint with POST.
                    string action = Action.Get(context) ?? workflowConfig.Action ?? "start";
                    string workflowInstanceId = WorkflowInstanceId.Get(context) ?? workflowConfig.WorkflowInstanceId;

                    // Generate endpoint based on action
                    string endpoint = GenerateEndpoint(workflowId, action, workflowInstanceId);

                    // Determine HTTP method from action
                    HttpMethod method = new HttpMethod(GetHttpMethod(action));

                    // Prepare payload
                    string requestPayload = GeneratePayload(action, workflowConfig);

                    // Make API call
                    string response = client.MakeRequest(endpoint, method, requestPayload);

                    // Parse response and set outputs
                    ParseAndSetOutputs(response, context);

                    // Set result output
                    Result.Set(context, response);

                    // Track outputs if enabled
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the raw response is tracked; WorkflowStatus and
                        // WorkflowInstanceIdOutput are not passed to TrackData.
                        TrackData("Result", response, context);
                    }
                }
                catch (Exception e)
                {
                    // The message wraps e.Message and, when present, the full inner exception
                    // text, so the tracked entry and any rethrown exception carry the same text.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException?.ToString() + "\"";
                    }

                    // Tracked under an empty key whether or not the error is rethrown.
                    TrackData("", errorMessage, context);

                    // When StopOnError is not Yes the failure is swallowed, and Result and the
                    // other outputs stay unset for this run.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a configuration whose fields are all null when Payload is empty; parse failures
        /// are not reported to the caller.
        /// </summary>
        private WorkflowConfiguration ParseWorkflowConfiguration()
        {
            var config = new WorkflowConfiguration();
            
            if (!string.IsNullOrEmpty(Payload))
            {
                try
                {
                    // DeserializeObject without a target type gives a dynamic JSON token, so each
                    // member below is looked up by its JSON property name, and a missing property
                    // yields null through the null-conditional access.
                    dynamic payloadConfig = JsonConvert.DeserializeObject(Payload);
                    config.WorkflowId = payloadConfig?.workflow_id?.ToString();
                    config.Action = payloadConfig?.action?.ToString();
                    config.WorkflowInstanceId = payloadConfig?.workflow_instance_id?.ToString();
                    // Parameters keeps whatever token the deserializer produced, nested objects
                    // included, and GeneratePayload serializes it back unchanged.
                    config.Parameters = payloadConfig?.parameters;
                }
                catch (Exception)
                {
                    // If parsing fails, keep what has been read so far
                }
            }

            return config;
        }

        private string GenerateEndpoint(string workflowId, string action, string instanceId)
        {
            // A null action makes action?.ToLower() null, which matches no case and falls to the
            // default branch.
            switch (action?.ToLower())
            {
                case "start":
                    return $"/api/now/workflow/start/{workflowId}";
                
                case "status":
                    return $"/api/now/workflow/status/{instanceId}";
                
                case "approve":
                    return $"/api/now/workflow/approve/{instanceId}";
                
                case "reject":
                    return $"/api/now/workflow/reject/{instanceId}";
                
                case "cancel":
                    return $"/api/now/workflow/cancel/{instanceId}";
                
                default:
                    // Any unrecognized action posts to this path built from workflowId, ignoring
                    // the instance id.
                    return $"/api/now/workflow/{workflowId}";
            }
        }

        private string GetHttpMethod(string action)
        {
            // Only "status" maps to GET; the listed POST cases share the default branch, so
            // unknown or null actions are also sent as POST.
            switch (action?.ToLower())
            {
                case "status":
                    return "GET";
                
                case "start":
                case "approve":
                case "reject":
                case "cancel":
                default:
                    return "POST";
            }
        }

        private string GeneratePayload(string action, WorkflowConfiguration config)
        {
            // For GET requests (status), no payload needed
            if (action?.ToLower() == "status")
            {
                // Status requests pass a null body to MakeRequest.
                return null;
            }

            // For POST requests, create payload with parameters
            var payload = new Dictionary<string, object>();
            
            // Without parameters the body serializes to "{}"; with parameters {"a":1} it becomes
            // {"parameters":{"a":1}}.
            if (config.Parameters != null)
            {
                payload["parameters"] = config.Parameters;
            }

            return JsonConvert.SerializeObject(payload);
        }

        /// <summary>
        /// Reads the envelope {"result":{...}}; for example
        /// {"result":{"status":"running","sys_id":"abc"}} sets WorkflowStatus to "running" and
        /// WorkflowInstanceIdOutput to "abc". Non-JSON text or a missing result leaves both outputs
        /// unset, and Execute still stores the raw text in Result.
        /// </summary>
        private void ParseAndSetOutputs(string response, NativeActivityContext context)
        {
            try
            {
                dynamic responseObj = JsonConvert.DeserializeObject(response);
                
                // A null or empty response deserializes to null, so the null-conditional check
                // skips output assignment instead of throwing.
                if (responseObj?.result != null)
                {
                    dynamic result = responseObj.result;
                    // ToString on the token turns numbers or booleans into text, so a numeric
                    // status still reaches the string output.
                    var status = result.status?.ToString();
                    var sysId = result.sys_id?.ToString();

                    // Set workflow status if available
                    if (!string.IsNullOrEmpty(status))
                    {
                        WorkflowStatus.Set(context, status);
                    }

                    // Set workflow instance ID if available
                    if (!string.IsNullOrEmpty(sysId))
                    {
                        WorkflowInstanceIdOutput.Set(context, sysId);
                    }
                }
            }
            catch (Exception)
            {
                // If parsing fails, ignore and continue
            }
        }
    }
}
