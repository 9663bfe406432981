/*
 * Provisions the e-mail address of a Teams channel through Microsoft Graph and returns the address
 * together with a success flag. Execute reads the arguments, creates a bookmark and moves the
 * Graph calls to a background thread. That thread resolves the team id, then the channel id, then
 * calls the channel's provisionEmail endpoint and reads the email field from the reply. The team
 * id is resolved even when a channel id is given, because both ids form the request URL. Each
 * outcome on the thread sets Success and resumes the bookmark in a finally block.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    using System;
    using System.Activities;
    using System.ComponentModel;
    using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using PropertyEditors = System.Activities.Presentation.PropertyEditing;
    using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using Designers = RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
    using Converters = RALVIDOR.Flowster.Common.ActivityLibrary.Converters;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;

    /// <summary>
    /// Provisions the e-mail address of a team channel
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Channel E-Mail Provision")]
    [CustomDescriptionAttribute("Provision Channel E-Mail Address. API Permissions (Application) ChannelSettings.ReadWrite.All.")]
    [ActivityTreePathAttribute("Flowster Solutions/MSTeams")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(TeamCreateDesigner))]

    public class ChannelMailProvision : RALVIDORActivityBase
    {
        /// <summary>
        /// Gets or sets the connection token from the GetToken activity.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(PropertyEditors.DialogPropertyValueEditor))]

        public InArgument<Object> ConnectionToken { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the Team Channel.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("Channel Name / ID")]
        [Description("Enter the Name or ID of the Channel which you want to delete. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(PropertyEditors.DialogPropertyValueEditor))]

        public InArgument<string> ChannelName { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the Team that contains the channel.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team where you want to delete the Channel. This information is needed, when you enter a Channel Name instead of a Channel Id. Upper/Lower case is important!")]

        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(PropertyEditors.DialogPropertyValueEditor))]
        public InArgument<string> TeamName { get; set; }

        /// <summary>
        /// Gets or sets the Success boolean.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(PropertyEditors.DialogPropertyValueEditor))]

        public OutArgument<bool> Success { get; set; }

        /// <summary>
        /// Gets or sets the Channel E-Mail.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("E-Mail")]
        [Description("Outputs the channel e-mail address.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(PropertyEditors.DialogPropertyValueEditor))]

        public OutArgument<string> ChannelMail { get; set; }

        /// <summary>
        /// Initiates a new instance of the class.
        /// </summary>
        public ChannelMailProvision()
        {
            // Lets the activity go idle while its bookmark is pending; Execute returns before the
            // Graph calls finish and relies on the background thread to resume it.
            this._CanInduceIdle = true;
        }

        /// <summary>
        /// When implemented, performs the execution logic of the activity.
        /// </summary>
        /// <param name="context">The context of the activity.</param>
        protected override void Execute(NativeActivityContext context)
        {
            /// <summary>
            /// Code runs when the activity is enabled and a channel is given.
            /// </summary>
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(ChannelName.Get(context)))
            {
                // Catches only failures that happen before the background thread starts; errors
                // during the Graph calls are handled inside the thread.
                try
                {
                    // The 'as' cast gives null for a missing argument or one of another type,
                    // which leads to the no-token branch below.
                    ConnectionToken connectionToken = ConnectionToken.Get(context) as ConnectionToken;
                    Connector connector = new Connector(connectionToken);
                    string channelName = ChannelName.Get(context);
                    // TeamName is not part of the guard above; its value is resolved on the
                    // background thread, where a failed lookup ends in the thread's catch.
                    string teamName = TeamName.Get(context);

                    /// <summary>
                    /// Code runs wenn ein connection Token vorhanden ist.
                    /// </summary>              
                    if (connectionToken != null)
                    {
                        /// <summary>
                        /// Gets or sets the BookmarkId. 
                        /// </summary>
                        string bookmarkId = CreateBookmark(context);
                        /// <summary>
                        /// Starts a new thread for every Activity. (truly asynchronous system activity execution)
                        /// </summary>
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            // Every path through this try, including exceptions, ends in the
                            // finally block that resumes the bookmark.
                            try
                            {
                                IMSTeams _MSTeams = new MSTeam(connectionToken);
                                string teamId = "";
                                // A GUID-shaped team name is taken as the team id without calling
                                // Graph.
                                if (Guid.TryParse(teamName, out _))
                                {
                                    teamId = teamName;
                                }
                                else
                                {
                                    // Single quotes are doubled for the OData literal, e.g. Sales'
                                    // Team becomes 'Sales'' Team'; only the id of each match is
                                    // requested.
                                    string teamsApiUrl = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + teamName?.Replace("'", "''") + "')&$select=id";
                                    string teams = _MSTeams.GetTeamsIdAsJson(teamsApiUrl, teamName).Result;
                                    /// <summary>
                                    /// Convert JSON string to Object
                                    /// </summary>
                                    dynamic teamsData = JsonConvert.DeserializeObject<object>(teams);
                                    JArray teamIds = teamsData.value;

                                    // Duplicate display names make the team ambiguous, so the call
                                    // stops and the id must be used instead.
                                    if (teamIds.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }
                                    // One match supplies the id; zero matches make indexing [0]
                                    // throw into the catch below, which reports Success as false.
                                    teamId = teamIds[0]["id"].ToString();
                                }

                                /// <summary>
                                /// Checks if the Channel Name is already a channel id.
                                /// </summary>
                                string channelId;
                                // A value containing both 19: and @thread.tacv2 is treated as a
                                // channel id and used unchanged; anything else is looked up by
                                // name within the resolved team.
                                if (channelName.Contains("19:") && channelName.Contains("@thread.tacv2"))
                                {
                                    channelId = channelName;
                                }
                                else
                                {
                                    string PathUrl = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels/";
                                    // The name Allgemein is replaced with General before the
                                    // lookup; every other name is passed on unchanged.
                                    if (channelName == "Allgemein")
                                    {
                                        channelName = "General";
                                    }
                                    // GetChannelId receives the team's channel collection URL and
                                    // the name; its result is used as the channel id in the
                                    // provisioning URL.
                                    channelId = _MSTeams.GetChannelId(PathUrl, channelName).Result;
                                }

                                /// <summary>
                                /// Build the provision e-mail URL.
                                /// </summary>
                                string PathUrl3 = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels/" + channelId + "/provisionEmail";

                                // .Result blocks this background thread until the provisioning
                                // reply arrives.
                                string mail = _MSTeams.ProvisionEmail(PathUrl3).Result;
                                /// <summary>
                                /// Convert JSON string to Object
                                /// </summary>
                                JObject data = JsonConvert.DeserializeObject<dynamic>(mail);
                                // The reply has to be a JSON object with an email field; a
                                // non-object reply or a missing field throws here and reaches the
                                // catch, which reports Success as false.
                                string email = data["email"].ToString();

                                // The address is only written to tracking when TrackOutputs is
                                // Yes.
                                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "Channel e-mail " + email + ", was successfully created!");
                                }

                                /// <summary>
                                /// Outputs the results.
                                /// </summary>                     
                                BookmarkSetValue(bookmarkId, Success, true);
                                // ChannelMail is only set on success; the failure path sets
                                // Success alone and leaves the address unset.
                                BookmarkSetValue(bookmarkId, ChannelMail, email);
                            }
                            catch (Exception e)
                            {
                                // The Graph or lookup exception message is appended to the tracked
                                // text when tracking is on.
                                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "Couldn't create Channel e-mail sucessfully. | Exception -> " + e.Message);
                                }
                                // Success false is the only output on failure, so workflows should
                                // check it before using ChannelMail.
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Resuming in finally lets the workflow continue whether
                                // provisioning succeeded or failed.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // No bookmark exists on this path, so the activity completes at once and
                        // neither Success nor ChannelMail is set.
                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "Could not connect to Teams. Please check your input parameters!",
                                 context);
                        }
                    }
                }
                catch (Exception e)
                {
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", "Could not connect to Teams. Please check your input parameters!",
                             context);
                    }
                    // With StopOnError set to Yes, the exception is passed on to fault the
                    // workflow; otherwise only the optional tracking records the failure.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        ThrowException(context, e, "Execute");
                    }
                }
            }
        }
    }
}
