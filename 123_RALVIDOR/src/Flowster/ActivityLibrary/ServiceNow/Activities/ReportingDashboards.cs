/*
 * Runs a workflow step that reads records from any ServiceNow table through a single GET request.
 * Execute builds a query string from Table, Limit and the optional Query and Fields inputs. Limit
 * falls back to 100 when it is zero. The client sends the request, and the raw response text goes
 * to Result, with a copy tracked when TrackOutputs is Yes. Errors are tracked and rethrown only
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

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    /// <summary>
    /// Registers the activity in the same ServiceNow toolbox branch and designer as the other
    /// ServiceNow activities.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png")]
    [CustomDescription("Gets records from a ServiceNow table with optional query and field selection.")]
    [Designer(typeof(ServiceNowDesigner))]
    [DisplayName("Reporting Dashboards")]
    [ShowInToolbox(true)]
    public class ReportingDashboards : RALVIDORActivityBase
    {
        [Category("Connection")]
        [Description("The ServiceNow connection object to use for API communication. This should be the output from a previous 'Connect to ServiceNow' activity. Example: Connect the output variable from your Connect activity, such as 'ServiceNowConnection'.")]
        [DisplayName("Connection")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> Connection { get; set; }

        [Category("Input")]
        [Description("The ServiceNow table to query. This is the name of the database table containing the records you want to retrieve. Common examples include: 'incident' (for incidents), 'problem' (for problems), 'change_request' (for changes), 'sc_req_item' (for requested items), or 'cmdb_ci_server' (for server configuration items).")]
        [DisplayName("Table")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> Table { get; set; }

        [Category("Input")]
        [Description("ServiceNow encoded query string to filter results. Uses ServiceNow's query language where conditions are joined with ^ (AND) or ^OR (OR). Examples: 'active=true^priority=1' (active tickets with priority 1), 'assigned_to=javascript:gs.getUserID()^state!=closed' (my open tickets), or 'category=hardware^opened_atONToday@javascript:gs.daysAgoStart(0)@javascript:gs.daysAgoEnd(0)' (hardware tickets opened today).")]
        [DisplayName("Query")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Query { get; set; }

        [Category("Input")]
        [Description("Comma-separated list of specific fields to return. If left empty, all fields are returned. Using this parameter helps improve performance by limiting the data transferred. Example: 'number,short_description,priority,state,assigned_to' would return only these five fields for each record.")]
        [DisplayName("Fields")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Fields { get; set; }

        [Category("Input")]
        [Description("Maximum number of records to return in a single query. Default is 100. For large datasets, consider using a reasonable limit to avoid performance issues. If you need more records than the limit, you can use multiple queries with pagination or refine your query to be more specific.")]
        [DisplayName("Limit")]
        [DefaultValue(100)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Limit { get; set; }

        [Category("Output")]
        [Description("Contains the API response as a JSON string. The structure includes a 'result' array containing all matching records. Each record is a JSON object with fields as properties. Example: '{\"result\": [{\"number\": \"INC0010001\", \"short_description\": \"Can't login\"}, {\"number\": \"INC0010002\", \"short_description\": \"Printer error\"}]}'")]
        [DisplayName("Result")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the Yes string no request is made and Result is not set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // An unbound connection or an object of another type becomes null and leads to
                    // the exception below.
                    var client = Connection.Get(context) as ServiceNowClient;
                    if (client == null)
                    {
                        throw new Exception("Connection is not a valid ServiceNowClient object. Please use the output from 'Connect to ServiceNow'.");
                    }

                    var table = Table.Get(context);
                    var query = Query.Get(context);
                    var fields = Fields.Get(context);
                    var limit = Limit.Get(context);
                    // Zero is treated as unset, so the request always carries a sysparm_limit; a
                    // negative value is passed through as given.
                    if (limit == 0)
                        limit = 100;

                    // sysparm_limit always comes first, so the other parameters can start with &;
                    // e.g. table incident, limit 0, query active=true and fields number,state give
                    // table/incident?sysparm_limit=100&sysparm_query=active=true&sysparm_fields=number,state.
                    var endpoint = $"table/{table}?sysparm_limit={limit}";
                    if (!string.IsNullOrEmpty(query))
                        endpoint += $"&sysparm_query={query}";
                    if (!string.IsNullOrEmpty(fields))
                        endpoint += $"&sysparm_fields={fields}";

                    // There is a single GET with no body; any paging must be done by running the
                    // activity again with a different query.
                    string result = client.MakeRequest(endpoint, HttpMethod.Get, null);
                    Result.Set(context, result);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Every \r is replaced with Environment.NewLine in the tracked copy only,
                        // so a lone \r shows as a full line break in the tracking output.
                        TrackData("Result", result.Replace("\r", Environment.NewLine), context);
                    }
                }
                catch (Exception e)
                {
                    // The inner exception's full ToString text, stack trace included, is added
                    // when it is present.
                    string detail = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        detail = detail + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    // The detail is tracked before the StopOnError decision, so it is recorded in
                    // both outcomes.
                    TrackData("", detail, context);
                    // The rethrown Exception holds only the detail text, not the original
                    // exception.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(detail);
                }
            }
        }
    }
}
