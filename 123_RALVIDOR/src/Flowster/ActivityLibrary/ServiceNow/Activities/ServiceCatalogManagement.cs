/*
 * Orders a ServiceNow service catalog item from within a workflow. It reads the connection, item
 * id, quantity and a JSON form string, builds a POST body by string concatenation, sends it to the
 * item's order_now endpoint through the connection, and writes the reply to Result. Nothing runs
 * unless Enabled is Yes. Any failure is logged through TrackData and rethrown only when
 * StopOnError is Yes; otherwise the workflow carries on with Result left unset.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png")]
    [Designer(typeof(ServiceNowDesigner))]
    [DisplayName("Order Service Catalog Item")]
    [CustomDescription("Orders an item from the ServiceNow service catalog.")]
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ShowInToolbox(true)]
    public class ServiceCatalogManagement : RALVIDORActivityBase
    {
        // Constructor
        public ServiceCatalogManagement()
        {
            // Initialize properties with default values that make sense for the activity
            this.CatalogData = "{\"user_name\":\"John Doe\",\"department\":\"IT\",\"location\":\"Headquarters\",\"justification\":\"Needed for new project\"}";
        }

        //*** Parameters required for ServiceNow Connector

        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("The ServiceNow connection object to use for API communication. This should be the output from a previous 'Connect to ServiceNow' activity. Example: Connect the output variable from your Connect activity, such as 'ServiceNowConnection'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// The value is placed as is into the request path, with no escaping, so it must be a bare
        /// sys_id.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Catalog Item ID")]
        [Description("The unique system ID (sys_id) of the catalog item you want to order. This is a 32-character alphanumeric string like 'e212c647db2a0200d10c6bea489619c4'. You can find this ID in ServiceNow by navigating to the Service Catalog, right-clicking the desired item, and selecting 'Copy sys_id'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> CatalogItemId { get; set; }

        /// <summary>
        /// DefaultValue only affects the designer; at run time a value of zero is turned into 1 and
        /// negative values are sent unchanged.
        /// </summary>
        [Category("Input")]
        [DisplayName("Quantity")]
        [Description("Number of items to order. Defaults to 1 if not specified. This represents how many instances of the catalog item should be included in this order.")]
        [DefaultValue(1)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int32> Quantity { get; set; }

        /// <summary>
        /// Unlike the other inputs this is a plain string, so it is fixed at design time and cannot
        /// be bound to a workflow variable; it is spliced raw into the body and must itself be a
        /// valid JSON object.
        /// </summary>
        [Category("Input")]
        [DisplayName("Catalog Data (Form)")]
        [Description("JSON string containing the catalog item's variables (form fields) that need to be filled in. Click the button to open a user-friendly form interface for easier data entry.")]
        [Editor(typeof(CatalogFormEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string CatalogData { get; set; }

        /// <summary>
        /// Set only when the request returns without throwing.
        /// </summary>
        [Category("Output")]
        [DisplayName("Result")]
        [Description("Contains the API response as a JSON string. The response typically includes a confirmation of the order with details like the request item number, status, and request ID. You can extract specific values from this JSON in subsequent workflow steps to track or process the order.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        //*** Handle running the activity
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the enum name text "Yes", so any other value makes the
            // activity do nothing at all.
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Get the ServiceNow connection from the previous activity output
                    var connection = Connection.Get(context) as ServiceNowClient;
                    // The as cast gives null both for a missing connection and for an object of
                    // another type, so this one check covers both.
                    if (connection == null)
                    {
                        throw new Exception("Connection is not a valid ServiceNowClient object. Please use the output from 'Connect to ServiceNow'.");
                    }

                    // Get the catalog item ID
                    string catalogItemId = CatalogItemId.Get(context);

                    // Get the quantity with default of 1 if not specified
                    Int32 quantity = Quantity.Get(context);

                    // Example: a quantity of 0 becomes 1, giving "sysparm_quantity": "1" in the
                    // body.
                    if (quantity == 0)
                        quantity = 1;

                    // Raw JSON string from CatalogData
                    string catalogDataRaw = CatalogData;

                    // Build base request with quantity
                    string requestBody = $"{{\"sysparm_quantity\": \"{quantity}\"";

                    // Add variables if the CatalogData string is not null or empty
                    if (!string.IsNullOrEmpty(catalogDataRaw))
                    {
                        // Include the raw catalog data as the variables
                        requestBody += $", \"variables\": {catalogDataRaw}";
                    }

                    // With quantity 2 and CatalogData {"a":"b"} the finished body is
                    // {"sysparm_quantity": "2", "variables": {"a":"b"}}; the quantity is sent as a
                    // JSON string, not a number.
                    requestBody += "}";

                    // The item id forms part of a relative API path, and the connection performs
                    // the call and returns the response text.
                    string response = connection.MakeRequest($"api/sn_sc/servicecatalog/items/{catalogItemId}/order_now", System.Net.Http.HttpMethod.Post, requestBody);
                    Result.Set(context, response);

                    // The response is logged only when TrackOutputs is Yes; Result is set either
                    // way.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Track Data - In the local log system & central logging system if configured
                        TrackData("Result", response, context);
                    }
                }
                catch (Exception ex)
                {
                    // The message embeds the original exception text so it survives into the log
                    // and any rethrown error.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's full ToString is used, so its type and stack trace
                        // become part of the message text.
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException?.ToString() + "\"";
                    }

                    // The error is always logged, under an empty key, before deciding whether to
                    // stop.
                    TrackData("", errorMessage, context);

                    // Check if we need to kill the process
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new Exception carrying only the built message is thrown; the original
                        // exception is not attached as its inner exception, so its type is kept
                        // only as text.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
