/*
 * Fetches one Jira issue through a connection object produced by an earlier activity and flattens
 * it into "Name:Value" strings for the Output argument. Execute runs the query, parses the JSON
 * into an Issue, and fills a dictionary with a fixed set of named fields. It then adds every other
 * field, reduced to text, and turns the dictionary into the output collection. Nothing happens
 * unless Enabled is Yes. Any failure while reading the issue is only tracked and gives an empty
 * collection, while other errors go to the outer handler, which rethrows only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using JIRA.Classes.Search;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    [CustomDescription("Gets the specified Jira issue by Id")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("GetIssueById")]
    [Designer(typeof(GetIssuesDesigner))]
    public sealed class GetIssueById : RALVIDORActivityBase
    {
        public GetIssueById() : base()
        {

        }

        /// <summary>
        /// Execute casts the value to JIRAConnection outside the inner try, so an object of another
        /// type fails there and is handled by the outer catch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Issue Key Or ID")]
        [Description("Specify the key or the id for the issue to be retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedIssue { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Issue")]
        [Description("Outputs the properties of the specified issue." +
            "To use the elements of the collection, use Get Element From Collection activity ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        #region Protected Override Functions

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A blank or whitespace key is rejected before any query, and because the
                    // outer catch handles it, Output is not set in this case.
                    if (String.IsNullOrWhiteSpace(SpecifiedIssue.Get(context)))
                    {
                        throw new Exception("Please specify a valid Issue Key Or ID");
                    }

                    JIRAConnection session = (JIRAConnection)Session.Get(context);

                    // Starts empty so that when the lookup block below fails, Output at the end
                    // still receives an empty collection rather than nothing.
                    Collection<string> returnCollection = new Collection<string>();

                    try
                    {
                        // RunQuery takes the issue resource and the key or id, and its string
                        // result is parsed as the issue's JSON.
                        Issue issue = JsonConvert.DeserializeObject<Issue>(session.RunQuery(JIRAConnection.JiraResource.issue, SpecifiedIssue.Get(context)));

                        // The fixed entries go in first, so the loop below can skip raw fields
                        // whose names already match one of them.
                        Dictionary<string, string> issueMap = new Dictionary<string, string>();
                        issueMap.Add("Id", issue.Id.ToString());
                        issueMap.Add("Key", issue.Key.ToString());

                        // Any exception thrown in this block, such as one from a field absent from
                        // the response, ends up in the inner catch and not the outer one.
                        issueMap.Add("Summary", issue.Fields["summary"].ToString());

                        // Value<string>("name") reads the "name" property of the nested issue type
                        // object instead of dumping the whole object.
                        string issueType = issue.Fields["issuetype"].Value<string>("name");
                        issueMap.Add("IssueType", issueType);
                        issueMap.Add("Status:", issue.Fields["status"].Value<string>("name"));

                        // HasValues is false for an unassigned issue, so the three assignee
                        // entries become empty strings instead of throwing on a missing child.
                        issueMap.Add("AssigneeName", issue.Fields["assignee"].HasValues ? issue.Fields["assignee"].Value<string>("name") : "");
                        issueMap.Add("AssigneeDisplayName", issue.Fields["assignee"].HasValues ? issue.Fields["assignee"].Value<string>("displayName") : "");
                        issueMap.Add("AssigneeMail", issue.Fields["assignee"].HasValues ? issue.Fields["assignee"].Value<string>("emailAddress") : "");

                        // Values("name") takes "name" from each array element, so two fix versions
                        // "1.0" and "2.0" become "1.0;2.0", and an empty array gives "".
                        issueMap.Add("FixVersions", string.Join(";", issue.Fields["fixVersions"].Values("name")));
                        issueMap.Add("Components", string.Join(";", issue.Fields["components"].Values("name")));
                        issueMap.Add("AffectsVersions", string.Join(";", issue.Fields["versions"].Values("name")));
                        issueMap.Add("Description", issue.Fields["description"].ToString());
                        issueMap.Add("DueDate", issue.Fields["duedate"].ToString());
                        issueMap.Add("Environment", issue.Fields["environment"].ToString());

                        foreach (KeyValuePair<string, JToken> field in issue.Fields)
                        {
                            // The comparison ignores case, so the raw "summary" field is skipped
                            // because "Summary" is already present, and Add never meets a
                            // duplicate key.
                            if (!issueMap.Any(x => x.Key.ToLower() == field.Key.ToLower()))
                            {
                                string fieldValue;
                                try
                                {
                                    // A token with children is treated as a list of named items
                                    // and their names are joined with ";". A childless object
                                    // gives its own "name", and any other token gives its text.
                                    fieldValue = field.Value.HasValues ? string.Join(";", field.Value.Values("name")) : field.Value.Type == JTokenType.Object ? field.Value.Value<String>("name") : field.Value.ToString();
                                }
                                catch (Exception)
                                {
                                    // If picking out "name" values throws for an unusual shape,
                                    // the field falls back to the token's raw JSON text so it is
                                    // still listed.
                                    fieldValue = field.Value.ToString();
                                }
                                issueMap.Add(field.Key, fieldValue);
                            }
                        }

                        // Each entry becomes "Key:Value", for example "Summary:Printer offline".
                        returnCollection = new Collection<string>(issueMap.Select(x => x.Key + ":" + x.Value).ToList());

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // A separator line comes first, then each entry is tracked under its
                            // index label, such as "Output[0]" for the Id.
                            TrackData("", "***************************************", context);
                            for (int i = 0; i < returnCollection.Count; i++)
                            {
                                TrackData("Output[" + i.ToString() + "]", returnCollection[i], context);
                            }
                        }
                    }
                    catch
                    {
                        // The lookup failure is only tracked. StopOnError is not checked here, so
                        // the workflow goes on with an empty Output.
                        TrackData("", "No issue could be found", context);
                    }

                    Output.Set(context, returnCollection);
                }
                catch (Exception e)
                {

                    // Builds one message from the exception and any inner exception text, tracks
                    // it, and, only if StopOnError is Yes, raises it as a new exception. Otherwise
                    // Output is left unset.
                    string exceptionMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (null != e.InnerException && e.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", exceptionMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }
        #endregion

    }
}
