/*
 * Fetches a single Jira user by user key or username through a connection object from an earlier
 * activity. Execute builds the query string, parses the JSON response into a UserDescription, and
 * writes seven "Label:Value" strings, including the group names, to Output. It does nothing unless
 * Enabled is Yes. Unlike the issue lookup, a failed query or parse is not caught separately: it
 * goes straight to the error handler, which tracks it and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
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
    [CustomDescription("Gets the specified user for the existing JIRA account")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get User")]
    [Designer(typeof(GetUserDesigner))]
    public sealed class GetUser : RALVIDORActivityBase
    {
        public GetUser() : base()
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

        /// <summary>
        /// Optional alone, but Execute requires that either this or UserKey be non-blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the existing username")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Execute checks this first and ignores Username whenever the key is non-blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("User Key")]
        [Description("Enter the user key. This parameter takes precedence over the 'Username' parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserKey { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the specified user's properties." +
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
                    JIRAConnection session = (JIRAConnection)Session.Get(context);

                    string filter = "";
                    // For a key "abc123" the filter is "?key=abc123&expand=groups". The expand
                    // part asks the response to include the group list read further down.
                    if (!String.IsNullOrWhiteSpace(UserKey.Get(context)))
                    {
                        filter = string.Format("?key={0}&expand=groups", UserKey.Get(context));
                    }
                    else if (!String.IsNullOrWhiteSpace(Username.Get(context)))
                    {
                        filter = string.Format("?username={0}&expand=groups", Username.Get(context));
                    }
                    else
                    {
                        // With neither value given, no query is sent, and the outer handler
                        // reports this message.
                        throw new Exception("Please specify a valid username or user key");
                    }

                    // The filter string is passed as the query part of the user resource request,
                    // and the JSON result is mapped onto UserDescription.
                    UserDescription user = JsonConvert.DeserializeObject<UserDescription>(session.RunQuery(JIRAConnection.JiraResource.user, filter));

                    Collection<string> userStrings = new Collection<string>();
                    // The entries always come in the order Key, TimeZone, Name, DisplayName,
                    // EmailAddress, Active, Groups. A null value produces just the label and
                    // colon, since concatenating null adds nothing.
                    userStrings.Add("Key:" + user.Key);
                    userStrings.Add("TimeZone:" + user.TimeZone);
                    userStrings.Add("Name:" + user.Name);
                    userStrings.Add("DisplayName:" + user.DisplayName);
                    userStrings.Add("EmailAddress:" + user.EmailAddress);
                    userStrings.Add("Active:" + user.Active.ToString());
                    // Group names are joined with a comma, so groups "dev" and "ops" give
                    // "Groups:dev,ops". If the response carries no group data, this line throws
                    // and the outer handler takes over.
                    string groups = string.Join(",", user.Groups.Items.Select(x=>x.Name));
                    userStrings.Add("Groups:" + groups);

                    // Output is set before tracking. The tracked lines carry no index label, only
                    // the "Label:Value" text itself.
                    Output.Set(context, userStrings);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string userString in userStrings)
                        {
                            TrackData("", userString, context);
                        }
                    }
                }
                catch (Exception e)
                {

                    // Combines the exception message with any inner exception text and tracks it.
                    // The exception is rethrown only when StopOnError is Yes, otherwise Output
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
