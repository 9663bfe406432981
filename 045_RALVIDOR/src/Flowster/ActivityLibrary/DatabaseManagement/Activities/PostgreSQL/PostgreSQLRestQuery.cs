/*
 * Two workflow activities run requests against a PostgREST-style HTTP API over the connection
 * produced by the PostgreSQL REST Session activity. PostgreSQLRestQuery POSTs a JSON body to an
 * "rpc/{function}" endpoint. PostgreSQLRestSelect GETs a table path with query-string options.
 * Both resolve the Connection argument to an HttpClient, then block on the request and read the
 * response body as a string. They publish that raw JSON, a row count and, when the body converts,
 * a DataTable. Both run only when Enabled is "Yes", and wrap any failure in an Exception carrying
 * a fixed prefix.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data;
using System.Net.Http;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static RALVIDOR.Helpers.Cryptography.Decrypt;
using static RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes.Globals;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    /// <summary>
    /// Calls a server-side function through the RPC route; the function name and JSON body are
    /// passed through as given, so the SQL lives in the database function, not in this activity.
    /// </summary>
    [CustomDescription("Executes custom SQL queries against PostgreSQL via REST API (requires RPC functions)")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL REST")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PostgresDesigner))] [DisplayName("PostgreSQL REST Query")]
    public sealed class PostgreSQLRestQuery : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object because the session activity outputs either a ready HttpClient or a
        /// PersistableRestConnection; GetHttpClient resolves which one it is.
        /// </summary>
        [Category("Parameters"), RequiredArgument, DisplayName("Connection")]
        [Description("PostgreSQL REST connection from PostgreSQL REST Session activity")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }
        
        [Category("Parameters"), RequiredArgument, DisplayName("Function Name")]
        [Description("PostgreSQL function name to call (RPC endpoint)")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FunctionName { get; set; }
        
        /// <summary>
        /// Sent verbatim as the request body with no validation here; a null value is replaced by
        /// an empty JSON object "{}".
        /// </summary>
        [Category("Parameters"), DisplayName("Parameters JSON")]
        [Description("Function parameters as JSON object")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ParametersJson { get; set; }
        
        [Category("Read-Only Output"), DisplayName("Result JSON")]
        [Description("Query result as JSON string")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ResultJson { get; set; }
        
        [Category("Read-Only Output"), DisplayName("Result DataTable")]
        [Description("Query result as DataTable")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<DataTable> ResultDataTable { get; set; }
        
        /// <summary>
        /// For RPC results this counts array elements, or is 1 for any other non-empty body and 0
        /// for an empty one.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Row Count")]
        [Description("Number of rows returned")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> RowCount { get; set; }

        /// <summary>
        /// When Enabled is not "Yes" nothing runs and all three outputs keep whatever value they
        /// had.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == nameof(YesNoEditor.YesNo.Yes))
            {
                try
                {
                    // Resolved first, so an invalid connection fails before the function name or
                    // parameters are read.
                    var httpClient = GetHttpClient(context);
                    var func = FunctionName.Get(context);
                    var paramsJson = ParametersJson.Get(context) ?? "{}";

                    // A relative path, resolved against the client's BaseAddress by standard URI
                    // rules; for function "get_users" this requests "rpc/get_users".
                    var endpoint = $"rpc/{func}";
                    var content = new StringContent(paramsJson, Encoding.UTF8, "application/json");
                    
                    var response = httpClient.PostAsync(endpoint, content).Result;
                    // Throws HttpRequestException for any non-2xx status, so ResultJson and the
                    // other outputs are set only for successful calls.
                    response.EnsureSuccessStatusCode();
                    
                    var resultContent = response.Content.ReadAsStringAsync().Result;
                    // The raw body is published before any parsing, so it is available even when
                    // the body is not a JSON array.
                    ResultJson.Set(context, resultContent);
                    
                    // Try to determine row count
                    int rowCount = 0;
                    // Only a top-level JSON array counts rows and fills ResultDataTable. For
                    // "[{...},{...}]" the count is 2. For an object such as {"a":1} JArray.Parse
                    // throws and the count becomes 1. For an empty body the count becomes 0. In
                    // the fallback cases ResultDataTable is left unset.
                    try
                    {
                        var jArray = JArray.Parse(resultContent);
                        rowCount = jArray.Count;
                        
                        var dataTable = JsonConvert.DeserializeObject<DataTable>(resultContent);
                        ResultDataTable.Set(context, dataTable);
                    }
                    catch
                    {
                        // Result might not be an array
                        rowCount = string.IsNullOrEmpty(resultContent) ? 0 : 1;
                    }
                    
                    RowCount.Set(context, rowCount);
                }
                catch (Exception ex)
                {
                    // Only the inner message is kept in the new Exception; the inner exception
                    // itself is not attached.
                    throw new Exception($"PostgreSQL REST Query failed: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// A direct HttpClient is reused as is; a PersistableRestConnection builds a new client on
        /// each call; anything else, including null, throws.
        /// </summary>
        private HttpClient GetHttpClient(NativeActivityContext context)
        {
            var conn = Connection.Get(context);
            
            if (conn is HttpClient direct) return direct;
            if (conn is PersistableRestConnection persistable) return persistable.CreateClient();
            
            throw new Exception("Invalid connection type. Use PostgreSQL REST Session activity.");
        }
    }
    
    /// <summary>
    /// Reads rows from a table or view by composing PostgREST query-string options from the
    /// optional arguments and requires the response to be a JSON array.
    /// </summary>
    [CustomDescription("Executes SELECT queries against PostgreSQL via REST API")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL REST")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PostgresDesigner))] [DisplayName("PostgreSQL REST Select")]
    public sealed class PostgreSQLRestSelect : RALVIDORActivityBase
    {
        [Category("Parameters"), RequiredArgument, DisplayName("Connection")]
        [Description("PostgreSQL REST connection from PostgreSQL REST Session activity")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }
        
        [Category("Parameters"), RequiredArgument, DisplayName("Table")]
        [Description("Table name to query")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Table { get; set; }
        
        [Category("Parameters"), DisplayName("Select Columns")]
        [Description("Columns to select (comma-separated, * for all)")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Columns { get; set; }
        
        /// <summary>
        /// Appended to the query string unchanged, so it must already be in "column=operator.value"
        /// form; several conditions can be joined with "&amp;" inside the value.
        /// </summary>
        [Category("Parameters"), DisplayName("Filter")]
        [Description("WHERE clause filter (e.g., id=eq.1, name=like.*John*)")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Filter { get; set; }
        
        [Category("Parameters"), DisplayName("Order")]
        [Description("ORDER BY clause (e.g., id.asc, name.desc)")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Order { get; set; }
        
        /// <summary>
        /// Values of 0 or less, including an unset argument, add no limit parameter.
        /// </summary>
        [Category("Parameters"), DisplayName("Limit")]
        [Description("Maximum number of rows to return")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Limit { get; set; }
        
        [Category("Read-Only Output"), DisplayName("Result JSON")]
        [Description("Query result as JSON string")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ResultJson { get; set; }
        
        [Category("Read-Only Output"), DisplayName("Result DataTable")]
        [Description("Query result as DataTable")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<DataTable> ResultDataTable { get; set; }
        
        [Category("Read-Only Output"), DisplayName("Row Count")]
        [Description("Number of rows returned")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> RowCount { get; set; }

        /// <summary>
        /// Example: Table "users", Columns "id,name", Filter "id=eq.1", Order "id.asc", Limit 10
        /// gives "users?select=id,name&amp;id=eq.1&amp;order=id.asc&amp;limit=10". With no options
        /// set, the path is just "users".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == nameof(YesNoEditor.YesNo.Yes))
            {
                try
                {
                    var httpClient = GetHttpClient(context);
                    var tableName = Table.Get(context);

                    // Build query parameters
                    var queryParams = new System.Collections.Generic.List<string>();
                    
                    var columns = Columns.Get(context);
                    // "*" or an empty value is omitted, because omitting select already returns
                    // all columns.
                    if (!string.IsNullOrEmpty(columns) && columns != "*")
                    {
                        queryParams.Add($"select={columns}");
                    }
                    
                    var filter = Filter.Get(context);
                    if (!string.IsNullOrEmpty(filter))
                    {
                        queryParams.Add(filter);
                    }
                    
                    var order = Order.Get(context);
                    if (!string.IsNullOrEmpty(order))
                    {
                        queryParams.Add($"order={order}");
                    }
                    
                    var limit = Limit.Get(context);
                    if (limit > 0)
                    {
                        queryParams.Add($"limit={limit}");
                    }

                    // The table name is used as a relative path on the client's BaseAddress, and
                    // none of the parts are URL-encoded here.
                    var endpoint = tableName;
                    if (queryParams.Count > 0)
                    {
                        // The "?" is added only when at least one option exists, so a bare table
                        // path stays clean.
                        endpoint += "?" + string.Join("&", queryParams);
                    }

                    var response = httpClient.GetAsync(endpoint).Result;
                    response.EnsureSuccessStatusCode();
                    
                    var resultContent = response.Content.ReadAsStringAsync().Result;
                    ResultJson.Set(context, resultContent);
                    
                    // Parse result as JArray first
                    var jArray = JArray.Parse(resultContent);
                    // JArray.Parse throws on a non-array body, which surfaces through the outer
                    // catch as a failed select after ResultJson has already been set.
                    RowCount.Set(context, jArray.Count);
                    
                    // Convert to DataTable
                    var dataTable = JsonConvert.DeserializeObject<DataTable>(resultContent);
                    ResultDataTable.Set(context, dataTable);
                }
                catch (Exception ex)
                {
                    // Wraps with the select-specific prefix; like the query activity, only the
                    // inner message is preserved.
                    throw new Exception($"PostgreSQL REST Select failed: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Same resolution as in PostgreSQLRestQuery; a PersistableRestConnection yields a freshly
        /// built client for this one request.
        /// </summary>
        private HttpClient GetHttpClient(NativeActivityContext context)
        {
            var conn = Connection.Get(context);
            
            if (conn is HttpClient direct) return direct;
            if (conn is PersistableRestConnection persistable) return persistable.CreateClient();
            
            throw new Exception("Invalid connection type. Use PostgreSQL REST Session activity.");
        }
    }
}
