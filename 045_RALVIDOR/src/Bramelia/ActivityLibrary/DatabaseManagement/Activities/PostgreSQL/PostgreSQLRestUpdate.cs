/*
 * Sends a PATCH request through an HTTP connection supplied by a session activity to update rows
 * of a table exposed over REST, then reports the response body and a row count. Execute reads the
 * inputs and builds a relative URL from the table name, the filter and an optional select list. It
 * sends the JSON body synchronously and derives the count from the shape of the response.
 * GetHttpClient turns the Connection input into an HttpClient, either used as given or created
 * from a PersistableRestConnection. Any failure, including a non-success status, is rethrown as
 * one exception whose text starts with "PostgreSQL REST Update failed".
 */
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    [Designer(typeof(PostgresDesigner))]
    [CustomDescription("Executes UPDATE queries against PostgreSQL via REST API")]
    [DisplayName("PostgreSQL REST Update")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL REST")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    public sealed class PostgreSQLRestUpdate : RALVIDORActivityBase
    {
        /// <summary>
        /// Accepts either an HttpClient or a PersistableRestConnection; GetHttpClient rejects any
        /// other value, null included.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PostgreSQL REST connection from PostgreSQL REST Session activity")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> Connection { get; set; }

        [Category("Parameters")]
        [DisplayName("Table")]
        [Description("Table name to update")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Table { get; set; }

        [Category("Parameters")]
        [DisplayName("Data JSON")]
        [Description("JSON data with fields to update")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> DataJson { get; set; }

        /// <summary>
        /// Placed into the query string exactly as entered, with no encoding, as the first query
        /// parameter.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Filter")]
        [Description("WHERE clause filter (e.g., id=eq.1, name=like.*John*)")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Filter { get; set; }

        /// <summary>
        /// Optional; when null or empty no select parameter is added to the URL.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Return Columns")]
        [Description("Columns to return after update (comma-separated, * for all)")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ReturnColumns { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Result JSON")]
        [Description("Update result as JSON string")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> ResultJson { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Rows Affected")]
        [Description("Number of rows updated")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<int> RowsAffected { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes the activity does nothing and leaves both
            // outputs unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var httpClient = GetHttpClient(context);
                    var tableName = Table.Get(context);
                    var jsonData = DataJson.Get(context);
                    var filter = Filter.Get(context);
                    var returnColumns = ReturnColumns.Get(context);
                    
                    // The filter always goes first and select second. Example: table "users",
                    // filter "id=eq.1" and return columns "id,name" give
                    // "users?id=eq.1&select=id,name"; with no return columns the result is
                    // "users?id=eq.1".
                    var queryParams = new List<string>();
                    queryParams.Add(filter);
                    if (!string.IsNullOrEmpty(returnColumns))
                    {
                        queryParams.Add("select=" + returnColumns);
                    }
                    
                    // The URL is relative, so it is resolved against the base address of the
                    // HttpClient returned by GetHttpClient.
                    string apiUrl = tableName + "?" + string.Join("&", queryParams);
                    
                    var content = new StringContent(jsonData, Encoding.UTF8, "application/json");
                    var request = new HttpRequestMessage(new HttpMethod("PATCH"), apiUrl)
                    {
                        Content = content
                    };

                    // .Result blocks the workflow thread until the response arrives; a transport
                    // failure surfaces as an AggregateException, which the catch below rewraps.
                    var response = httpClient.SendAsync(request).Result;
                    
                    // A non-2xx status throws here, so ResultJson and RowsAffected are set only
                    // for successful responses.
                    response.EnsureSuccessStatusCode();
                    var result = response.Content.ReadAsStringAsync().Result;
                    ResultJson.Set(context, result);
                    
                    // The count depends on the body shape: an empty body gives 0, a JSON array
                    // gives its element count (for example "[{...},{...}]" gives 2), and any body
                    // that does not parse as an array, such as a single object, gives 1.
                    int rowsUpdated = 0;
                    if (!string.IsNullOrEmpty(result))
                    {
                        try
                        {
                            var jArray = JArray.Parse(result);
                            rowsUpdated = jArray.Count;
                        }
                        catch
                        {
                            rowsUpdated = 1;
                        }
                    }
                    RowsAffected.Set(context, rowsUpdated);
                }
                catch (Exception ex)
                {
                    // Only the original message is carried over, and StopOnError is not consulted,
                    // so a failure always stops the activity.
                    throw new Exception("PostgreSQL REST Update failed: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Null or any other type falls through to the exception, since type patterns never match
        /// null.
        /// </summary>
        private HttpClient GetHttpClient(NativeActivityContext context)
        {
            var conn = Connection.Get(context);
            
            if (conn is HttpClient client)
                return client;
            
            if (conn is PersistableRestConnection persistableConn)
                return persistableConn.CreateClient();
                
            throw new Exception("Invalid connection type. Use PostgreSQL REST Session activity.");
        }
    }
}
