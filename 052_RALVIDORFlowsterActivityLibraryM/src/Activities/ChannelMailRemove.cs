/*
 * Two workflow activities call Microsoft Graph through an MS Teams client built from a connection
 * token: one removes a channel's e-mail address, the other clones a team. Each Execute reads its
 * arguments, creates a bookmark and hands a delegate to BookmarkThread together with the bookmark
 * id. The delegate resolves team and channel names to IDs, makes the Graph call, sets Success on
 * the bookmark and resumes the bookmark in a finally block. Failures before the hand-off go to an
 * outer catch, which rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    #region Activity
    /// <summary>
    /// Removes the e-mail address of one channel, addressed by channel name or ID inside a team
    /// given by name or ID.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Channel E-Mail Remove")]
    [CustomDescriptionAttribute("Removes a Channel E-Mail Address. API Permissions (Application) via Channel ID: ChannelSettings.ReadWrite.All.")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers.TeamDeleteDesigner))]
    public class ChannelMailRemove : RALVIDORActivityBase
    {
        #region Arguments

        #region connection category
        /// <summary>
        /// Must hold a ConnectionToken instance at run time; any other object becomes null through
        /// the "as" cast in Execute and only an error is tracked.
        /// </summary>
        [RequiredArgument()]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }
        #endregion

        #region parameter category
        [RequiredArgument()]
        [Category("Parameter")]
        [DisplayName("Channel Name / ID")]
        [Description("Enter the Name or ID of the Channel. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ChannelName { get; set; }
        
        /// <summary>
        /// A value that parses as a GUID is used as the team ID directly; otherwise it is matched
        /// against team display names.
        /// </summary>
        [RequiredArgument()]
        [Category("Parameter")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team if the channel. This information is needed, when you enter a Channel Name instead of a Channel Id. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TeamName { get; set; }
        #endregion

        #region output category
        /// <summary>
        /// Set from the bookmark delegate, not from Execute itself, so it is written only after the
        /// Graph call finishes or fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Execute creates a bookmark and finishes its work later, so the activity is marked as
        /// able to induce idle.
        /// </summary>
        public ChannelMailRemove()
        {
            // Without this the bookmark created in Execute could not keep the workflow waiting for
            // the delegate.
            _CanInduceIdle = true;
        }
        #endregion

        #region Execute
        /// <summary>
        /// Does nothing unless Enabled is "Yes" and ChannelName is not blank; in that case Success
        /// is never written.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(ChannelName.Get(context)))
            {
                try
                {
                    // The "as" cast gives null for a wrong argument type, which the null check
                    // below turns into a tracked error instead of an exception.
                    ConnectionToken connectionToken = ConnectionToken.Get(context) as ConnectionToken;
                    Connector connector = new Connector(connectionToken);

                    string channelName = ChannelName.Get(context);
                    string teamName = TeamName.Get(context);

                    // With no token no bookmark is created, so the workflow continues at once and
                    // Success stays unset.
                    if (connectionToken != null)
                    {
                        // The bookmark id ties every later value, tracking entry and the final
                        // resume to this activity instance.
                        string bookmarkId = CreateBookmark(context);
                        // The delegate does all Graph work; exceptions inside it are handled by
                        // its own catch and never reach the outer catch below.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // The Graph client is built inside the delegate, so each run of
                                // the activity gets its own client.
                                IMSTeams graphClient = new MSTeam(connectionToken);
                                // Holds the team ID, either taken from TeamName or found by the
                                // name lookup below.
                                string ID = "";

                                // TeamId ermitteln wenn es Name ist
                                if (Guid.TryParse(teamName, out Guid t))
                                    ID = teamName;
                                else
                                {
                                    // Single quotes are doubled to escape the OData string
                                    // literal, so "Bob's Team" becomes displayName eq 'Bob''s
                                    // Team'.
                                    string apiUrl = @"https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + teamName?.Replace("'", "''") + @"')&$select=id";
                                    // .Result blocks until the request completes; a failed task
                                    // surfaces as an AggregateException caught below.
                                    dynamic jsonString = JsonConvert.DeserializeObject<object>(graphClient.GetTeamsIdAsJson(apiUrl, teamName).Result);
                                    // Graph returns the matching groups in the "value" array of
                                    // the JSON response.
                                    JArray array = jsonString.value;

                                    // Display names need not be unique, so more than one match is
                                    // refused rather than picking one.
                                    if (array.Count > 1)
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");

                                    // If no team matches, the array is empty and this index
                                    // throws, which also ends in Success = false.
                                    ID = array[0]["id"].ToString();
                                }

                                // ChannelId ermitteln wenn es die ID nicht erkennbar ist
                                string ChannelID;
                                if (channelName.Contains("19:") && channelName.Contains("@thread.tacv2"))
                                    ChannelID = channelName;
                                else
                                {
                                    // The channel lookup needs the team ID, so the team resolution
                                    // above must run first.
                                    string apiUrl = @"https://graph.microsoft.com/v1.0/teams/" + ID + @"/channels/";
                                    // Only the exact text "Allgemein" is looked up as "General";
                                    // every other name is passed on unchanged and case-sensitive.
                                    if (channelName == "Allgemein")
                                        channelName = "General";
                                    // The channel ID returned here is inserted unencoded into the
                                    // RemoveEmail URL below.
                                    ChannelID = graphClient.GetChannelId(apiUrl, channelName).Result;
                                }


                                // RemoveMail
                                string apiUrlChannel = @"https://graph.microsoft.com/v1.0/teams/" + ID + @"/channels/" + ChannelID + @"/RemoveEmail";
                                // The response is not inspected; reaching the next line without an
                                // exception counts as success.
                                var result = graphClient.RemoveEmail(apiUrlChannel).Result;



                                // Bookmark
                                BookmarkSetValue(bookmarkId, Success, true);
                            }
                            catch (Exception ex)
                            {
                                // Only the direct exception message is tracked here, so for an
                                // AggregateException from .Result the inner cause is not shown.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    BookmarkTrackData(bookmarkId, "Couldn't remove Channel e-mail sucessfully. | Exception -> " + ex.Message);

                                // Success is set on every failure path inside the delegate, so
                                // callers can branch on it instead of catching.
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Resuming in finally lets the waiting workflow continue after
                                // both success and failure.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // Only a tracking entry is written; StopOnError is not consulted for a
                        // missing token.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                    }
                }
                catch (Exception ex)
                {
                    // Reached by exceptions raised before the delegate is handed off, such as
                    // reading arguments or building the connector.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);

                    // With StopOnError set to anything but "Yes", the error is swallowed and the
                    // workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        ThrowException(context, ex, "Execute");
                }
            }
        }
        #endregion
    }
    #endregion

    #region Activity
    /// <summary>
    /// Clones a team, given by name or ID, into a new team, copying only the parts selected by the
    /// true/false arguments.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Team Clone")]
    [CustomDescriptionAttribute("Activity to clone an existing MS Teams Team. API Permissions (Application): Team.Create")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers.TeamCreateDesigner))]
    public class TeamClone : RALVIDORActivityBase
    {
        #region Arguments

        #region connection category
        /// <summary>
        /// Must be a ConnectionToken at run time; other values leave only a tracked error and no
        /// bookmark.
        /// </summary>
        [RequiredArgument()]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }
        #endregion

        #region current team category
        /// <summary>
        /// A GUID is used as the source team ID; any other text is resolved by display name, and
        /// several matches abort the clone.
        /// </summary>
        [RequiredArgument()]
        [Category("Current Team")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or Id of the team you want to clone. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TeamTemplate { get; set; }
        #endregion

        #region new team category
        /// <summary>
        /// Also used as the mail nickname when TeamMailNickname is empty, and appears in the
        /// tracked success and failure messages.
        /// </summary>
        [RequiredArgument()]
        [Category("New Team")]
        [DisplayName("Team Name")]
        [Description("Enter the Name of the Team, where you want to add the Channel. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TeamName { get; set; }

        /// <summary>
        /// Sent as is; when empty it is serialized as null in the request body.
        /// </summary>
        [Category("New Team")]
        [DisplayName("Team Description")]
        [Description("An optional description for the group. If this property is not specified, it will be left blank.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TeamDescription { get; set; }
        
        /// <summary>
        /// Replaced by the team name when null or empty before the request is built.
        /// </summary>
        [Category("New Team")]
        [DisplayName("Team Mail Nickname")]
        [Description("The mail alias for the group, unique in the organization. If this property is not specified, it will be computed from the displayName.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TeamMailNickname { get; set; }

        /// <summary>
        /// Defaults to "public" from the constructor and is sent without validation or case change.
        /// </summary>
        [Category("New Team")]
        [DisplayName("Visibility")]
        [Description("Specifies the visibility of the group. Possible values are: Private, Public. If visibility is not specified, the visibility will be copied from the original team/group. If the team being cloned is an educationClass team, the visibility parameter is ignored, and the new group's visibility will be set to HiddenMembership.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.ActivityLibrary.MSTeams.ParameterEditor.TeamsVisibilityTypeEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> TeamVisibility { get; set; }
        #endregion

        #region parts to clone category
        /// <summary>
        /// Each part flag is a string holding "True" or "False" and is read with bool.Parse in
        /// Execute.
        /// </summary>
        [Category("Parts To Clone")]
        [DisplayName("Apps")]
        [Description("Copies Microsoft Teams apps that are installed in the team.")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> TeamPartsToCloneApps { get; set; }

        [Category("Parts To Clone")]
        [DisplayName("Channels")]
        [Description("Copies the channel structure (but not the messages in the channel).")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> TeamPartsToCloneChannels { get; set; }

        [Category("Parts To Clone")]
        [DisplayName("Members")]
        [Description("Copies the members and owners of the group.")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> TeamPartsToCloneMembers { get; set; }

        [Category("Parts To Clone")]
        [DisplayName("Settings")]
        [Description("Copies all settings within the team, along with key group settings.")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> TeamPartsToCloneSettings { get; set; }

        [Category("Parts To Clone")]
        [DisplayName("Tabs")]
        [Description("Copies the tabs within channels.")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> TeamPartsToCloneTabs { get; set; }
        #endregion

        #region behavior category
        /// <summary>
        /// Passed to TeamsClone as its wait flag.
        /// </summary>
        [Category("Clone Behavior")]
        [DisplayName("Wait")]
        [Description("Cloning is a long-running operation. Should the Activity wait till the cloning is done?")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> TeamWait { get; set; }
        #endregion

        #region output category
        /// <summary>
        /// Written through the bookmark after the clone request finishes or fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Gives every optional flag a parseable default so bool.Parse in Execute does not fail on
        /// unset arguments.
        /// </summary>
        public TeamClone()
        {
            // Needed because Execute ends with a pending bookmark that the background delegate
            // resumes later.
            _CanInduceIdle = true;

            // The string converts to a constant InArgument, so a new activity starts with public
            // visibility.
            TeamVisibility = "public";
            TeamPartsToCloneApps = TrueFalseEditor.TrueFalse.False.ToString();
            TeamPartsToCloneChannels = TrueFalseEditor.TrueFalse.False.ToString();
            TeamPartsToCloneMembers = TrueFalseEditor.TrueFalse.False.ToString();
            TeamPartsToCloneSettings = TrueFalseEditor.TrueFalse.False.ToString();
            TeamPartsToCloneTabs = TrueFalseEditor.TrueFalse.False.ToString();
            TeamWait = TrueFalseEditor.TrueFalse.False.ToString();

        }
        #endregion

        #region Execute
        /// <summary>
        /// Does nothing unless Enabled is "Yes" and TeamName is not blank; all arguments are read
        /// here, before the hand-off, because the delegate runs outside this context.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(TeamName.Get(context)))
            {
                try
                {
                    ConnectionToken connectionToken = ConnectionToken.Get(context) as ConnectionToken;
                    Connector connector = new Connector(connectionToken);

                    if (connectionToken != null)
                    {
                        string teamTemplate = TeamTemplate.Get(context);
                        string teamName = TeamName.Get(context);
                        string teamDescription = TeamDescription.Get(context);
                        string teamMailNickname = TeamMailNickname.Get(context);
                        string teamVisibility = TeamVisibility.Get(context);
                        // bool.Parse accepts "True" or "False" in any case; any other text or null
                        // throws before a bookmark exists, so the outer catch handles it.
                        bool teamPartsToCloneApps = bool.Parse(TeamPartsToCloneApps.Get(context));
                        bool teamPartsToCloneChannels = bool.Parse(TeamPartsToCloneChannels.Get(context));
                        bool teamPartsToCloneMembers = bool.Parse(TeamPartsToCloneMembers.Get(context));
                        bool teamPartsToCloneSettings = bool.Parse(TeamPartsToCloneSettings.Get(context));
                        bool teamPartsToCloneTabs = bool.Parse(TeamPartsToCloneTabs.Get(context));
                        bool teamWait = bool.Parse(TeamWait.Get(context));

                        // Created only after every argument parsed, so a parse error never leaves
                        // a bookmark waiting.
                        string bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // Holds the source team ID, used in the clone URL below.
                                string ID;

                                IMSTeams graphClient = new MSTeam(connectionToken);

                                // Wenn der Teamname ist muss erst die ID geholt werden
                                if (Guid.TryParse(teamTemplate, out Guid t))
                                    ID = teamTemplate;

                                else
                                {
                                    // Same lookup as for channels: Team-provisioned groups
                                    // filtered by display name, with quotes doubled for OData.
                                    string apiUrl = @"https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + teamTemplate?.Replace("'", "''") + @"')&$select=id";
                                    dynamic jsonString = JsonConvert.DeserializeObject<object>(graphClient.GetTeamsIdAsJson(apiUrl, teamTemplate).Result);
                                    JArray array = jsonString.value;

                                    // Ambiguous names are rejected; an empty result makes the
                                    // index below throw, and both end in Success = false.
                                    if (array.Count > 1)
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");

                                    ID = array[0]["id"].ToString();
                                }

                                // Falls back to the display name, so a name with spaces reaches
                                // Graph as the nickname unchanged.
                                if (string.IsNullOrEmpty(teamMailNickname))
                                    teamMailNickname = teamName;

                                // Builds a comma-separated list in the fixed order apps, channels,
                                // members, settings, tabs; for example apps and members set gives
                                // "apps,members".
                                string teamPartsToClone = "";
                                // The first part needs no separator, so it is assigned instead of
                                // appended.
                                if (teamPartsToCloneApps == true)
                                    teamPartsToClone = "apps";

                                if (teamPartsToCloneChannels == true)
                                {
                                    // A comma is added only when something precedes it, so the
                                    // list never starts with a comma.
                                    if (teamPartsToClone.Length > 0)
                                        teamPartsToClone = teamPartsToClone + ",channels";
                                    else
                                        teamPartsToClone = "channels";
                                }


                                if (teamPartsToCloneMembers == true)
                                {
                                    if (teamPartsToClone.Length > 0)
                                        teamPartsToClone = teamPartsToClone + ",members";
                                    else
                                        teamPartsToClone = "members";
                                }

                                if (teamPartsToCloneSettings == true)
                                {
                                    if (teamPartsToClone.Length > 0)
                                        teamPartsToClone = teamPartsToClone + ",settings";
                                    else
                                        teamPartsToClone = "settings";
                                }

                                // If no flag is true the list stays empty and is sent as an empty
                                // string.
                                if (teamPartsToCloneTabs == true)
                                {
                                    if (teamPartsToClone.Length > 0)
                                        teamPartsToClone = teamPartsToClone + ",tabs";
                                    else
                                        teamPartsToClone = "tabs";
                                }

                                // The anonymous type's property names become the JSON keys after
                                // the camel-case resolver below.
                                var bodyData = new
                                {
                                    DisplayName = teamName,
                                    Description = teamDescription,
                                    MailNickname = teamMailNickname,
                                    PartsToClone = teamPartsToClone,
                                    Visibility = teamVisibility
                                };

                                // The source team ID, not the new team's name, goes into the clone
                                // URL.
                                string apiUrlClone = @"https://graph.microsoft.com/v1.0/teams/" + ID + @"/clone";

                                // CamelCasePropertyNamesContractResolver turns DisplayName into
                                // displayName and so on, matching the Graph property names; nulls
                                // are kept in the JSON.
                                var data = new System.Net.Http.StringContent(JsonConvert.SerializeObject(bodyData,
                                    new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() }
                                    ), System.Text.Encoding.UTF8, "application/json");

                                // .Result blocks the delegate's thread; with the wait flag on,
                                // that includes waiting for the clone to complete.
                                var result = graphClient.TeamsClone(apiUrlClone, data, teamWait).Result;

                                // This success message is tracked whether or not TrackOutputs is
                                // "Yes".
                                BookmarkTrackData(bookmarkId, "Team " + teamName + " was successfully cloned!");
                                BookmarkSetValue(bookmarkId, Success, true);
                            }
                            catch (Exception ex)
                            {
                                // The inner exception is preferred because .Result wraps failures
                                // in an AggregateException whose own message is generic.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    BookmarkTrackData(bookmarkId, "Couldn't clone Team " + teamName + " sucessfully. | Exception -> " + (ex.InnerException ?? ex).Message);

                                // The output is always set inside the delegate, true above or
                                // false here.
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Without this resume the workflow would stay idle on the bookmark
                                // indefinitely.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // No bookmark exists on this path, so the workflow continues at once with
                        // Success unset.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                    }
                }
                catch (Exception ex)
                {
                    // Covers argument reads, bool.Parse and connector creation; the tracked text
                    // is fixed and does not include the exception message.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Error", "Could not delete the Team. Please check your input parameters!", context);

                    // Only "Yes" rethrows through ThrowException; otherwise the workflow goes on
                    // with Success unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        ThrowException(context, ex, "Execute");
                }
            }
        }
        #endregion
    }
    #endregion
}
