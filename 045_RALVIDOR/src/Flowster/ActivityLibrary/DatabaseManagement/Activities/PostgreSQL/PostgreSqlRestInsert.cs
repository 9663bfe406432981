/*
 * Inserts one or more rows into a table through a REST endpoint by posting a JSON body. Execute
 * gets an HttpClient from the Connection argument through GetHttpClient and builds a relative URL
 * from the table name and an optional select list. It posts DataJson as UTF-8 application/json and
 * blocks until the reply arrives. The reply body becomes ResultJson, and RowsAffected is the
 * element count when that body is a JSON array. Nothing runs unless Enabled is Yes, and failures
 * surface as one exception prefixed with the activity name.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net.Http;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    [CustomDescriptionAttribute("Executes INSERT queries against PostgreSQL via REST API")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/PostgreSQL REST")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(PostgresDesigner))]
    [DisplayName("PostgreSQL REST Insert")]
    public sealed class PostgreSQLRestInsert : RALVIDORActivityBase
    {
        #region Input

        /// <summary>
        /// Typed as object because either an HttpClient or a PersistableRestConnection is accepted;
        /// GetHttpClient rejects other types.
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
        [Description("Table name to insert into")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Table { get; set; }

        /// <summary>
        /// Sent as the request body exactly as given; it is not parsed or checked here, so
        /// malformed JSON only shows up as a failing reply status.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Data JSON")]
        [Description("JSON data to insert (object or array of objects)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DataJson { get; set; }

        /// <summary>
        /// Optional; when null or empty, the URL has no query string at all.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Return Columns")]
        [Description("Columns to return after insert (comma-separated, * for all)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ReturnColumns { get; set; }

        #endregion

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Result JSON")]
        [Description("Insert result as JSON string")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ResultJson { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Rows Affected")]
        [Description("Number of rows inserted")]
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
                    string dataJson = this.DataJson.Get(context);

                    // Build request URL
                    string url = $"{table}";
                    string returnCols = this.ReturnColumns.Get(context);
                    if (!string.IsNullOrEmpty(returnCols))
                    {
                        // With table users and return columns id the URL becomes users?select=id;
                        // it is relative, so the client's BaseAddress supplies the rest.
                        url += $"?select={returnCols}";
                    }

                    // Build request content
                    StringContent content = new StringContent(dataJson, Encoding.UTF8, "application/json");

                    // Execute INSERT
                    HttpResponseMessage response = client.PostAsync(url, content).Result;
                    // A non-success status throws here, before either output is set, and the outer
                    // catch wraps it.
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
                            // A reply of [{"id":5}] gives 1 and an empty reply keeps 0; a
                            // non-empty reply that is not a JSON array, such as a single object,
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
                    // Only the message of the original exception is kept; it is not attached as
                    // InnerException.
                    throw new Exception($"PostgreSQL REST Insert failed: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Same resolution as in the delete activity: an HttpClient argument is returned as is, a
        /// PersistableRestConnection supplies a client through CreateClient, and anything else,
        /// null included, throws.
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

            throw new Exception("Invalid connection type. Use PostgreSQL REST Session activity.");
        }
    }
}
