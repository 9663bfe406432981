/*
 * Builds and sends a JIRA issue-creation request from a workflow activity. At run time, when
 * enabled, it picks the description and summary from either inline script text or plain arguments.
 * It then asks the createmeta endpoint which fields the project and issue type define, and which
 * of them are required. Each supplied value goes into one JSON field object, and its entry is
 * struck from that field map. Required fields still left in the map after the named inputs and the
 * 'Other' pairs cause one error listing them. The POST response's id and key fill the outputs, and
 * any exception is tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using JIRA.Classes.Create;
using JIRA.Classes.CreateMeta;
using Newtonsoft.Json;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using Newtonsoft.Json.Linq;


namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    /// <summary>
    /// Workflow activity whose designer-visible properties map onto JIRA issue fields; all work
    /// happens in Execute against the connection passed in Session.
    /// </summary>
    [CustomDescription("Creates a new issue")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(false)]
    [DisplayName("CreateIssue")]
    [Designer(typeof(CreateIssueDesigner))]
    public sealed class CreateIssue : RALVIDORActivityBase
    {
        /// <summary>
        /// The 'Other' collection starts empty rather than null. IssueTypeName defaults to "Bug",
        /// which feeds both the createmeta query and the issuetype field of the request.
        /// </summary>
        public CreateIssue()
        {
            parametersCollection = new ObservableCollection<NameValuePair>();
            IssueTypeName = "Bug";
        }


        /// <summary>
        /// Execute casts this value to JIRAConnection, so any other object type raises an exception
        /// that the outer handler in Execute reports.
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
        /// When non-empty, this script text wins over the Description argument; its $using
        /// references are replaced with workflow values at run time.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description Formatted")]
        [Description("Enter the description for the new JIRA issue. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string DescriptionUsing { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the description for the new JIRA issue")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time; it is inserted
        /// into the createmeta query and sent as the issuetype name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Issue Type")]
        [Description("Enter the text value of the Issue Type. E.g. 'Bug'")]
        [Browsable(true)]
        [Editor(typeof(JiraIssueTypeEditor), typeof(PropertyValueEditor))]
        public string IssueTypeName { get; set; }


        /// <summary>
        /// A blank or whitespace value makes Execute throw before any request is sent.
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

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Summary Description")]
        [Description("Enter the summary text for the JIRA issue")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedSummary { get; set; }

        /// <summary>
        /// When non-empty, this script text wins over SpecifiedSummary and is resolved the same way
        /// as DescriptionUsing.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Summary Formatted")]
        [Description("Enter the description for the new JIRA issue. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string SummaryUsing { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Reporter")]
        [Description("Enter the Reporter name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Reporter { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Assignee")]
        [Description("Enter the Assignee name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedAssignee { get; set; }

        /// <summary>
        /// Sent under the field id whose metadata display name is exactly "Business Value"; a null
        /// value means the field is not sent.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Business Value")]
        [Description("Enter the Business Value")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<float?> BusinessValue { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Story Points")]
        [Description("Enter the Story Points")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<float?> StoryPoints { get; set; }

        /// <summary>
        /// Passed through as text with no parsing, so the format is checked only by the server.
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
        /// Split on commas with no trimming, so "Database, Portal" sends the names "Database" and "
        /// Portal".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Components")]
        [Description("Enter the component name. In case that you need to specify more than one, please enter the names separated by comma. E.g. 'Database,Portal'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Components { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Affects Versions")]
        [Description("Enter the affected version name. In case that you need to specify more than one, please enter the names separated by comma. E.g. '1.1,1.2'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AffectedVersions { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fix Versions")]
        [Description("Enter the fix version name. In case that you need to specify more than one, please enter the names separated by comma. E.g. '1.1,1.2'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FixVersions { get; set; }

        /// <summary>
        /// Each pair is added to the request under its name as a field id; names typed as number in
        /// the metadata are parsed as floats, and all others are sent as strings.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other field ids if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }

        /// <summary>
        /// Set from the Key of the create response.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Key")]
        [Description("Outputs the key for the new issue")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputKey { get; set; }

        /// <summary>
        /// Set from the Id of the create response, converted to a string.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Id")]
        [Description("Outputs the Id for the new issue")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputId { get; set; }




        /// <summary>
        /// Does nothing at all unless Enabled equals the Yes value.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Precedence is DescriptionUsing, then Description, then an empty string that
                    // leaves the field out of the request.
                    string description = "";
                    if (!string.IsNullOrEmpty(DescriptionUsing))
                    {
                        HashSet<string> usedVariables;
                        description = InlineScriptDialog.RemoveUsingPrefix(DescriptionUsing, out usedVariables, false);
                        description = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, description, usedVariables, false);
                    }
                    else if (Description.Get(context) != null)
                    {
                        description = Description.Get(context);
                    }

                    Dictionary<string, Field> usedFields = new Dictionary<string, Field>();
                    // The resolved 'Other' pairs, iterated after all named fields so they can
                    // supply required fields the named inputs do not cover.
                    List<NameValuePair> p = base.OverwriteAttribute(context, parametersCollection);
                    JIRAConnection conn = (JIRAConnection)Session.Get(context);
                    // The project key is checked up front because both the metadata query and the
                    // project field depend on it.
                    if (string.IsNullOrWhiteSpace(SpecifiedProject.Get(context)))
                    {
                        throw new Exception("Please specify a valid Project Key");
                    }
                    
                    // The empty catch means any failure here, whether network, parse or missing
                    // data, leaves usedFields incomplete or empty. In that case fewer or none of
                    // the required-field checks below can fire, and the request is sent with only
                    // the supplied values.
                    try
                    {
                        // For project "ABC" and type "Bug" this yields
                        // "createmeta?projectKeys=ABC&issuetypeNames=Bug&expand=projects.issuetypes.fields".
                        string jsonRequest = string.Format("createmeta?projectKeys={0}&issuetypeNames={1}&expand=projects.issuetypes.fields", SpecifiedProject.Get(context), IssueTypeName);
                        CreateMetaResponse createMetaResponse = JsonConvert.DeserializeObject<CreateMetaResponse>(conn.RunQuery(JIRAConnection.JiraResource.issue, jsonRequest, null, "GET"));

                        // Only the first project and its first issue type are read; each nested
                        // level is checked so that missing data skips the loop instead of
                        // throwing.
                        if (createMetaResponse.Projects != null && createMetaResponse.Projects.Length > 0 && createMetaResponse.Projects[0].IssueTypes != null
                            && createMetaResponse.Projects[0].IssueTypes.Length > 0 && createMetaResponse.Projects[0].IssueTypes[0].Fields != null
                            && createMetaResponse.Projects[0].IssueTypes[0].Fields.Count > 0)
                        {
                            foreach (var item in createMetaResponse.Projects[0].IssueTypes[0].Fields)
                            {
                                // Each field's raw JSON value is turned back into text and parsed
                                // as Field, keyed by the field id, so its Name, Required and
                                // Schema can be read later.
                                Field newfield = JsonConvert.DeserializeObject<Field>(item.Value.ToString());
                                usedFields.Add(item.Key, newfield);
                            }
                        }
                    }
                    catch { }

                    
                    CreateRequest request = new CreateRequest();
                    JObject allFieldsJson = new JObject();

                    // Every field below follows one pattern. A supplied value is added to the JSON
                    // and its id is removed from usedFields. A missing value throws only if the
                    // metadata marks the field required. Removal matters because the final check
                    // reports whatever required ids remain.
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        allFieldsJson.Add(new JProperty("description", description));
                        if (usedFields.ContainsKey("description"))
                            usedFields.Remove("description");

                    }
                    else
                    {
                        if (usedFields.ContainsKey("description") && usedFields["description"].Required == true)
                        {
                            throw new Exception("Description field is required");
                        }
                    }

                    // The issue type and, below, the project are always sent, so their ids are
                    // removed unconditionally.
                    allFieldsJson.Add(new JProperty("issuetype", new JObject(new JProperty("name", IssueTypeName))));
                    if (usedFields.ContainsKey("issuetype"))
                        usedFields.Remove("issuetype");


                    // User fields are sent as an object holding a name, for example {"name":
                    // "jdoe"}.
                    if (!string.IsNullOrWhiteSpace(SpecifiedAssignee.Get(context)))
                    {
                        allFieldsJson.Add(new JProperty("assignee", new JObject(new JProperty("name", SpecifiedAssignee.Get(context)))));
                        if (usedFields.ContainsKey("assignee"))
                            usedFields.Remove("assignee");
                    }
                    else
                    {
                        if (usedFields.ContainsKey("assignee") && usedFields["assignee"].Required == true)
                        {
                            throw new Exception("Assignee field is required");
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(Reporter.Get(context)))
                    {
                        allFieldsJson.Add(new JProperty("reporter", new JObject(new JProperty("name", Reporter.Get(context)))));
                        if (usedFields.ContainsKey("reporter"))
                            usedFields.Remove("reporter");
                    }
                    else
                    {
                        if (usedFields.ContainsKey("reporter") && usedFields["reporter"].Required == true)
                        {
                            throw new Exception("Reporter field is required");
                        }
                    }

                    // The project is referenced by key, taken from the argument that was validated
                    // above.
                    allFieldsJson.Add(new JProperty("project", new JObject(new JProperty("key", SpecifiedProject.Get(context)))));
                    if (usedFields.ContainsKey("project"))
                        usedFields.Remove("project");

                    // The summary resolves like the description. Because the next test uses
                    // IsNullOrWhiteSpace, a summary made only of spaces counts as missing.
                    string summary = "";
                    if (!string.IsNullOrEmpty(SummaryUsing))
                    {
                        HashSet<string> usedVariables;
                        summary = InlineScriptDialog.RemoveUsingPrefix(SummaryUsing, out usedVariables, false);
                        summary = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, summary, usedVariables, false);
                    }
                    else if (!string.IsNullOrEmpty(SpecifiedSummary.Get(context)))
                    {
                        summary = SpecifiedSummary.Get(context);
                    }

                    if (!string.IsNullOrWhiteSpace(summary))
                    {
                        allFieldsJson.Add(new JProperty("summary", summary));
                        if (usedFields.ContainsKey("summary"))
                            usedFields.Remove("summary");
                    }

                    else
                    {
                        if (usedFields.ContainsKey("summary") && usedFields["summary"].Required == true)
                        {
                            throw new Exception("Summary field is required");
                        }
                    }



                    // For "1.1,1.2" this builds [{"name":"1.1"},{"name":"1.2"}], and a value
                    // without commas gives a one-element array. A trailing comma, as in "1.1,",
                    // adds a second entry whose name is empty.
                    string tempField = FixVersions.Get(context);
                    if (!string.IsNullOrWhiteSpace(FixVersions.Get(context)))
                    {
                        var fix = new JArray();
                        if (tempField.Contains(","))
                        {
                            foreach (string f in tempField.Split(','))
                                fix.Add(new JObject(new JProperty("name", f)));
                        }
                        else
                        {
                            fix.Add(new JObject(new JProperty("name", tempField)));
                        }
                        allFieldsJson.Add(new JProperty("fixVersions", fix));
                        if (usedFields.ContainsKey("fixVersions"))
                            usedFields.Remove("fixVersions");
                    }
                    else
                    {
                        if (usedFields.ContainsKey("fixVersions") && usedFields["fixVersions"].Required == true)
                        {
                            throw new Exception("FixVersions field is required");
                        }
                    }

                    // Affected versions use the same comma splitting but are sent under the field
                    // id "versions".
                    tempField = AffectedVersions.Get(context);
                    if (!string.IsNullOrWhiteSpace(AffectedVersions.Get(context)))
                    {
                        var affected = new JArray();
                        if (tempField.Contains(","))
                        {
                            foreach (string f in tempField.Split(','))
                                affected.Add(new JObject(new JProperty("name", f)));
                        }
                        else
                        {
                            affected.Add(new JObject(new JProperty("name", tempField)));
                        }
                        allFieldsJson.Add(new JProperty("versions", affected));
                        if (usedFields.ContainsKey("versions"))
                            usedFields.Remove("versions");
                    }
                    else
                    {
                        if (usedFields.ContainsKey("versions") && usedFields["versions"].Required == true)
                        {
                            throw new Exception("AffectedVersions field is required");
                        }
                    }

                    //Business Value
                    string fieldName = "";
                    // The field id is looked up by display name because this value has no fixed
                    // id. First throws when nothing matches or the metadata is empty, and the
                    // catch then leaves fieldName empty.
                    try
                    {
                        fieldName = usedFields.First(x => x.Value.Name == "Business Value").Key;
                    }
                    catch { }
                    // Value unwraps the nullable float so the JSON holds a plain number.
                    if (BusinessValue.Get(context) != null)
                    {
                        allFieldsJson.Add(new JProperty(fieldName, BusinessValue.Get(context).Value));
                        if (usedFields.ContainsKey(fieldName))
                            usedFields.Remove(fieldName);
                    }
                    else
                    {
                        // When no field was found by name, ContainsKey fails, so no required error
                        // is raised here.
                        if (usedFields.ContainsKey(fieldName) && usedFields[fieldName].Required == true)
                        {
                            throw new Exception("BusinessValue field is required");
                        }
                    }

                    //Story Points
                    fieldName = "";
                    try
                    {
                        // Found by display name, with the same fallback as Business Value.
                        fieldName = usedFields.First(x => x.Value.Name == "Story Points").Key;
                    }
                    catch { }
                    if (StoryPoints.Get(context) != null)
                    {
                        allFieldsJson.Add(new JProperty(fieldName, StoryPoints.Get(context).Value));
                        if (usedFields.ContainsKey(fieldName))
                            usedFields.Remove(fieldName);
                    }
                    else
                    {
                        if (usedFields.ContainsKey(fieldName) && usedFields[fieldName].Required == true)
                        {
                            throw new Exception("StoryPoints field is required");
                        }
                    }
                    // The due date text is added exactly as given.
                    if (!string.IsNullOrWhiteSpace(DueDate.Get(context)))
                    {
                        allFieldsJson.Add(new JProperty("duedate", DueDate.Get(context)));
                        if (usedFields.ContainsKey("duedate"))
                            usedFields.Remove("duedate");
                    }
                    else
                    {
                        if (usedFields.ContainsKey("duedate") && usedFields["duedate"].Required == true)
                        {
                            throw new Exception("DueDate field is required");
                        }
                    }

                    // Components are read once into tempField and split like the version lists.
                    tempField = Components.Get(context);
                    if (!string.IsNullOrWhiteSpace(tempField))
                    {
                        var comp = new JArray();
                        if (tempField.Contains(","))
                        {
                            foreach (string f in tempField.Split(','))
                                comp.Add(new JObject(new JProperty("name", f)));
                        }
                        else
                        {
                            comp.Add(new JObject(new JProperty("name", tempField)));
                        }
                        allFieldsJson.Add(new JProperty("components", comp));
                        if (usedFields.ContainsKey("components"))
                            usedFields.Remove("components");
                    }
                    else
                    {
                        if (usedFields.ContainsKey("components") && usedFields["components"].Required == true)
                        {
                            throw new Exception("Components field is required");
                        }
                    }


                    //Do the parameters
                    if (p.Count > 0)
                    {
                        // JObject.Add throws when a property name already exists. A pair named
                        // like a field set above, for example "summary", therefore fails the
                        // activity instead of overriding it.
                        foreach (var lo in p)
                        {
                            // Only a field whose metadata schema type is "number" is parsed, so
                            // "3.5" is sent as the number 3.5 and "abc" raises an error. Without
                            // metadata every value is sent as a string.
                            if (usedFields.ContainsKey(lo.Name) && usedFields[lo.Name].Schema.Type == "number")
                            {
                                float num;
                                if (float.TryParse(lo.Value, out num))
                                {
                                    allFieldsJson.Add(new JProperty(lo.Name, num));
                                }
                                else
                                {
                                    throw new Exception("Please specify a valid number for the field: " + lo.Name);
                                }
                            }
                            else
                            {
                                allFieldsJson.Add(new JProperty(lo.Name, lo.Value));
                            }
                            if (usedFields.ContainsKey(lo.Name))
                                usedFields.Remove(lo.Name);
                        }

                    }
                    // With only "customfield_1" (Name "Team") left required, the message lists
                    // "Id: customfield_1 Name: Team" and points to the 'Other' parameter.
                    if (usedFields.Any(x => x.Value.Required == true))
                    {
                        throw new Exception("The following fields are required: " + Environment.NewLine + string.Join(Environment.NewLine, usedFields.Where(x => x.Value.Required == true).Select(y => "Id: " + y.Key + " Name: " + y.Value.Name)) + Environment.NewLine + "Please specify them using the 'Other' parameter");
                    }


                    //Send the request
                    request.Fields = allFieldsJson;
                    // The request carries the assembled JSON as its Fields and is serialized as
                    // the POST body.
                    string jsonData = JsonConvert.SerializeObject(request);
                    // The POST goes to the issue resource with no query string, and the response
                    // is parsed for the new issue's id and key.
                    CreateResponse createResponse = JsonConvert.DeserializeObject<CreateResponse>(conn.RunQuery(JIRAConnection.JiraResource.issue, null, jsonData, "POST"));

                    // Outputs are set only after a successful create, so on a caught error they
                    // keep whatever values they had.
                    OutputId.Set(context, createResponse.Id.ToString());
                    OutputKey.Set(context, createResponse.Key);

                    // Tracking of the id and key happens only when TrackOutputs is Yes; the
                    // outputs are set either way.
                    if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Issue Id", createResponse.Id.ToString(), context);
                        base.TrackData("Issue Key", createResponse.Key, context);
                    }

                }
                catch (Exception ex)
                {
                    // The inner exception is added through ToString, which includes its type and
                    // stack trace, not just its message.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + '"';
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMessage += "\nAdditional error info: \"" + (ex.InnerException).ToString() + '"';

                    // The error is always tracked under an empty label, whether or not it is
                    // rethrown.
                    base.TrackData("", errorMessage, context);

                    // When StopOnError is not Yes the exception is swallowed, and the workflow
                    // continues with the outputs unset by this run.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }

            }
        }
    }

}
