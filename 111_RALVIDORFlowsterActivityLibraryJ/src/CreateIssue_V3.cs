/*
 * Creates a JIRA issue from a workflow activity, using the connection object produced by a Connect
 * To JIRA activity. Execute first asks JIRA for the create metadata of the chosen project and
 * issue type, and keeps it as a map of field id to field definition. It then builds a JSON
 * "fields" object from the activity's inputs. Each field it fills is removed from that map, so any
 * field still marked required at the end is one the user left out. Next it merges the "Other"
 * name/value pairs and the two raw JSON inputs, POSTs the request and writes the new issue's id
 * and key to the outputs. Every failure ends in one outer handler, which tracks a message and
 * rethrows only when StopOnError is Yes.
 */
#region Namespaces

using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using RALVIDOR.Flowster.Jira.ParameterEditor;
using JIRA;
using JIRA.Classes;
using JIRA.Classes.Create;
using JIRA.Classes.CreateMeta;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using System.ComponentModel;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    /// <summary>
    /// These attributes put the activity in the designer toolbox under the given tree path and bind
    /// it to CreateIssueDesigner. On each property, the attributes set the category, the label and
    /// the editor the designer opens.
    /// </summary>
    [CustomDescription("Creates a new issue")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("CreateIssue V3")]
    [Designer(typeof(CreateIssueDesigner))]
    public sealed class CreateIssue_V3 : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts "Other" as an empty collection, so the named-value editor and Execute have a list
        /// to work on before the user adds anything.
        /// </summary>
        public CreateIssue_V3()
        {
            this.parametersCollection = new ObservableCollection<NameValuePair>();
            }

        /// <summary>
        /// Typed as object but cast to JIRAConnection in Execute; a value of any other type raises
        /// an InvalidCastException, which the outer handler in Execute catches.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// A plain string, not an argument, so $using references in it are resolved at run time
        /// through InlineScriptDialog. When it is non-empty it takes precedence over Description.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description Formatted")]
        [Description("Enter the description for the new JIRA issue. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string DescriptionUsing { get; set; }

        /// <summary>
        /// Read only when DescriptionUsing is empty.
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
        /// Used twice: as the issuetypeNames filter of the metadata query and as the "name" of the
        /// issuetype field. The issuetype field is always sent, even when this value is empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Issue Type")]
        [Description("Enter the text value of the Issue Type. E.g. 'Bug'")]
        [Browsable(true)]
        [Editor(typeof(JiraIssueTypeEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IssueTypeName { get; set; }

        /// <summary>
        /// Checked for null or whitespace before any request is made; the value is also sent as the
        /// project "key".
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
        /// Fallback summary, used only when SummaryUsing is empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Summary Description")]
        [Description("Enter the summary text for the JIRA issue")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedSummary { get; set; }

        /// <summary>
        /// When non-empty, its $using-resolved text becomes the summary and SpecifiedSummary is
        /// ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Summary Formatted")]
        [Description("Enter the description for the new JIRA issue. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string SummaryUsing { get; set; }

        /// <summary>
        /// Sent as {"name": value} under "reporter" when not blank.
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
        /// Sent as {"name": value} under "assignee" when not blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Assignee")]
        [Description("Enter the Assignee name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedAssignee { get; set; }

        /// <summary>
        /// Nullable, so "not set" differs from zero. Its JIRA field id is not fixed; it is looked
        /// up in the metadata by the display name "Business Value".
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
        /// Nullable like BusinessValue; the field id is looked up in the metadata by the display
        /// name "Story Points".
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
        /// Passed to "duedate" as the raw string, with no parsing or format check here.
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
        /// Split on commas, and each piece becomes {"name": piece} under "components". Pieces are
        /// not trimmed, so "Database, Portal" sends " Portal" with its leading space.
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
        /// Split like Components but sent under the JIRA field name "versions", not
        /// "affectedVersions".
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
        /// Split on commas into {"name": ...} objects under "fixVersions".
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
        /// Free field id/value pairs. Execute passes them through OverwriteAttribute, then sends a
        /// value as a float when the metadata gives that field a "number" schema, otherwise as a
        /// string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other")]
        [Description("Specify other field ids if needed. Only string and number values can be used")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> parametersCollection { get; set; }
       
        /// <summary>
        /// Raw JSON properties merged into "fields" after the required-field check. The text is
        /// wrapped in braces when it does not start with "{", and $using references in it are
        /// resolved.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other JSON")]
        [Description("This parameter if for custom fields with a custom structure. Add the needed field as json.")]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string othersAsJson { get; set; }

        /// <summary>
        /// Parsed exactly as given, with no brace wrapping or $using resolution, so it must be a
        /// complete JSON object.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Other JSON as variable")]
        [Description("This parameter if for custom fields with a custom structure. Add the needed field as json.")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> othersAsJsonAsVar { get; set; }

        /// <summary>
        /// Set from the "key" of JIRA's create response.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Key")]
        [Description("Outputs the key for the new issue")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputKey { get; set; }

        /// <summary>
        /// Set from the "id" of JIRA's create response, converted to a string.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Id")]
        [Description("Outputs the Id for the new issue")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputId { get; set; }
        
        #region "Protected Functions"

        /// <summary>
        /// When implemented in a derived class, contains the functionality of this activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // if activity is set to "enabled"
            if(Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                // A disabled activity does nothing: no request is made and the outputs are left
                // unset.
                return;
            }

            // Everything below reports errors through the single catch at the end, which decides
            // from StopOnError whether the workflow stops.
            try
            {
                string jsonString = this.othersAsJson;
                // Starts empty, so when no description is given the field is simply left out
                // unless the metadata marks it required.
                string descr = "";
                // Field id to metadata definition. It shrinks as each field is supplied, and what
                // remains drives the required-field errors.
                Dictionary<string, Field> customFields = new Dictionary<string, Field>();
                List<NameValuePair> parametersList;

                if (!string.IsNullOrEmpty(DescriptionUsing))
                {
                    HashSet<string> allUsingElements;
                    // Two steps: RemoveUsingPrefix strips the $using markers and collects the
                    // referenced names, then ReplaceUsingVariablesWithValues substitutes their
                    // current values from the context.
                    descr = InlineScriptDialog.RemoveUsingPrefix(DescriptionUsing, out allUsingElements, false);
                    descr = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, descr, allUsingElements, false);
                }
                else if (Description.Get(context) != null)
                {
                    descr = Description.Get(context);
                }

                // The base class's OverwriteAttribute turns the "Other" collection into the list
                // iterated further down.
                parametersList = this.OverwriteAttribute(context, parametersCollection);
                JIRAConnection session = (JIRAConnection)Session.Get(context);

                if (string.IsNullOrWhiteSpace(this.SpecifiedProject.Get(context)))
                {
                    // Raised before any network call, and turned into the standard error message
                    // by the outer catch.
                    throw new Exception("Please specify a valid Project Key");
                }
                // Metadata failures are swallowed. customFields then stays empty or partial, which
                // disables the required-field checks for the fields it lacks.
                try
                {
                    // get available issue fields in order to associate 'other' fields to name or ids
                    string queryString = String.Format("createmeta?projectKeys={0}&issuetypeNames={1}&expand=projects.issuetypes.fields", this.SpecifiedProject.Get(context), this.IssueTypeName.Get(context));
                    // For project "ABC" and type "Bug" the query is
                    // "createmeta?projectKeys=ABC&issuetypeNames=Bug&expand=projects.issuetypes.fields",
                    // sent as a GET on the issue resource.
                    var resp = JsonConvert.DeserializeObject<CreateMetaResponse>(session.RunQuery(JIRAConnection.JiraResource.issue, queryString, null, "GET"));
                    // verify if there are available fields for the selected project
                    if (resp.Projects != null && resp.Projects.Length > 0 && resp.Projects[0].IssueTypes != null && resp.Projects[0].IssueTypes.Length > 0 && resp.Projects[0].IssueTypes[0].Fields != null && resp.Projects[0].IssueTypes[0].Fields.Count > 0)
                    {
                        // Only the first project and first issue type of the response are read.
                        foreach (var f in resp.Projects[0].IssueTypes[0].Fields)
                        {
                            // Each field's JSON is re-serialized and parsed into a Field, giving
                            // typed access to Name, Required and Schema. A duplicate key makes Add
                            // throw; the empty catch swallows it and the map stays partial.
                            var newField = JsonConvert.DeserializeObject<Field>(f.Value.ToString());
                            customFields.Add(f.Key, newField);
                        }
                    }
                }
                catch
                {
                    // fail silently. user will be asked later to provide missing info.
                } 
                var issue = new CreateRequest();
                JObject fields = new JObject();
                #region
                // The same pattern repeats for each standard field: send it when a value is given
                // and drop it from customFields, or throw when it is blank and the metadata marks
                // it required.
                if (!string.IsNullOrWhiteSpace(descr))
                {
                    fields.Add(new JProperty("description", descr));
                    if (customFields.ContainsKey("description"))
                        customFields.Remove("description");
                }
                else if (customFields.ContainsKey("description") && customFields["description"].Required)
                    throw new Exception("Description field is required");
                // Sent unconditionally, and removed from customFields so it never appears in the
                // final required list.
                fields.Add(new JProperty("issuetype", new JObject(new JProperty("name", IssueTypeName.Get(context)))));
                if (customFields.ContainsKey("issuetype"))
                    customFields.Remove("issuetype");
                if (!string.IsNullOrWhiteSpace(this.SpecifiedAssignee.Get(context)))
                {
                    fields.Add(new JProperty("assignee", new JObject(new JProperty("name", SpecifiedAssignee.Get(context)))));
                    if (customFields.ContainsKey("assignee"))
                        customFields.Remove("assignee");
                }
                else if (customFields.ContainsKey("assignee") && customFields["assignee"].Required)
                    throw new Exception("Assignee field is required");
                if (!string.IsNullOrWhiteSpace(Reporter.Get(context)))
                {
                    fields.Add(new JProperty("reporter", new JObject(new JProperty("name", Reporter.Get(context)))));
                    if (customFields.ContainsKey("reporter"))
                        customFields.Remove("reporter");
                }
                else if (customFields.ContainsKey("reporter") && customFields["reporter"].Required)
                    throw new Exception("Reporter field is required");
                // Always sent, since the project key was validated above.
                fields.Add(new JProperty("project", new JObject(new JProperty("key", this.SpecifiedProject.Get(context)))));
                if (customFields.ContainsKey("project"))
                    customFields.Remove("project");

                // summary
                string sum = "";
                // Same precedence as the description: the formatted text first, then the plain
                // argument.
                if (!string.IsNullOrEmpty(this.SummaryUsing))
                {
                    HashSet<string> allUsingElements;
                    sum = InlineScriptDialog.RemoveUsingPrefix(this.SummaryUsing, out allUsingElements, false);
                    sum = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, sum, allUsingElements, false);
                }
                else if (!string.IsNullOrEmpty(SpecifiedSummary.Get(context)))
                {
                    sum = SpecifiedSummary.Get(context);
                }
                if (!string.IsNullOrWhiteSpace(sum))
                {
                    fields.Add(new JProperty("summary", sum));
                    if (customFields.ContainsKey("summary"))
                        customFields.Remove("summary");
                }
                else if (customFields.ContainsKey("summary") && customFields["summary"].Required)
                    throw new Exception("Summary field is required");

                // "1.1,1.2" becomes [{"name":"1.1"},{"name":"1.2"}]; a value without a comma
                // becomes a one-element array.
                var fixVersionProperty = FixVersions.Get(context);

                if (!string.IsNullOrWhiteSpace(this.FixVersions.Get(context)))
                {
                    var values = new JArray();
                    if (fixVersionProperty.Contains(","))
                    {
                        foreach (var itemValue in fixVersionProperty.Split(','))
                            values.Add(new JObject(new JProperty("name", itemValue)));
                    }
                    else
                        values.Add(new JObject(new JProperty("name", fixVersionProperty)));
                    fields.Add(new JProperty("fixVersions", values));
                    if (customFields.ContainsKey("fixVersions"))
                        customFields.Remove("fixVersions");
                }
                else if (customFields.ContainsKey("fixVersions") && customFields["fixVersions"].Required)
                    throw new Exception("FixVersions field is required");

                // Read into a local, and the value goes to the JIRA field "versions".
                var AffectedVersionsProperty = AffectedVersions.Get(context);
                if (!string.IsNullOrWhiteSpace(this.AffectedVersions.Get(context)))
                {
                    var values = new JArray();
                    if (AffectedVersionsProperty.Contains(","))
                    {
                        foreach (var itemValue in AffectedVersionsProperty.Split(','))
                            values.Add(new JObject(new JProperty("name", itemValue)));
                    }
                    else
                        values.Add(new JObject(new JProperty("name", AffectedVersionsProperty)));
                    fields.Add(new JProperty("versions", values));
                    if (customFields.ContainsKey("versions"))
                        customFields.Remove("versions");
                }
                else if (customFields.ContainsKey("versions") && customFields["versions"].Required)
                    throw new Exception("AffectedVersions field is required");
                string businessValueId = "";
                // First throws when no metadata field has this display name; the throw is
                // swallowed, so a project without this field simply yields no match.
                try
                {
                    // business value
                    businessValueId = customFields.First(x => x.Value.Name == "Business Value").Key;
                }
                catch
                {
                    // business value not available in project
                }
                if (BusinessValue.Get(context) != null)
                {
                    // The float value is written under the custom field id found above.
                    fields.Add(new JProperty(businessValueId, BusinessValue.Get(context).Value));
                    if (customFields.ContainsKey(businessValueId))
                        customFields.Remove(businessValueId);
                }
                else if (customFields.ContainsKey(businessValueId) && customFields[businessValueId].Required)
                    throw new Exception("BusinessValue field is required");

                // story points
                string storyPointsId = "";
                // Same lookup as Business Value, matched on the display name "Story Points".
                try
                {
                    storyPointsId = customFields.First(x => x.Value.Name == "Story Points").Key;
                }
                catch
                {

                }
                // Only a non-null value is sent; zero counts as a value.
                if (StoryPoints.Get(context) != null)
                {
                    fields.Add(new JProperty(storyPointsId, StoryPoints.Get(context).Value));
                    if (customFields.ContainsKey(storyPointsId))
                        customFields.Remove(storyPointsId);
                }
                else if (customFields.ContainsKey(storyPointsId) && customFields[storyPointsId].Required)
                    throw new Exception("StoryPoints field is required");

                // due date
                if (!string.IsNullOrWhiteSpace(this.DueDate.Get(context)))
                {
                    // Sent as the raw text, so JIRA validates the date format.
                    fields.Add(new JProperty("duedate", this.DueDate.Get(context)));
                    if (customFields.ContainsKey("duedate"))
                        customFields.Remove("duedate");
                }
                else if (customFields.ContainsKey("duedate") && customFields["duedate"].Required)
                    throw new Exception("DueDate field is required");

                // components
                var componentsProperty = this.Components.Get(context);
                // Same comma-split handling as the version fields.
                if (!string.IsNullOrWhiteSpace(componentsProperty))
                {
                    var values = new JArray();
                    if (componentsProperty.Contains(","))
                    {
                        foreach (var item in componentsProperty.Split(','))
                            values.Add(new JObject(new JProperty("name", item)));
                    }
                    else
                        values.Add(new JObject(new JProperty("name", componentsProperty)));
                    fields.Add(new JProperty("components", values));
                    if (customFields.ContainsKey("components"))
                        customFields.Remove("components");
                }
                else if (customFields.ContainsKey("components") && customFields["components"].Required)
                    throw new Exception("Components field is required");

                // Runs after all standard fields, so a pair naming a field already added (for
                // example "summary") makes JObject.Add throw for the duplicate property.
                if (parametersList.Count > 0)
                {
                    foreach (var p in parametersList)
                    {
                        // A pair is sent as a number only when the metadata knows the field and
                        // types it "number". For example "3.5" becomes 3.5, parsed with the
                        // current culture's number format; unparsable text aborts the run.
                        if (customFields.ContainsKey(p.Name) && customFields[p.Name].Schema.Type == "number")
                        {
                            float value;
                            if (float.TryParse(p.Value, out value))
                                fields.Add(new JProperty(p.Name, value));
                            else
                                throw new Exception("Please specify a valid number for the field: " + p.Name);
                        }
                        else
                            fields.Add(new JProperty(p.Name, p.Value));
                        // Removal here lets "Other" satisfy required custom fields reported by the
                        // metadata.
                        if (customFields.ContainsKey(p.Name))
                            customFields.Remove(p.Name);
                    }
                }

                // Everything still required at this point was not supplied by any input above.
                if (customFields.Any(x => x.Value.Required))
                {
                    // Lists each missing field as "Id: <id> Name: <name>" on its own line. The raw
                    // JSON inputs are merged only after this check, so they cannot satisfy it.
                    throw new Exception("The following fields are required: " + Environment.NewLine + string.Join(Environment.NewLine, customFields.Where(x => x.Value.Required).Select(y => "Id: " + y.Key + " Name: " + y.Value.Name)) + Environment.NewLine + "Please specify them using the 'Other' parameter");
                }

                if (!string.IsNullOrEmpty(jsonString))
                {
                    // Lets the user type bare properties such as "customfield_1": {"value": "x"}
                    // without the outer braces.
                    if (jsonString.Substring(0, 1) != "{")
                        jsonString = "{" + jsonString + "}";
                    List<char> trimCharacters = new List<char> { '\n' };
                    trimCharacters.AddRange(Environment.NewLine.ToCharArray());
                    // Trims leading and trailing newlines, then replaces inner '\n' with spaces
                    // and removes remaining platform newlines, flattening the text to one line
                    // before $using substitution.
                    jsonString = jsonString.Trim(trimCharacters.ToArray()).Replace('\n', ' ').Replace(Environment.NewLine, "");
                    // Allow using expressions for variables in JSON.
                    HashSet<string> allUsingElements;
                    jsonString = InlineScriptDialog.RemoveUsingPrefix(jsonString, out allUsingElements, false);
                    jsonString = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, jsonString, allUsingElements, false);
                    // Parse errors and duplicate property names (for a field already set above)
                    // throw and reach the outer catch.
                    JObject obj = JObject.Parse(jsonString);
                    foreach (var item in obj)
                    {
                        fields.Add(new JProperty(item.Key, item.Value));
                    }
                }
                if (!string.IsNullOrEmpty(this.othersAsJsonAsVar.Get(context)))
                {
                    // The variable's value is parsed directly; its properties are added after the
                    // inline JSON, with the same duplicate-name rule.
                    JObject obj = JObject.Parse(this.othersAsJsonAsVar.Get(context));
                    foreach (var item in obj)
                    {
                        fields.Add(new JProperty(item.Key, item.Value));
                    }
                }
                // The request body is the CreateRequest wrapper with the assembled "fields"
                // object.
                issue.Fields = fields;
                string js = JsonConvert.SerializeObject(issue);
                // Tracking of the body and response is optional, controlled by TrackOutputs.
                if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("JSON Body", js, context);
                }
                CreateResponse response = null;
                try
                {
                    // A POST on the issue resource with no query string; the serialized request is
                    // the body.
                    var result = session.RunQuery(JIRAConnection.JiraResource.issue, null, js, "POST");

                    if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Response", result, context);
                    }

                    response = JsonConvert.DeserializeObject<CreateResponse>(result);
                }
                catch(Exception ex)
                {
                    // Errors are tracked whatever TrackOutputs says, then rethrown to the outer
                    // catch, which tracks its own message as well.
                    TrackData("Error", ex.Message + " | " + (ex.InnerException != null ? ex.InnerException.ToString() : ""), context);
                    throw ex;
                }
                #endregion

                // The outputs are set only after a successful create; any earlier exit leaves them
                // unassigned.
                this.OutputId.Set(context, response.Id.ToString());
                this.OutputKey.Set(context, response.Key);
                if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("Issue Id", response.Id.ToString(), context);
                    TrackData("Issue Key", response.Key, context);
                }
            }
            catch (Exception e)
            {
                // The text includes the inner exception when present; this same text is what gets
                // rethrown when StopOnError is Yes.
                string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                TrackData("", message, context);
                // When StopOnError is not Yes, the error is only tracked and the workflow
                // continues with the outputs unset.
                if(StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(message);
                }
            }
        }
            #endregion

    }
}
