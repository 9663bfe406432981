/*
 * Runs a workflow step that creates, reads, updates or searches ServiceNow knowledge articles in
 * the kb_knowledge table. Execute casts the Connection input to a ServiceNowClient made by an
 * earlier step. It picks a relative endpoint and HTTP verb from Action and passes them, plus any
 * JSON body, to client.MakeRequest. The raw response text goes to Result, and is also tracked when
 * TrackOutputs is Yes. Any exception becomes a tracked message and is rethrown only when
 * StopOnError is Yes, so otherwise the workflow carries on with Result never set.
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
    /// These attributes place the activity under the ServiceNow branch of the toolbox tree and
    /// render it with ServiceNowDesigner.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png")]
    [CustomDescription("Create, update, get, or search for a ServiceNow knowledge article.")]
    [Designer(typeof(ServiceNowDesigner))]
    [DisplayName("Manage Knowledge Article")]
    [ShowInToolbox(true)]
    public class KnowledgeManagement : RALVIDORActivityBase
    {
        [Category("Connection")]
        [Description("The ServiceNow connection object to use for API communication. This should be the output from a previous 'Connect to ServiceNow' activity. Example: Connect the output variable from your Connect activity, such as 'ServiceNowConnection'.")]
        [DisplayName("Connection")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> Connection { get; set; }

        [Category("Input")]
        [Description("The operation to perform on knowledge articles. Options include: Create (create a new article), Update (modify an existing article), Get (retrieve a specific article by ID), or Search (find articles matching specified criteria).")]
        [DisplayName("Action")]
        [RequiredArgument]
        public KnowledgeAction Action { get; set; }

        [Category("Input")]
        [Description("The unique system ID (sys_id) of the knowledge article to retrieve or update. Required for Get and Update actions, not needed for Create or Search. This is a 32-character alphanumeric string like 'a9e9c33dc61122760072455df62663d2'. You can obtain this from a previous Get or Create operation.")]
        [DisplayName("Article ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> ArticleId { get; set; }

        [Category("Input")]
        [Description("JSON string containing the knowledge article fields for creation or update. Click the button to open a user-friendly form interface for easier data entry. Typical fields: short_description, text, kb_knowledge_base, workflow_state, etc.")]
        [DisplayName("Article Data (Form)")]
        [Editor(typeof(ParameterEditors.KnowledgeFormEditor), typeof(DialogPropertyValueEditor))]
        public string ArticleData { get; set; }

        [Category("Input")]
        [Description("Search term or expression to find matching knowledge articles. Used only with the Search action. You can use simple text queries or more complex ServiceNow encoded query strings. Examples: 'password reset' for a simple search, or 'workflow_state=published^category=hardware' for a more specific query.")]
        [DisplayName("Query")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Query { get; set; }

        [Category("Output")]
        [Description("Contains the API response as a JSON string. For Create/Get/Update actions, this includes details of the specific article. For Search actions, it contains an array of matching articles. The structure typically includes a 'result' property with article details or a 'results' array for searches.")]
        [DisplayName("Result")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Result { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the name of the Yes enum value; for any other
            // value nothing runs, nothing is tracked and Result stays unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The as cast gives null both for an unbound connection and for an object of
                    // another type, and the check turns either case into an exception for the
                    // catch block.
                    var client = Connection.Get(context) as ServiceNowClient;
                    if (client == null)
                    {
                        throw new Exception("Connection is not a valid ServiceNowClient object. Please use the output from 'Connect to ServiceNow'.");
                    }

                    // Every input is read up front, though each branch uses only some of them.
                    var action = Action;
                    var articleId = ArticleId.Get(context);
                    var articleData = ArticleData;
                    var query = Query.Get(context);

                    string result = null;

                    // Each case builds a path relative to the client, e.g. Get with ArticleId abc
                    // gives table/kb_knowledge/abc; an Action value with no case leaves result
                    // null, and null is still written to Result.
                    switch (action)
                    {
                        case KnowledgeAction.Create:
                            result = client.MakeRequest("table/kb_knowledge", HttpMethod.Post, articleData);
                            break;
                        case KnowledgeAction.Get:
                            result = client.MakeRequest($"table/kb_knowledge/{articleId}", HttpMethod.Get, null);
                            break;
                        case KnowledgeAction.Update:
                            // Update sends the same kind of JSON body as Create, but with the
                            // PATCH verb, built from its name, against the record's own path.
                            result = client.MakeRequest($"table/kb_knowledge/{articleId}", new HttpMethod("PATCH"), articleData);
                            break;
                        case KnowledgeAction.Search:
                            result = client.MakeRequest($"table/kb_knowledge?sysparm_query=short_descriptionLIKE{query}", HttpMethod.Get, null);
                            break;
                    }

                    // The response is stored as raw text with no parsing, so later steps must
                    // parse the JSON themselves.
                    Result.Set(context, result);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Result", result, context);
                    }
                }
                catch (Exception e)
                {
                    // The message and, when present, the inner exception's full ToString text
                    // (type, message and stack trace) are folded into one string.
                    string detail = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        detail = detail + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    // The detail is tracked under an empty name before the StopOnError check, so
                    // failures are recorded even when the workflow continues.
                    TrackData("", detail, context);
                    // The new Exception carries only the detail text, so the original exception
                    // type is not passed on to the caller.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(detail);
                }
            }
        }
    }
}
