/*
 * Builds a JIRA search request from the activity's filter arguments, sends it through a JIRA
 * connection object supplied by an earlier activity, and flattens each returned issue into two
 * outputs. Execute first joins the project, assignee, summary and free JQL inputs into one query
 * string and turns the field filter into the request's field list. It then serialises the request
 * to JSON and posts it to the search resource. Each issue in the response becomes a map of field
 * name to text, with names unique regardless of case, which is written both as a dictionary and as
 * a list of "name:value" strings. Failures while querying or parsing are logged as no issues found
 * and still yield outputs, while earlier failures go to the error path that can stop the workflow.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    /// <summary>
    /// Workflow activity that queries JIRA issues; everything it does depends on Session holding a
    /// connection object created by the connect activity.
    /// </summary>
    [CustomDescription("Gets all the issues for the existing JIRA account")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("GetIssues")]
    [Designer(typeof(GetIssuesDesigner))]
    public sealed class GetIssues : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the field filter so a newly placed activity requests every field by default.
        /// </summary>
        public GetIssues()
            : base()
        {
            // The string literal converts implicitly to an InArgument<string> holding the constant
            // "*all", which Execute passes on as the single requested field.
            this.FieldFilter = "*all";
        }

        /// <summary>
        /// Cast to JIRAConnection at run time; any other object type fails the cast and goes to the
        /// outer error handler.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// Becomes a "project=" clause in the query when not blank or whitespace.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Project Filter")]
        [Browsable(true)]
        [Description("Enter the Project Key to search only for the issues regarding this project")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedProject { get; set; }



        /// <summary>
        /// Becomes an "assignee=" clause when not blank or whitespace.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Assignee")]
        [Description("Enter the Assignee name to search only for the issues assigned to this user")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedAssignee { get; set; }




        /// <summary>
        /// Becomes a "summary~" clause, a text match in JQL, when not blank or whitespace.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Summary")]
        [Description("Enter the summary text for the issues to search for")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedSummary { get; set; }



        /// <summary>
        /// Sent unchanged as the request's result limit; only the page starting at index 0 is
        /// fetched.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Max Results")]
        [RequiredArgument]
        [Description("Enter the number of issues to retrieve")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> MaxResults { get; set; }

        /// <summary>
        /// Appended after the generated clauses, or used alone when none were generated.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Enter your custom JQL Query. The JQL query is added in addition to the other parameters.")]
        [DisplayName("JQL Query")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> JQL { get; set; }

        /// <summary>
        /// Split on commas with no trimming, so "summary, status" yields "summary" and " status";
        /// an empty value falls back to id and Key.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Enter the names of the needed fields comma seperated or set *all to get all fields.")]
        [DisplayName("Fields")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> FieldFilter { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [Browsable(false)]
        [Description("Enter the additional fields to be added to the output values separated by comma. E.g 'Business Value,Story Points'")]
        [DisplayName("Additional Fields")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> AdditionalFields { get; set; }





        /// <summary>
        /// One inner collection per issue, each string formed as field name, colon, field value,
        /// e.g. "Key:ABC-1".
        /// </summary>
        [Category("Read-Only Output")]
        [Description("Outputs a collection of issues with their properties." +
            "To use the elements of the collection, use Get Element From Collection activity ")]
        [DisplayName("Output Issues")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// One dictionary per issue with Id, Key and then the returned fields; every value Execute
        /// stores here is a string, with nested values already flattened.
        /// </summary>
        [Category("Read-Only Output")]
        [Description("Outputs collection (of Dictionary<string,string>). The Dictonary Values can be accessed by the Keyname / Propertyname example: " +
            "variable(<index>)(\"Propertyname\"). The value datatype depends on the property. The main typs are string or array of String. " +
            "The main collection can be accessed by the index or the custom for each activity.")]
        [DisplayName("Output as Dictionary")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Dictionary<string, string>>> DictionaryOutput { get; set; }




        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with "Yes"; any other value skips the whole activity and
            // leaves both outputs unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                
                try
                {
                    // A session of the wrong type throws here and lands in the outer catch rather
                    // than the inner one.
                    JIRAConnection jiraConnection = (JIRAConnection)this.Session.Get(context);
                #region get the input values

                    List<string> fields = new List<string>();
                    // Null and empty both take the fallback branch.
                    if (!string.IsNullOrEmpty(this.FieldFilter.Get(context)))
                    {
                        fields = this.FieldFilter.Get(context).Split(new char[] { ',' }).ToList<string>();
                    }
                    else
                    {
                        fields = new List<string>()
                        {
                            "id",
                            "Key"
                        };
                    }
                    // Each non-blank filter adds one clause; blank or whitespace inputs add
                    // nothing.
                    List<string> jqlQueryFilter = new List<string>();

                    if (!string.IsNullOrWhiteSpace(this.SpecifiedProject.Get(context)))
                        jqlQueryFilter.Add("project=" + this.SpecifiedProject.Get(context));
                    if (!string.IsNullOrWhiteSpace(this.SpecifiedAssignee.Get(context)))
                        jqlQueryFilter.Add("assignee=" + this.SpecifiedAssignee.Get(context));
                    if (!string.IsNullOrWhiteSpace(this.SpecifiedSummary.Get(context)))
                        jqlQueryFilter.Add("summary~" + this.SpecifiedSummary.Get(context));
                    global::JIRA.Classes.Search.SearchRequest request = new global::JIRA.Classes.Search.SearchRequest();
                    request.Fields = fields;
                    if (!string.IsNullOrWhiteSpace(this.JQL.Get(context)))
                    {
                        // With project "ABC" and JQL "status=Done" the result is
                        // "project=ABC&status=Done"; with no filters the JQL is sent exactly as
                        // typed.
                        if (jqlQueryFilter.Count > 0)
                            request.JQL = string.Join("&", jqlQueryFilter) + "&" + this.JQL.Get(context);
                        else 
                            request.JQL = this.JQL.Get(context);
                    }
                    else
                    {
                        // With no filters and no JQL this is the empty string.
                        request.JQL = string.Join("&", jqlQueryFilter);
                    }
                    request.MaxResults = this.MaxResults.Get(context);
                    // The search always starts at the first result, so issues beyond MaxResults
                    // are not fetched.
                    request.StartAt = 0;
                    // The request is serialised once and the same text serves both for tracking
                    // and as the POST body.
                    string body = Newtonsoft.Json.JsonConvert.SerializeObject(request);

                    Collection<Collection<string>> outValues = new Collection<Collection<string>>();
                    
                    // Log data
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Logged before the call, so the body and query are recorded even if the
                        // request then fails.
                        TrackData("Jira Body", body, context);
                        TrackData("JQL Query", request.JQL, context);
                    }

                    #endregion

                    Collection<Dictionary<string, string>> outputDictionary = new Collection<Dictionary<string, string>>();
                    
                    // Failures in the query, deserialisation or per-issue mapping are caught here
                    // rather than by the outer handler, so they never trigger StopOnError.
                    try
                    {
                        // Posts the JSON body to the search resource; the raw response text is
                        // returned for parsing below.
                        string result = jiraConnection.RunQuery(JIRAConnection.JiraResource.search, null, body, "POST");

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Jira Response", result, context);
                        }


                        // The response is mapped onto the SearchResponse type, whose
                        // IssueDescriptions holds the issues iterated next.
                        global::JIRA.Classes.Search.SearchResponse response =
                            Newtonsoft.Json.JsonConvert.DeserializeObject<global::JIRA.Classes.Search.SearchResponse>(result);
                        foreach (global::JIRA.Classes.Search.Issue issue in response.IssueDescriptions)
                        {
                            Dictionary<string, string> dataOutput = new Dictionary<string, string>();
                            // Id and Key are inserted first so the duplicate check below keeps
                            // them over same-named entries in Fields.
                            dataOutput.Add("Id", issue.Id.ToString());
                            dataOutput.Add("Key", issue.Key.ToString());
                            if (issue.Fields != null)
                            {
                                foreach (KeyValuePair<string, JToken> field in issue.Fields)
                                {
                                    // Case-insensitive check: a field called "id" or "KEY" in
                                    // Fields is skipped because Id and Key are already present,
                                    // and of two field names differing only in case the first
                                    // wins.
                                    if (dataOutput.Any(x => x.Key.ToLower() == field.Key.ToLower()) == false)
                                    {
                                        string val;
                                        try
                                        {
                                            // A token with children, such as an array of objects,
                                            // is reduced to the "name" value of each child joined
                                            // by semicolons, e.g. [{"name":"A"},{"name":"B"}]
                                            // gives "A;B".
                                            if (field.Value.HasValues)
                                            {
                                                val = String.Join(";", field.Value.Values("name"));
                                            }
                                            else if (field.Value.Type == JTokenType.Object)
                                            {
                                                // Reached only for an object token with no children;
                                                // reads its "name" property.
                                                val = field.Value.Value<string>("name");
                                            }
                                            else
                                            {
                                                // Scalars such as strings, numbers or null become
                                                // their text form.
                                                val = field.Value.ToString();
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // If extracting names throws, the token's full JSON
                                            // text is kept instead, so the field is still added.
                                            val = field.Value.ToString();
                                        }
                                        dataOutput.Add(field.Key, val);
                                    }
                                }
                            }
                            // Both outputs receive the same entries for an issue and stay in step
                            // by index.
                            outputDictionary.Add(dataOutput);
                            outValues.Add(new Collection<string>(dataOutput.Select(x => x.Key + ":" + x.Value).ToList()));
                        }
                        // Each issue is logged as a separator line followed by one entry per
                        // "name:value" string, labelled with its two indexes.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            for (int i = 0; i < outValues.Count; i++)
                            {
                                TrackData("", "***************************************", context);
                                for (int j = 0; j < outValues[i].Count; j++)
                                {
                                    TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", outValues[i][j].ToString(), context);
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any failure inside the block is reported with this fixed text; issues
                        // already mapped before the failure stay in the collections.
                        TrackData("", "No issues were found", context);
                    }
                    // Reached after success or after the inner catch, so downstream activities get
                    // empty or partly filled collections rather than unset outputs.
                    Output.Set(context, outValues);
                    DictionaryOutput.Set(context, outputDictionary);
                                    
            }
                catch (Exception ex)
                {
                    // The message combines the exception text with the inner exception's full text
                    // when one exists.
                    string message = "An error has occurred. The error is \"" +
                        ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                // The error is always logged; without StopOnError the activity completes and both
                // outputs stay unset.
                TrackData("", message, context);

                // if the stop on error set, stop the execution and throw the exception
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(message);
            }
            }
        }
    }
}
