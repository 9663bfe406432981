/*
 * Searches Jira users by a text filter through a connection object from an earlier activity and
 * returns one string collection per user. Execute builds a search query from Filter and parses the
 * JSON array response into UserDescription objects. Each user is flattened into six "Label:Value"
 * strings, and the lists are gathered in response order into the nested Output collection. It does
 * nothing unless Enabled is Yes. Any failure is tracked, and the exception is rethrown only when
 * StopOnError is Yes.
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

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    [CustomDescription("Returns all the users filtered by username for the existing JIRA account")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("List Users")]
    [Designer(typeof(ListUsersDesigner))]
    public sealed class ListUsers : RALVIDORActivityBase
    {
        public ListUsers() : base()
        {

        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Filter")]
        [Description("Specify the username or email address to search for")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Filter { get; set; }

        /// <summary>
        /// The outer collection holds one entry per user found, and each inner collection holds
        /// that user's six strings in a fixed order.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Users")]
        [Description("Outputs a collection of collections of user info. " +
            "To use the elements of the collection, use Get Element From Collection activity ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        #region Protected Override Functions

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    JIRAConnection session = (JIRAConnection)Session.Get(context);

                    string filter = "";
                    // A blank or whitespace filter throws before any request is made, so Output is
                    // never set for it.
                    if (!String.IsNullOrWhiteSpace(Filter.Get(context)))
                    {
                        // The text is appended as the username query, so "ann" produces
                        // "search?username=ann" on the user resource.
                        filter = "search?username=" + Filter.Get(context);
                    }
                    else
                    {
                        throw new Exception("Please specify at least a letter to search for the existing users");
                    }

                    // The response must be a JSON array of users. An empty array yields an empty
                    // outer collection, which is still written to Output.
                    Collection<UserDescription> users = JsonConvert.DeserializeObject<Collection<UserDescription>>(session.RunQuery(JIRAConnection.JiraResource.user, filter));

                    Collection<Collection<string>> usersCollection = new Collection<Collection<string>>();

                    foreach (UserDescription user in users)
                    {
                        // Same labels and order as the single-user lookup minus Groups, because
                        // this query does not request group expansion. For example, Output[i][4]
                        // is always the email entry.
                        Collection<string> userStrings = new Collection<string>();
                        userStrings.Add("Key:" + user.Key);
                        userStrings.Add("TimeZone:" + user.TimeZone);
                        userStrings.Add("Name:" + user.Name);
                        userStrings.Add("DisplayName:" + user.DisplayName);
                        userStrings.Add("EmailAddress:" + user.EmailAddress);
                        userStrings.Add("Active:" + user.Active.ToString());
                        // Users are added in the order the response lists them, with no sorting or
                        // removal of duplicates.
                        usersCollection.Add(userStrings);
                    }

                    Output.Set(context, usersCollection);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each user's block starts with a separator line, and every string is
                        // tracked under a two-index label, so the third user's email appears as
                        // "Output[2][4]".
                        for (int i = 0; i < usersCollection.Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < usersCollection[i].Count; j++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", usersCollection[i][j].ToString(), context);
                            }
                        }
                    }
                }
                catch (Exception e)
                {

                    // Builds the message from the exception and any inner exception text and
                    // tracks it. It rethrows only when StopOnError is Yes, in which case Output
                    // stays unset.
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
