/*
 * Creates, reads or updates a record in the ServiceNow alm_asset table, using a ServiceNowClient
 * produced earlier by the connect activity. Execute does anything only when Enabled is Yes. It
 * casts the Connection argument to ServiceNowClient, picks the HTTP verb and path from Action, and
 * sends AssetData as the JSON body for Create and Update. The raw response string goes to Result,
 * and to tracking when TrackOutputs is Yes. A caught exception becomes one message that is tracked
 * and rethrown only when StopOnError is Yes.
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
    /// These attributes put the activity in the toolbox under the ServiceNow tree path, with the
    /// shared ServiceNow designer and icon resource.
    /// </summary>
    [Designer(typeof(ServiceNowDesigner))]
    [DisplayName("Manage Asset")]
    [CustomDescription("Create, update, or get a ServiceNow asset.")]
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png")]
    [ShowInToolbox(true)]
    public class AssetManagement : RALVIDORActivityBase
    {
        /// <summary>
        /// Pre-fills AssetData with a sample body so a new activity shows the expected field names.
        /// It is a plain string, so whatever stays here is sent unchanged on Create or Update
        /// unless the form editor or the user replaces it.
        /// </summary>
        public AssetManagement()
        {
            // Beispiel f�r vorausgef�llte Asset-Daten
            AssetData = "{\"model_id\":\"507f191e810c19729de860ea\",\"serial_number\":\"SN12345\",\"assigned_to\":\"62a7c5ec3b34b200e9885fa1\",\"install_status\":\"1\"}";
        }

        /// <summary>
        /// Typed as object so any workflow variable can be bound here; Execute rejects anything
        /// that is not a ServiceNowClient.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [System.ComponentModel.Description("The ServiceNow connection object to use for API communication. This should be the output from a previous 'Connect to ServiceNow' activity. Example: Connect the output variable from your Connect activity, such as 'ServiceNowConnection'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// A plain property rather than an InArgument, so the action is fixed in the designer and
        /// cannot come from a variable at run time.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Action")]
        [System.ComponentModel.Description("The operation to perform on assets. Options include: Create (register a new asset in the CMDB), Update (modify an existing asset's details), or Get (retrieve details about a specific asset). Each action type has different parameter requirements.")]
        public AssetAction Action { get; set; }

        /// <summary>
        /// Read on every run, but only Get and Update put it into the URL. It is inserted without
        /// checks, so "abc" gives the path table/alm_asset/abc.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Asset ID")]
        [System.ComponentModel.Description("The unique system ID (sys_id) of the asset to retrieve or update. Required for Get and Update actions, not needed for Create. This is a 32-character alphanumeric string like 'a9e9c33dc61122760072455df62663d2'. You can obtain this ID from a previous Get or Create operation.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AssetId { get; set; }

        /// <summary>
        /// A design-time string, not a bound argument; Execute passes it as the request body
        /// without parsing or validating the JSON.
        /// </summary>
        [Category("Input")]
        [DisplayName("Asset Data (Form)")]
        [System.ComponentModel.Description("JSON string containing the asset fields for creation or update. Click the button to open a user-friendly form interface for easier data entry. For Create, include fields like model_id, serial_number, and assigned_to. For Update, include only the fields you want to change.")]
        [Editor(typeof(AssetFormEditor), typeof(DialogPropertyValueEditor))]
        public string AssetData { get; set; }

        /// <summary>
        /// Receives exactly the string MakeRequest returns. It is set to null when Action matches
        /// none of the three cases.
        /// </summary>
        [Category("Output")]
        [DisplayName("Result")]
        [System.ComponentModel.Description("Contains the API response as a JSON string. For Create and Get operations, this includes the complete asset record with all fields. For Update operations, it includes confirmation of the update and the modified fields. You can extract specific values from this JSON for use in subsequent workflow steps.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        /// <summary>
        /// Reads the inputs, issues one REST call chosen by Action, and writes the response to
        /// Result.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Compares Enabled with the text of YesNo.Yes; any other value skips the whole body,
            // and Result is left unset.
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Verbindung pr�fen
                    ServiceNowClient serviceNowClient = Connection.Get(context) as ServiceNowClient;
                    // The as-cast gives null both for an unbound connection and for an object of
                    // another type. Both cases end in this exception, which the catch below turns
                    // into a tracked message.
                    if (serviceNowClient == null)
                    {
                        throw new Exception("Connection is not a valid ServiceNowClient object. Please use the output from 'Connect to ServiceNow'.");
                    }

                    // Aktionen ausf�hren
                    var action = Action;
                    // Evaluated even for Create, where the value is not used.
                    var assetId = AssetId.Get(context);
                    var assetData = AssetData;
                    string result = null;

                    // No default case: an Action outside the three values leaves result null, and
                    // null is still written to Result.
                    switch (action)
                    {
                        case AssetAction.Create:
                            // A POST to the table path, with no sys_id, creates a new record from
                            // the JSON body.
                            result = serviceNowClient.MakeRequest("table/alm_asset", HttpMethod.Post, assetData);
                            break;
                        case AssetAction.Get:
                            // A GET on the record path sends no body.
                            result = serviceNowClient.MakeRequest($"table/alm_asset/{assetId}", HttpMethod.Get, null);
                            break;
                        case AssetAction.Update:
                            // The PATCH method is built from its name, and it targets the same
                            // record path as Get with AssetData as the body.
                            result = serviceNowClient.MakeRequest($"table/alm_asset/{assetId}", new HttpMethod("PATCH"), assetData);
                            break;
                    }

                    // Ergebnis setzen
                    Result.Set(context, result);

                    // Debug-Ausgabe
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracked under the key "Result" only when TrackOutputs is Yes; the
                        // assignment to Result happens either way.
                        TrackData("Result", result, context);
                    }
                }
                catch (Exception ex)
                {
                    // For example, an exception whose message is Timeout gives: An error has
                    // occurred. The error is "Timeout".
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message + "\"";
                    // The inner exception is appended through its ToString, which includes its
                    // type and stack trace, not just its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException + "\"";
                    }

                    // Error tracking ignores TrackOutputs and is done for every caught exception.
                    TrackData("", errorMessage, context);

                    // Otherwise the error is swallowed and the workflow goes on. The rethrown
                    // exception carries only the text, not the original exception as its inner
                    // exception.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }
    }
}
