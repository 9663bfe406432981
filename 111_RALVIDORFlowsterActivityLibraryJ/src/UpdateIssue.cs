/*
 * Updates one existing Jira issue through the connection passed in from a connect activity. It
 * takes the summary and description from inline-script text or from plain arguments, finds the
 * issue with a search request, then reads the create metadata for that project and the issue's
 * current type to learn field ids and schema types. allFields holds that metadata as shared state:
 * custom field ids for Business Value and Story Points are found in it by display name, extra
 * parameters are typed from it, and each field id written into the body is removed from it. Every
 * non-blank argument is turned into a JSON field, and the resulting body is sent with a PUT.
 * Errors thrown in the main block are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using Newtonsoft.Json.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Newtonsoft.Json;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Linq;
using JIRA.Classes.Create;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using JIRA.Classes.CreateMeta;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using JIRA.Classes.Search;
using RALVIDOR.Flowster.Jira.ParameterEditor;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    #region Attributes
    // These attributes only control how the activity is described, placed and drawn in the
    // designer toolbox; Execute never reads them.
    [CustomDescription("Updates the specified issue")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("UpdateIssue")]
    [Designer(typeof(UpdateIssueDesigner))]
    #endregion

    public sealed class UpdateIssue : RALVIDORActivityBase
    {
        #region Constructor
        /// <summary>
        /// The extra-fields collection starts empty rather than null, so the property editor and
        /// Execute begin with an instance to work on.
        /// </summary>
        public UpdateIssue()
        {
            parametersCollection = new ObservableCollection<NameValuePair>();
        }
        #endregion

        #region Properties

        #region Category Parameters

        /// <summary>
        /// Execute casts this value to JIRAConnection. Any other type throws InvalidCastException,
        /// which the outer handler in Execute reports like any other error.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// This value is read only when DescriptionUsing is null or empty. Whitespace-only text
        /// resolves to no description field at all.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the description for the new JIRA issue")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        /// <summary>
        /// When non-empty, this inline-script text takes precedence over Description. Its variables
        /// are resolved against the workflow context at run time.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DescriptionFormatted")]
        [Description("Enter the summary text for the JIRA issue. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string DescriptionUsing { get; set; }

        /// <summary>
        /// When not blank, this is sent as {"reporter": {"name": value}}.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Reporter")]
        [Description("Enter the Reporter name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Reporter { get; set; }

        /// <summary>
        /// When not blank, this is sent as the new issue type. The metadata lookup uses the issue's
        /// current type, not this value.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Issue Type")]
        [Description("Enter the text value of the Issue Type. E.g. 'Bug'")]
        [Browsable(true)]
        [Editor(typeof(JiraIssueTypeEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IssueTypeName { get; set; }

        /// <summary>
        /// Besides the designer's required flag, Execute throws if this is blank or whitespace. It
        /// is used both in the metadata query and as the project key written into the body.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Project Key")]
        [Description("Enter the Project Key")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedProject { get; set; }

        /// <summary>
        /// This text wins over SpecifiedSummary whenever it is neither null nor empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("SummaryFormatted")]
        [Description("Enter the summary text for the JIRA issue. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string SpecifiedSummaryUsing { get; set; }

        /// <summary>
        /// This is read only when SpecifiedSummaryUsing is null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Summary")]
        [Description("Enter the summary text for the JIRA issue")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedSummary { get; set; }

        /// <summary>
        /// Any value that contains "null" in any letter case sends a JSON null name. Every other
        /// value, "-1" included, is sent as it stands.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Assignee")]
        [Description("Enter the Assignee name. Value = null allow to remove the assignee, Value = -1 set the default assignee. All values must be set as string.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedAssignee { get; set; }

        /// <summary>
        /// This is written under the field id whose metadata display name is exactly "Business
        /// Value", and it is sent as a float.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Business Value")]
        [Description("Enter the Business Value")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<float?> BusinessValue { get; set; }

        /// <summary>
        /// This is written under the field id whose metadata display name is exactly "Story
        /// Points", and it is sent as a float.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Story Points")]
        [Description("Enter the Story Points")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<float?> StoryPoints { get; set; }

        /// <summary>
        /// The text is passed through as given; nothing here checks its format.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Due Date")]
        [Description("Enter the Due Date. Required format is 'YYYY-MM-DD' E.g. '2016-04-08'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DueDate { get; set; }

        /// <summary>
        /// The names are split on commas without trimming, so "Database, Portal" sends " Portal"
        /// with a leading space.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Components")]
        [Description("Enter the component name. In case that you need to specify more than one, please enter the names separated by comma. E.g. 'Database,Portal'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Components { get; set; }

        /// <summary>
        /// This goes into the "versions" field and is split on commas the same way as Components.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Affects Versions")]
        [Description("Enter the affected version name. In case that you need to specify more than one, please enter the names separated by comma. E.g. '1.1,1.2'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AffectedVersions { get; set; }

        /// <summary>
        /// This goes into "fixVersions" and is split on commas the same way as Components.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fix Versions")]
        [Description("Enter the fix version name. In case that you need to specify more than one, please enter the names separated by comma. E.g. '1.1,1.2'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FixVersions { get; set; }

        /// <summary>
        /// Entries pass through OverwriteAttribute before use. Each becomes a body field named by
        /// its Name, and it is converted to a number only when the metadata schema type for that id
        /// is "number".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other field ids if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// This key or id is used twice: in the search clause that checks the issue exists, and as
        /// the resource path of the PUT.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Issue Key Or ID")]
        [Description("Specify the key or the id for the issue to be updated")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedIssue { get; set; }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// The work runs in a fixed order: resolve the text inputs, search for the issue, load the
        /// metadata, build the fields, then PUT. Both field lookups depend on allFields, so the
        /// metadata step must come before them.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes, the activity does nothing and tracks
            // nothing.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // The summary stays empty when neither input yields text. An empty summary
                    // adds no summary field, so the issue keeps its current one.
                    var workSpecifiedSummary = "";
                    if (SpecifiedSummaryUsing != null && SpecifiedSummaryUsing != "") //using variables present
                    {
                        // RemoveUsingPrefix splits the script text into text plus a variable list.
                        // ReplaceUsingVariablesWithValues then fills the values in from the
                        // context, and the result becomes the summary.
                        var variablesList = InlineScriptDialog.RemoveUsingPrefix(SpecifiedSummaryUsing, out var tempList, false);
                        variablesList = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, variablesList, tempList, false);
                        workSpecifiedSummary = variablesList;
                    }
                    else if (SpecifiedSummary.Get(context) != null)
                        workSpecifiedSummary = SpecifiedSummary.Get(context);

                    // The connection object is used for all three requests below: the search, the
                    // metadata query and the PUT.
                    var session = (JIRAConnection)Session.Get(context);
                    // allFields is keyed by field id (for example "summary" or a custom field id).
                    // It maps each id to its parsed metadata.
                    var allFields = new Dictionary<string, Field>();
                    // The extra parameters are resolved here, before any request is made.
                    var parameters = OverwriteAttribute(context, parametersCollection);
                    // This check runs before any network call, so a missing project key fails fast
                    // through the outer handler.
                    if (string.IsNullOrWhiteSpace(SpecifiedProject.Get(context)))
                    {
                        throw new Exception("Please specify a valid Project Key");
                    }
                    // "*all" asks the search to return every field. The issue's issuetype is
                    // needed below to build the metadata query.
                    var fields = new List<string> { "*all" };
                    var jqlParameters = new List<string>();
                    // The project key was checked above, so this clause is always added. For issue
                    // "ABC-12" the JQL becomes "Key=ABC-12".
                    if (!string.IsNullOrWhiteSpace(SpecifiedProject.Get(context))) { jqlParameters.Add("Key=" + SpecifiedIssue.Get(context)); }
                    // MaxResults 1 with StartAt 0 means only the first match is returned and used.
                    var rb = JsonConvert.SerializeObject(new SearchRequest()
                    {
                        Fields = fields,
                        JQL = string.Join("&", jqlParameters),
                        MaxResults = 1,
                        StartAt = 0
                    });
                    Issue issue = null;
                    // Any failure here leaves issue null. That includes a request error, a parse
                    // error, or an empty result list that makes index 0 throw. The check below
                    // then reports the issue as not found.
                    try
                    {
                        string response = session.RunQuery(JIRAConnection.JiraResource.search, null, rb, "POST");
                        issue = JsonConvert.DeserializeObject<global::JIRA.Classes.Search.SearchResponse>(response).IssueDescriptions[0];
                    }
                    catch
                    {
                    }

                    if (issue == null)
                    {
                        throw new Exception("The specified Issue could not be found");
                    }
                    // A failure while loading metadata is swallowed and leaves allFields empty.
                    // The update still goes ahead, but the Business Value and Story Points ids are
                    // not found and extra parameters are all sent as strings.
                    try
                    {
                        // For project "ABC" and current type "Bug" this builds
                        // "createmeta?projectKeys=ABC&issuetypeNames=Bug&expand=projects.issuetypes.fields".
                        // The expand part is what makes the response include the field
                        // definitions.
                        var schema = "createmeta?projectKeys=" + SpecifiedProject.Get(context) + "&issuetypeNames="
                                     + issue.Fields.Value<JObject>("issuetype").Value<string>("name")
                                     + "&expand=projects.issuetypes.fields";

                        string response = session.RunQuery(JIRAConnection.JiraResource.issue, schema, null, "GET");
                        var meta = JsonConvert.DeserializeObject<CreateMetaResponse>(response);

                        // Only the first project and its first issue type are read. If any level
                        // is missing or empty, allFields stays empty.
                        if (meta.Projects != null && meta.Projects.Any() 
                                                  && meta.Projects[0].IssueTypes != null && meta.Projects[0].IssueTypes.Any() 
                                                  && meta.Projects[0].IssueTypes[0].Fields != null && meta.Projects[0].IssueTypes[0].Fields.Count > 0)
                        {
                            foreach (var field in meta.Projects[0].IssueTypes[0].Fields)
                            {
                                // Each field value is serialized again and parsed as Field, so
                                // that Name and Schema.Type can be read later.
                                var fieldNode = JsonConvert.DeserializeObject<Field>(field.Value.ToString());
                                allFields.Add(field.Key, fieldNode);
                            }
                        }

                    }
                    catch
                    {
                    }

                    // CreateRequest is reused only as a wrapper: it carries the Fields object that
                    // is serialized into the PUT body.
                    var body = new CreateRequest();
                    var fieldList = new JObject(); var workDescriptionUsing = "";
                    // This follows the same precedence as the summary: non-empty script text wins
                    // over the plain Description argument.
                    if (!string.IsNullOrEmpty(DescriptionUsing))
                    {
                        var variablesList = InlineScriptDialog.RemoveUsingPrefix(DescriptionUsing, out var tempList, false);
                        variablesList = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, variablesList, tempList, false);
                        workDescriptionUsing = variablesList;
                    }
                    else if (!string.IsNullOrEmpty(Description.Get(context)))
                        workDescriptionUsing = Description.Get(context);

                    // Whitespace-only text is skipped, so the issue keeps its existing
                    // description.
                    if (!string.IsNullOrWhiteSpace(workDescriptionUsing))
                    {
                        fieldList.Add(new JProperty("description", workDescriptionUsing));
                        // Removing the id from allFields means the later name lookups and the
                        // number check for extra parameters no longer see a field that is already
                        // set.
                        if (allFields.ContainsKey("description"))
                        {
                            allFields.Remove("description");
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(IssueTypeName.Get(context)))
                    {
                        // The issue type is sent by name, e.g. {"issuetype": {"name": "Bug"}}.
                        fieldList.Add(new JProperty("issuetype", new JObject(new JProperty("name", IssueTypeName.Get(context)))));
                        if (allFields.ContainsKey("issuetype"))
                        {
                            allFields.Remove("issuetype");
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(SpecifiedAssignee.Get(context)))
                    {
                        // For "NULL" the body gets {"assignee": {"name": null}}. For "jdoe" it
                        // gets {"assignee": {"name": "jdoe"}}.
                        if (!SpecifiedAssignee.Get(context).ToLower().Contains("null"))
                            fieldList.Add(new JProperty("assignee", new JObject(new JProperty("name", SpecifiedAssignee.Get(context)))));
                        else
                            fieldList.Add(new JProperty("assignee", new JObject(new JProperty("name", null))));
                        if (allFields.ContainsKey("assignee"))
                        {
                            allFields.Remove("assignee");
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(Reporter.Get(context)))
                    {
                        fieldList.Add(new JProperty("reporter", new JObject(new JProperty("name", Reporter.Get(context)))));
                        if (allFields.ContainsKey("reporter"))
                        {
                            allFields.Remove("reporter");
                        }
                    }
                    // Unlike the other fields, project is written on every run, because the key
                    // was already required above.
                    fieldList.Add(new JProperty("project", new JObject(new JProperty("key", SpecifiedProject.Get(context)))));
                    if (allFields.ContainsKey("project"))
                    {
                        allFields.Remove("project");
                    }

                    if (!string.IsNullOrWhiteSpace(workSpecifiedSummary))
                    {
                        fieldList.Add(new JProperty("summary", workSpecifiedSummary));
                        if (allFields.ContainsKey("summary"))
                        {
                            allFields.Remove("summary");
                        }
                    }

                    // The value is read once into a local; the blank check below reads the
                    // argument again.
                    var fixVersion = FixVersions.Get(context);

                    // "1.1,1.2" becomes [{"name":"1.1"},{"name":"1.2"}], and "1.1" becomes
                    // [{"name":"1.1"}]. Both branches give the same shape.
                    if (!string.IsNullOrWhiteSpace(FixVersions.Get(context)))
                    {
                        var fixVersions = new JArray();
                        if (fixVersion.Contains(","))
                        {
                            foreach (var v in fixVersion.Split(','))
                            {
                                fixVersions.Add(new JObject(new JProperty("name", v)));
                            }
                        }
                        else
                        {
                            fixVersions.Add(new JObject(new JProperty("name", fixVersion)));
                        }
                        fieldList.Add(new JProperty("fixVersions", fixVersions));
                        if (allFields.ContainsKey("fixVersions"))
                        {
                            allFields.Remove("fixVersions");
                        }
                    }

                    // Affects Versions is stored under the id "versions", not "affectedVersions".
                    var affectedVersion = AffectedVersions.Get(context);

                    if (!string.IsNullOrWhiteSpace(AffectedVersions.Get(context)))
                    {
                        var affectedVersions = new JArray();
                        if (affectedVersion.Contains(","))
                        {
                            foreach (var v in affectedVersion.Split(','))
                            {
                                affectedVersions.Add(new JObject(new JProperty("name", v)));
                            }
                        }
                        else
                        {
                            affectedVersions.Add(new JObject(new JProperty("name", affectedVersion)));
                        }
                        fieldList.Add(new JProperty("versions", affectedVersions));
                        if (allFields.ContainsKey("versions"))
                        {
                            allFields.Remove("versions");
                        }
                    }

                    // First throws InvalidOperationException when no metadata field has this
                    // display name. The exception is swallowed and busiProperty keeps its initial
                    // value.
                    var busiProperty = "";
                    try
                    {
                        busiProperty = allFields.First(x => x.Value.Name == "Business Value").Key;
                    }
                    catch
                    {
                    }
                    // The nullable value is checked with HasValue, so zero is still sent; only an
                    // unset argument is skipped.
                    if (BusinessValue.Get(context).HasValue)
                    {
                        fieldList.Add(new JProperty(busiProperty, BusinessValue.Get(context).Value));
                        if (allFields.ContainsKey(busiProperty))
                        {
                            allFields.Remove(busiProperty);
                        }
                    }

                    // The Story Points id is looked up by display name in the same way as Business
                    // Value, and a failed lookup is also swallowed.
                    var storyProperty = "";
                    try
                    {
                        storyProperty = allFields.First(x => x.Value.Name == "Story Points").Key;
                    }
                    catch
                    {
                    }
                    // Zero story points are sent as well; only an unset argument is skipped.
                    if (StoryPoints.Get(context).HasValue)
                    {
                        fieldList.Add(new JProperty(storyProperty, StoryPoints.Get(context).Value));
                        if (allFields.ContainsKey(storyProperty))
                        {
                            allFields.Remove(storyProperty);
                        }
                    }

                    // The due date is written as a plain string under "duedate".
                    if (!string.IsNullOrWhiteSpace(DueDate.Get(context)))
                    {
                        fieldList.Add(new JProperty("duedate", DueDate.Get(context)));
                        if (allFields.ContainsKey("duedate"))
                        {
                            allFields.Remove("duedate");
                        }
                    }

                    // Components go under "components" as name objects. For example,
                    // "Database,Portal" becomes [{"name":"Database"},{"name":"Portal"}].
                    var component = Components.Get(context);

                    if (!string.IsNullOrWhiteSpace(component))
                    {
                        var components = new JArray();
                        if (component.Contains(","))
                        {
                            foreach (var v in component.Split(','))
                            {
                                components.Add(new JObject(new JProperty("name", v)));
                            }
                        }
                        else
                        {
                            components.Add(new JObject(new JProperty("name", component)));
                        }

                        fieldList.Add(new JProperty("components", components));
                        if (allFields.ContainsKey("components"))
                        {
                            allFields.Remove("components");
                        }
                    }

                    // Extra parameters are added after all named arguments. JObject.Add throws
                    // when a property name already exists, so reusing an id set earlier (for
                    // example "summary") fails through the outer handler.
                    if (parameters.Count > 0)
                    {
                        foreach (var param in parameters)
                        {
                            // Numeric conversion needs the id to still be in allFields with schema
                            // type "number". An id removed above, or one missing from the
                            // metadata, takes the string path.
                            if (allFields.ContainsKey(param.Name) && allFields[param.Name].Schema.Type == "number")
                            {
                                // float.TryParse uses the current culture. "3.5" becomes 3.5f,
                                // while "abc" throws an exception that names the field.
                                if (float.TryParse(param.Value, out var tmp))
                                {
                                    fieldList.Add(new JProperty(param.Name, tmp));
                                }
                                else
                                {
                                    throw new Exception("Please specify a valid number for the field: " + param.Name);
                                }
                            }
                            else
                            {
                                fieldList.Add(new JProperty(param.Name, param.Value));
                            }

                            // Removing the id keeps allFields in step with what has already been
                            // written to the body.
                            if (allFields.ContainsKey(param.Name))
                            {
                                allFields.Remove(param.Name);
                            }
                        }
                    }

                    body.Fields = fieldList;
                    // The serialized body is both tracked and sent, so the tracked text matches
                    // the request.
                    var requestbody = JsonConvert.SerializeObject(body);
                    try
                    {
                        // The request body is tracked only when TrackOutputs is Yes.
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("Jira Requestbody", requestbody, context);
                        }
                        // The PUT targets the issue resource with the key or id in the path; the
                        // response is not read.
                        session.RunQuery(JIRAConnection.JiraResource.issue, SpecifiedIssue.Get(context), requestbody, "PUT");
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "Issue is now updated", context);
                        }
                    }
                    catch
                    {
                        // A failed PUT is swallowed here. It is tracked only when TrackOutputs is
                        // Yes, and it never reaches the outer handler, so StopOnError does not
                        // apply to it.
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            TrackData("", "Could not update the specified issue", context);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The message quotes e.Message and then adds the inner exception's full
                    // ToString text when there is one.
                    var errorMessage = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException + "\"";
                    }
                    // This tracking happens whatever TrackOutputs is set to.
                    TrackData("", errorMessage, context);

                    // The rethrown exception carries only the composed message; the original
                    // exception is not attached as its inner exception.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        #endregion
    }
}
