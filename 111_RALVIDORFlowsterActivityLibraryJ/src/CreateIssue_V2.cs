/*
 * Creates a JIRA issue from a workflow activity and returns the new issue's id and key. When the
 * activity is enabled, Execute resolves the description and summary text. It then fetches the
 * create metadata for the chosen project and issue type into a dictionary of fields. Each input is
 * written into a JSON fields object, and its entry is removed from that dictionary, or an error is
 * raised if the field is required but empty. The "Other" pairs are added last, any required fields
 * still left in the dictionary fail the run, and the request is POSTed through the connection.
 * Failures are tracked and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using RALVIDOR.Flowster.Jira.ParameterEditor;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JIRA.Classes.Create;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using JIRA.Classes.CreateMeta;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
	/// <summary>
	/// The attributes place the activity under the JIRA tree path, attach CreateIssueDesigner as
	/// its designer and set ShowInToolbox to false.
	/// </summary>
	[CustomDescription("Creates a new issue")]
	[ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
	[System.ComponentModel.Designer(typeof(CreateIssueDesigner))]
	[DisplayName("CreateIssue V2")]
	[ShowInToolboxAttribute(false)]
	public sealed class CreateIssue_V2 : RALVIDORActivityBase
	{
		public CreateIssue_V2() : base()
		{
			// The "Other" collection starts empty, so the designer editor and Execute find a
			// collection until a value is assigned.
			parametersCollection = new ObservableCollection<NameValuePair>();
		}

		/// <summary>
		/// Execute casts this value to JIRAConnection and disposes it through a using block when
		/// the run ends, whether it succeeds or throws.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
		[DefaultValue("")]
		[RequiredArgument]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> Session
		{ get; set; }

		/// <summary>
		/// This plain string takes priority over Description whenever it is non-empty, and its
		/// $using: references are resolved against the workflow context at run time.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Description Formatted")]
		[Description("Enter the description for the new JIRA issue. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
		public string DescriptionUsing
		{ get; set; }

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
		public InArgument<string> Description
		{ get; set; }

		/// <summary>
		/// Used twice: as the issuetypeNames filter in the createmeta query and as the issuetype
		/// name in the request body.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Issue Type")]
		[Description("Enter the text value of the Issue Type. E.g. 'Bug'")]
		[Browsable(true)]
		[Editor(typeof(JiraIssueTypeEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> IssueTypeName
		{ get; set; }

		/// <summary>
		/// Besides RequiredArgument, Execute also throws when this is empty or whitespace.
		/// </summary>
		[RequiredArgument]
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Project Key")]
		[Description("Enter the Project Key")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> SpecifiedProject
		{ get; set; }

		/// <summary>
		/// Fallback used only when SummaryUsing is empty.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Summary Description")]
		[Description("Enter the summary text for the JIRA issue")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> SpecifiedSummary
		{ get; set; }

		/// <summary>
		/// Takes priority over SpecifiedSummary when non-empty.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Summary Formatted")]
		[Description("Enter the description for the new JIRA issue. Use $using:variableName for external workflow variables / arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
		public string SummaryUsing
		{ get; set; }

		/// <summary>
		/// Sent as {"reporter": {"name": value}}, and omitted when blank.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Reporter")]
		[Description("Enter the Reporter name")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> Reporter
		{ get; set; }

		/// <summary>
		/// Sent as {"assignee": {"name": value}}, and omitted when blank.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Assignee")]
		[Description("Enter the Assignee name")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> SpecifiedAssignee
		{ get; set; }

		/// <summary>
		/// Written under the id of the metadata field whose Name is "Business Value", not under a
		/// fixed field key.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Business Value")]
		[Description("Enter the Business Value")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<float?> BusinessValue
		{ get; set; }

		/// <summary>
		/// Written under the id of the metadata field whose Name is "Story Points".
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Story Points")]
		[Description("Enter the Story Points")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<float?> StoryPoints
		{ get; set; }

		/// <summary>
		/// Passed through as text to "duedate"; no format check happens here.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Due Date")]
		[Description("Enter the Due Date. Required format is 'YYYY-MM-DD' E.g. '2016-04-08'")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> DueDate
		{ get; set; }

		/// <summary>
		/// Split on commas without trimming, so "Database,Portal" becomes
		/// [{"name":"Database"},{"name":"Portal"}], while "Database, Portal" keeps a leading space
		/// in the second name.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Components")]
		[Description("Enter the component name. In case that you need to specify more than one, please enter the names separated by comma. E.g. 'Database,Portal'")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> Components
		{ get; set; }

		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Affects Versions")]
		[Description("Enter the affected version name. In case that you need to specify more than one, please enter the names separated by comma. E.g. '1.1,1.2'")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> AffectedVersions
		{ get; set; }

		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Fix Versions")]
		[Description("Enter the fix version name. In case that you need to specify more than one, please enter the names separated by comma. E.g. '1.1,1.2'")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> FixVersions
		{ get; set; }

		/// <summary>
		/// Each Name is a field id. Values are sent as numbers when the metadata schema type is
		/// "number", and as strings otherwise.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Other")]
		[Description("Specify other field ids if needed. Only string and number values can be used")]
		[Browsable(true)]
		[Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
		public ObservableCollection<NameValuePair> parametersCollection
		{ get; set; }

		/// <summary>
		/// Set from the key in the POST response.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output Key")]
		[Description("Outputs the key for the new issue")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<string> OutputKey { get; set; }

		/// <summary>
		/// Set from the numeric Id in the response, converted to text.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output Id")]
		[Description("Outputs the Id for the new issue")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<string> OutputId { get; set; }
		#region Execute method
		/// <summary>
		/// The order matters: metadata is loaded first, each built-in field then consumes its
		/// metadata entry, and overrides come next. Only after that does the final required-field
		/// check look at what remains.
		/// </summary>
		protected override void Execute(NativeActivityContext context)
		{
			// Any other value makes the activity a no-op, and the outputs are left unset.
			if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					string description = "";
					if (!string.IsNullOrEmpty(DescriptionUsing))
					{
						HashSet<String> differences;
						// Strips the using prefixes and collects the referenced variable names
						// into differences for the next call.
						description = InlineScriptDialog.RemoveUsingPrefix(DescriptionUsing, out differences, false);
						// Substitutes the collected variables with their values from the running
						// workflow context.
						description = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, description, differences, false);
					}
					else if (this.Description.Get(context) != null)
					{
						description = this.Description.Get(context);
					}

					// Create metadata keyed by field id. Whatever is still in it at the final
					// check and marked Required is reported as missing.
					Dictionary<string, Field> Fields = new Dictionary<string, Field>();
					// Converts the "Other" pairs through the base-class helper before they are
					// used in the request.
					List<NameValuePair> overrideMapping = OverwriteAttribute(context, parametersCollection);
					using (JIRAConnection oConnection = (JIRAConnection)Session.Get(context))
					{

						// Checked inside the using block, so the connection is still disposed when
						// this throws.
						if (string.IsNullOrWhiteSpace(SpecifiedProject.Get(context)))
						{
							throw new Exception("Please specify a valid Project Key");
						}
						else
						{
							// Any failure while fetching or parsing metadata is swallowed and
							// leaves Fields empty or partly filled. With no entries, the required
							// checks below cannot fire and the request is sent as built.
							try
							{
								// For example, project "ABC" and type "Bug" give
								// "createmeta?projectKeys=ABC&issuetypeNames=Bug&expand=projects.issuetypes.fields".
								var url = "createmeta?projectKeys=" + SpecifiedProject.Get(context) + "&issuetypeNames=" + IssueTypeName.Get(context) + "&expand=projects.issuetypes.fields";
								var createMetaResponse = JsonConvert.DeserializeObject<CreateMetaResponse>(oConnection.RunQuery(JIRAConnection.JiraResource.issue, url, null, "GET"));
								// Only the first project and its first issue type are read; other
								// matches are ignored.
								if (createMetaResponse.Projects != null && createMetaResponse.Projects.Length > 0 && createMetaResponse.Projects[0].IssueTypes != null && createMetaResponse.Projects[0].IssueTypes.Length > 0 && createMetaResponse.Projects[0].IssueTypes[0].Fields != null && createMetaResponse.Projects[0].IssueTypes[0].Fields.Count > 0)
								{
									foreach (var f in createMetaResponse.Projects[0].IssueTypes[0].Fields)
									{
										// Each field value is turned back into JSON text and
										// deserialized into a Field, which carries Required, Name
										// and Schema.
										var fo = JsonConvert.DeserializeObject<Field>(f.Value.ToString());
										// A duplicate key would throw here, and the empty catch
										// would then keep only the fields added so far.
										Fields.Add(f.Key, fo);
									}
								}
							}
							catch
							{
							}
						}

						#region Build Request
						CreateRequest oRequest = new CreateRequest();
						JObject fields = new JObject();
						// A whitespace-only description counts as absent.
						if (!string.IsNullOrWhiteSpace(description))
						{
							fields.Add(new JProperty("description", description));
							if (Fields.ContainsKey("description"))
								Fields.Remove("description");
						}
						else if (Fields.ContainsKey("description") && Fields["description"].Required)
						{
							throw new Exception("Description field is required");
						}
						// Always added, even when IssueTypeName is empty, because the request
						// needs an issue type.
						fields.Add(new JProperty("issuetype", new JObject(new JProperty("name", IssueTypeName.Get(context)))));
						if (Fields.ContainsKey("issuetype"))
							Fields.Remove("issuetype");
						if (!string.IsNullOrWhiteSpace(SpecifiedAssignee.Get(context)))
						{
							fields.Add(new JProperty("assignee", new JObject(new JProperty("name", SpecifiedAssignee.Get(context)))));
							if (Fields.ContainsKey("assignee"))
								Fields.Remove("assignee");
						}
						else if (Fields.ContainsKey("assignee") && Fields["assignee"].Required)
						{
							throw new Exception("Assignee field is required");
						}
						if (!string.IsNullOrWhiteSpace(Reporter.Get(context)))
						{
							fields.Add(new JProperty("reporter", new JObject(new JProperty("name", Reporter.Get(context)))));
							if (Fields.ContainsKey("reporter"))
								Fields.Remove("reporter");
						}
						else if (Fields.ContainsKey("reporter") && Fields["reporter"].Required)
						{
							throw new Exception("Reporter field is required");
						}
						// The project is sent by key, matching the key used in the metadata query.
						fields.Add(new JProperty("project", new JObject(new JProperty("key", SpecifiedProject.Get(context)))));
						if (Fields.ContainsKey("project"))
							Fields.Remove("project");
						string summary = "";
						if (!string.IsNullOrEmpty(SummaryUsing))
						{
							HashSet<String> differences;
							summary = InlineScriptDialog.RemoveUsingPrefix(SummaryUsing, out differences, false);
							summary = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, summary, differences, false);
						}
						else if (!string.IsNullOrEmpty(SpecifiedSummary.Get(context)))
						{
							summary = SpecifiedSummary.Get(context);
						}
						if (!string.IsNullOrWhiteSpace(summary))
						{
							fields.Add(new JProperty("summary", summary));
							if (Fields.ContainsKey("summary"))
								Fields.Remove("summary");
						}
						else if (Fields.ContainsKey("summary") && Fields["summary"].Required)
						{
							throw new Exception("Summary field is required");
						}
						var fixVersionNames = FixVersions.Get(context);
						if (!string.IsNullOrWhiteSpace(FixVersions.Get(context)))
						{
							var fixVersions = new JArray();
							// "1.1,1.2" gives two name objects; "1.1" gives one.
							if (fixVersionNames.Contains(","))
							{
								foreach (var p in fixVersionNames.Split(','))
								{
									fixVersions.Add(new JObject(new JProperty("name", p)));
								}
							}
							else
							{
								fixVersions.Add(new JObject(new JProperty("name", fixVersionNames)));
							}

							fields.Add(new JProperty("fixVersions", fixVersions));
							if (Fields.ContainsKey("fixVersions"))
								Fields.Remove("fixVersions");
						}
						else if (Fields.ContainsKey("fixVersions") && Fields["fixVersions"].Required)
						{
							throw new Exception("FixVersions field is required");
						}
						var affectedVersionNames = AffectedVersions.Get(context);
						if (!string.IsNullOrWhiteSpace(AffectedVersions.Get(context)))
						{
							var affectedVersions = new JArray();

							if (affectedVersionNames.Contains(","))
							{
								foreach (var p in affectedVersionNames.Split(','))
								{
									affectedVersions.Add(new JObject(new JProperty("name", p)));
								}
							}
							else
							{
								affectedVersions.Add(new JObject(new JProperty("name", affectedVersionNames)));
							}

							// Affected versions go under JIRA's "versions" key, which is also the
							// metadata key removed here.
							fields.Add(new JProperty("versions", affectedVersions));
							if (Fields.ContainsKey("versions"))
								Fields.Remove("versions");
						}
						else if (Fields.ContainsKey("versions") && Fields["versions"].Required)
						{
							throw new Exception("AffectedVersions field is required");
						}
						//Search for a custom kind of field used named Business Value
						var customField = "";
						try
						{
							// First throws when no field has that Name; the exception is
							// swallowed, and customField stays as set just above.
							customField = Fields.First(x => x.Value.Name == "Business Value").Key;
						}
						catch
						{
						}

						if (BusinessValue.Get(context).HasValue)
						{
							// The nullable float is unwrapped and sent as a JSON number.
							fields.Add(new JProperty(customField, BusinessValue.Get(context).Value));
							if (Fields.ContainsKey(customField))
								Fields.Remove(customField);
						}
						else if (Fields.ContainsKey(customField) && Fields[customField].Required)
						{
							throw new Exception("BusinessValue field is required");
						}

						//Search for a custom type of field named Story Points
						customField = "";
						try
						{
							customField = Fields.First(x => x.Value.Name == "Story Points").Key;
						}
						catch
						{
						}
						if (StoryPoints.Get(context).HasValue)
						{
							fields.Add(new JProperty(customField, StoryPoints.Get(context).Value));
							if (Fields.ContainsKey(customField))
								Fields.Remove(customField);
						}
						else if (Fields.ContainsKey(customField) && Fields[customField].Required)
						{
							throw new Exception("StoryPoints field is required");
						}
						if (!string.IsNullOrWhiteSpace(DueDate.Get(context)))
						{
							fields.Add(new JProperty("duedate", DueDate.Get(context)));
							if (Fields.ContainsKey("duedate"))
								Fields.Remove("duedate");
						}
						else if (Fields.ContainsKey("duedate") && Fields["duedate"].Required)
						{
							throw new Exception("DueDate field is required");
						}
						var component = this.Components.Get(context);
						if (!string.IsNullOrWhiteSpace(component))
						{
							var components = new JArray();
							if (component.Contains(","))
							{
								foreach (var p in component.Split(','))
								{
									components.Add(new JObject(new JProperty("name", p)));
								}
							}
							else
							{
								components.Add(new JObject(new JProperty("name", component)));
							}
							fields.Add(new JProperty("components", components));
							if (Fields.ContainsKey("components"))
								Fields.Remove("components");
						}
						else if (Fields.ContainsKey("components") && Fields["components"].Required)
						{
							throw new Exception("Components field is required");
						}
						// Overrides are added after the built-in fields. JObject.Add throws on a
						// property name already present, so an override such as "summary" fails
						// the run when Summary is also set.
						if (overrideMapping.Count > 0)
						{
							foreach (var map in overrideMapping)
							{
								// A name missing from the metadata is always sent as a string,
								// even if it holds digits.
								if (Fields.ContainsKey(map.Name) && Fields[map.Name].Schema.Type == "number")
								{
									float res;
									// float.TryParse uses the current culture. "3.5" gives 3.5,
									// while "abc" stops the run with the message naming the field.
									if (float.TryParse(map.Value, out res))
									{
										fields.Add(new JProperty(map.Name, res));
									}
									else
									{
										throw new Exception("Please specify a valid number for the field: " + map.Name);
									}
								}
								else
								{
									fields.Add(new JProperty(map.Name, map.Value));
								}
								// Removing the entry marks the field as supplied for the final
								// required check.
								if (Fields.ContainsKey(map.Name))
									Fields.Remove(map.Name);
							}
						}

						// Each remaining required field is listed on its own line as "Id: <key>
						// Name: <name>", followed by a hint to use the Other parameter.
						if (Fields.Any(x => x.Value.Required == true))
						{
							throw new Exception("The following fields are required: " + Environment.NewLine + string.Join(Environment.NewLine, (from x in Fields where x.Value.Required == true select "Id: " + x.Key + " Name: " + x.Value.Name).Select(y => y).ToList()) + Environment.NewLine + "Please specify them using the 'Other' parameter");
						}
						oRequest.Fields = fields;
						#endregion

						#region execute POST request and process response
						// The fields JObject is serialized inside CreateRequest, so the body holds
						// whatever was built above.
						string sJson = JsonConvert.SerializeObject(oRequest);
						// The POST goes to the issue resource with no query string. The response
						// is deserialized for Id and Key.
						CreateResponse oResponse = JsonConvert.DeserializeObject<CreateResponse>(oConnection.RunQuery(JIRAConnection.JiraResource.issue, null, sJson, "POST"));
						int id;
						OutputId.Set(context, oResponse.Id.ToString());
						OutputKey.Set(context, oResponse.Key);
						// Tracking of the id and key happens only when TrackOutputs is "Yes"; the
						// outputs are set regardless.
						if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							id = oResponse.Id;
							base.TrackData("Issue Id", id.ToString(), context);
							base.TrackData("Issue Key", oResponse.Key, context);
						}
						#endregion
					}
				}
				#region Catching exceptions
				catch (Exception ex)
				{
					// Builds the message from the exception text, plus the full inner exception
					// text when one exists.
					var sErrMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						sErrMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					// Track the error
					base.TrackData("", sErrMsg, context);
					// Otherwise the error is only tracked, the workflow continues and both outputs
					// stay unset.
					if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(sErrMsg);
					}
				}
				#endregion Catching exceptions
			}
		}
		#endregion Execute method
	}
}
