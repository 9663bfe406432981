/*
 * Creates, reads or updates a configuration item in a ServiceNow table named at run time by
 * TableName. It works through a ServiceNowClient taken from the Connection argument. When Enabled
 * is Yes, Execute builds the path table/{TableName} or table/{TableName}/{sys_id} according to
 * Action and sends ConfigurationItemData as the body for Create and Update. The response is
 * written to Result and optionally tracked. Errors are tracked and rethrown only when StopOnError
 * is Yes.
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
    /// Registers the activity in the same ServiceNow toolbox group and designer as the other
    /// ServiceNow activities.
    /// </summary>
    [Designer(typeof(ServiceNowDesigner))]
    [DisplayName("Manage Configuration Item")]
    [CustomDescription("Create, update, or get a ServiceNow configuration item (CI).")]
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png")]
    [ShowInToolbox(true)]
    public class ConfigurationManagement : RALVIDORActivityBase
    {
        /// <summary>
        /// The default body is only a sample. The fields that fit depend on the table chosen in
        /// TableName, so it may need replacing for that table.
        /// </summary>
        public ConfigurationManagement()
        {
            // Beispiel f�r vorausgef�llte CI-Daten
            ConfigurationItemData = "{\"name\":\"app-server-01\",\"ip_address\":\"192.168.1.100\",\"operational_status\":\"1\",\"status\":\"Installed\"}";
        }

        /// <summary>
        /// An object-typed input; Execute accepts it only when it really is a ServiceNowClient.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [System.ComponentModel.Description("The ServiceNow connection object to use for API communication. This should be the output from a previous 'Connect to ServiceNow' activity. Example: Connect the output variable from your Connect activity, such as 'ServiceNowConnection'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// A design-time choice among Create, Get and Update, not a bound argument.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Action")]
        [System.ComponentModel.Description("The operation to perform on configuration items. Options include: Create (add a new CI to the CMDB), Update (modify an existing CI's attributes), or Get (retrieve details about a specific CI). Each action type has different parameter requirements.")]
        public ConfigurationItemAction Action { get; set; }

        /// <summary>
        /// Required because every path starts with it. The value goes into the URL unchanged, so a
        /// table name of cmdb_ci_server gives table/cmdb_ci_server for Create.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Table Name")]
        [System.ComponentModel.Description("The specific CMDB table for the configuration item type you want to work with. ServiceNow uses different tables for different CI types. Common examples include: 'cmdb_ci_server' (for servers), 'cmdb_ci_computer' (for workstations), 'cmdb_ci_network_adapter' (for network devices), or 'cmdb_ci_database' (for databases).")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TableName { get; set; }

        /// <summary>
        /// Unlike the ID on the other activities, this one is not marked required. A missing value
        /// on Get or Update becomes an empty segment, giving a path such as table/cmdb_ci_server/ .
        /// </summary>
        [Category("Input")]
        [DisplayName("Configuration Item ID")]
        [System.ComponentModel.Description("The unique system ID (sys_id) of the configuration item to retrieve or update. Required for Get and Update actions, not needed for Create. This is a 32-character alphanumeric string like 'a9e9c33dc61122760072455df62663d2'. You can obtain this ID from a previous Get or Create operation.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ConfigurationItemId { get; set; }

        /// <summary>
        /// A literal string from ConfigurationFormEditor, passed without checks as the request
        /// body.
        /// </summary>
        [Category("Input")]
        [DisplayName("Configuration Item Data (Form)")]
        [System.ComponentModel.Description("JSON string containing the CI fields for creation or update. Click the button to open a user-friendly form interface for easier data entry. Die Felder h�ngen vom CI-Typ ab (z.B. name, ip_address, operational_status, status, company, etc.).")]
        [Editor(typeof(ConfigurationFormEditor), typeof(DialogPropertyValueEditor))]
        public string ConfigurationItemData { get; set; }

        /// <summary>
        /// Gets the response string, or null when Action matched no case.
        /// </summary>
        [Category("Output")]
        [DisplayName("Result")]
        [System.ComponentModel.Description("Contains the API response as a JSON string. For Create and Get operations, this includes the complete CI record with all fields. For Update operations, it includes confirmation of the update and the modified fields. You can extract specific values from this JSON for use in subsequent workflow steps.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        /// <summary>
        /// Combines the table name, the optional sys_id and the body into a single request chosen
        /// by Action.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact text of YesNo.Yes enables execution; otherwise nothing is read or
            // written.
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Verbindung pr�fen
                    ServiceNowClient serviceNowClient = Connection.Get(context) as ServiceNowClient;
                    // Covers both an unset connection and a bound value of another type, since the
                    // as-cast gives null for both.
                    if (serviceNowClient == null)
                    {
                        throw new Exception("Connection is not a valid ServiceNowClient object. Please use the output from 'Connect to ServiceNow'.");
                    }

                    // Aktionen ausf�hren
                    var action = Action;
                    // Both run-time arguments are evaluated before the switch, whatever the
                    // action.
                    var tableName = TableName.Get(context);
                    var ciId = ConfigurationItemId.Get(context);
                    var ciData = ConfigurationItemData;
                    string result = null;

                    // No default branch, so an unknown action sends no request and sets Result to
                    // null.
                    switch (action)
                    {
                        case ConfigurationItemAction.Create:
                            // Worked example: a TableName of cmdb_ci_server posts to
                            // table/cmdb_ci_server and creates a new record there.
                            result = serviceNowClient.MakeRequest($"table/{tableName}", HttpMethod.Post, ciData);
                            break;
                        case ConfigurationItemAction.Get:
                            // With the ID abc this reads table/cmdb_ci_server/abc and sends no
                            // body.
                            result = serviceNowClient.MakeRequest($"table/{tableName}/{ciId}", HttpMethod.Get, null);
                            break;
                        case ConfigurationItemAction.Update:
                            // PATCH on the same record path as Get, carrying the CI data as the
                            // body.
                            result = serviceNowClient.MakeRequest($"table/{tableName}/{ciId}", new HttpMethod("PATCH"), ciData);
                            break;
                    }

                    // Ergebnis setzen
                    Result.Set(context, result);

                    // Debug-Ausgabe
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The response is tracked only when TrackOutputs is Yes.
                        TrackData("Result", result, context);
                    }
                }
                catch (Exception ex)
                {
                    // Produces the same error format as the other ServiceNow activities, with the
                    // message quoted after a fixed prefix.
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message + "\"";
                    // Appends the inner exception's full ToString text, stack trace included, when
                    // present.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException + "\"";
                    }

                    // Every caught error is tracked under an empty key, whatever TrackOutputs
                    // says.
                    TrackData("", errorMessage, context);

                    // A new exception holding only the text is thrown; the original exception is
                    // not attached.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }
    }
}
