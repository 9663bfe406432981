/*
 * Deletes rows from a table through a REST endpoint that takes its filters in the query string,
 * such as id=eq.1. Execute gets an HttpClient from the Connection argument through GetHttpClient.
 * It joins the table name, the filter and an optional select list into a relative URL, sends an
 * HTTP DELETE and blocks until the reply arrives. The reply body is passed out unchanged as
 * ResultJson, and RowsAffected is the element count when that body parses as a JSON array. Nothing
 * runs unless Enabled is Yes, and any failure surfaces as one exception whose text starts with the
 * activity name.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    /// <summary>
    /// The attributes place the activity in the toolbox under the PostgreSQL REST tree path and
    /// choose its designer; they do not change run-time behaviour.
    /// </summary>
    [CustomDescriptionAttribute("Executes DELETE queries against PostgreSQL via REST API")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/PostgreSQL REST")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(PostgresDesigner))]
    [DisplayName("PostgreSQL REST Delete")]
    public sealed class PostgreSQLRestDelete : RALVIDORActivityBase
    {
        #region Input

        /// <summary>
        /// Typed as object because the value may be an HttpClient or a PersistableRestConnection;
        /// GetHttpClient rejects any other type at run time.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("PostgreSQL REST connection from PostgreSQL REST Session activity")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Table")]
        [Description("Table name to delete from")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Table { get; set; }

        /// <summary>
        /// Put into the query string exactly as entered, as its first parameter, so it must already
        /// be in column=operator.value form; it is not URL-encoded here.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Filter")]
        [Description("WHERE clause filter (e.g., id=eq.1, name=like.*John*)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Filter { get; set; }

        [Category("Parameters")]
        [DisplayName("Return Columns")]
        [Description("Columns to return after delete (comma-separated, * for all)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ReturnColumns { get; set; }

        #endregion

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Result JSON")]
        [Description("Delete result as JSON string")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ResultJson { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Rows Affected")]
        [Description("Number of rows deleted")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> RowsAffected { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    HttpClient client = GetHttpClient(context);
                    string table = this.Table.Get(context);
                    string filter = this.Filter.Get(context);

                    // Build request URL
                    List<string> queryParams = new List<string>();
                    queryParams.Add(filter);

                    string returnCols = this.ReturnColumns.Get(context);
                    if (!string.IsNullOrEmpty(returnCols))
                    {
                        queryParams.Add($"select={returnCols}");
                    }

                    // With table users, filter id=eq.1 and return columns id,name the URL is
                    // users?id=eq.1&select=id,name; because it is relative, it is resolved against
                    // the client's BaseAddress.
                    string url = $"{table}?{string.Join("&", queryParams)}";

                    // Execute DELETE
                    HttpResponseMessage response = client.DeleteAsync(url).Result;
                    // A non-success status throws here, so neither output is set and the outer
                    // catch reports the failure.
                    response.EnsureSuccessStatusCode();

                    string responseBody = response.Content.ReadAsStringAsync().Result;
                    ResultJson.Set(context, responseBody);

                    // Parse rows affected
                    int rowsAffected = 0;
                    if (!string.IsNullOrEmpty(responseBody))
                    {
                        try
                        {
                            // Try to parse as array to count rows
                            var resultArray = Newtonsoft.Json.Linq.JArray.Parse(responseBody);
                            // A body of [{"id":1},{"id":2}] gives 2 and an empty body keeps 0; a
                            // non-empty body that is not a JSON array, such as a single object,
                            // falls to the catch and counts as 1.
                            rowsAffected = resultArray.Count;
                        }
                        catch
                        {
                            // If parsing fails, default to 1 for a successful non-empty response
                            rowsAffected = 1;
                        }
                    }
                    RowsAffected.Set(context, rowsAffected);
                }
                catch (Exception ex)
                {
                    // Only the message text of the original exception is carried over; it is not
                    // attached as InnerException.
                    throw new Exception($"PostgreSQL REST Delete failed: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Returns the client for the request: an HttpClient argument is used as is, while a
        /// PersistableRestConnection is asked for a client through CreateClient.
        /// </summary>
        private HttpClient GetHttpClient(NativeActivityContext context)
        {
            object connection = Connection.Get(context);

            if (connection is HttpClient httpClient)
            {
                return httpClient;
            }
            else if (connection is PersistableRestConnection persistable)
            {
                return persistable.CreateClient();
            }

            // Reached for null as well as for any other type, since the type patterns above never
            // match null.
            throw new Exception("Invalid connection type. Use PostgreSQL REST Session activity.");
        }
    }
}
