/*
 * Adds users to a private Microsoft Teams channel through Microsoft Graph as a workflow activity.
 * Inputs are read and the semicolon lists split on the workflow thread; the Graph calls then run
 * inside BookmarkThread while the activity waits on a bookmark. That background work resolves the
 * team ID, either taken as given when it parses as a GUID or looked up by display name, and the
 * channel ID, either taken as given when it looks like a thread ID or looked up by name. It then
 * handles every owner and then every member: a user not yet in the team is first added to it, then
 * added to the channel. The result reaches the Success output through BookmarkSetValue, and
 * ResumeBookmark in the finally block lets the workflow continue whether the calls succeed or
 * throw.
 */
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Net.Http;
using System.ComponentModel;
using System.Text;
using System.Windows.Markup;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using Newtonsoft.Json;
using System.Linq;
using static System.Net.WebRequestMethods;
using System.Activities.Validation;
using Newtonsoft.Json.Linq;
using System.Security.AccessControl;
using Newtonsoft.Json.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    /// <summary>
    /// Workflow activity whose properties are the designer inputs and the Success output; all of
    /// the work happens in Execute and its two private helpers.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Private Channel Members Add")]
    [CustomDescriptionAttribute("Activity to add members to an existing private Team Channel. API Permissions (Application): ChannelMember.ReadWrite.All, TeamMember.ReadWrite.All")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers.TeamCreateDesigner))]

    public class PrivateChannelMembersAdd : RALVIDORActivityBase
    {
        // ACTIVITY INPUT PARAMETERS

        //------------------------------     Connection Categroy     ------------------------------------

        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> ConnectionToken { get; set; }

        //-------------------------------  Channel Infos  Category  -------------------------------------

        [RequiredArgument]
        [Category("Channel Infos")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team of the Channel. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> TeamName { get; set; }

        /// <summary>
        /// Accepts either a channel display name or a channel thread ID; Execute tells the two
        /// apart by the ID's format.
        /// </summary>
        [RequiredArgument]
        [Category("Channel Infos")]
        [DisplayName("Channel Name / ID")]
        [Description("Enter the Name or ID of the Channel, to which new members are to be added. . Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> ChannelName { get; set; }

        /// <summary>
        /// Owners are added to the channel with the "owner" role; the separator is a semicolon with
        /// no spaces trimmed, so "u1; u2" yields " u2" with its leading space.
        /// </summary>
        [Category("Members")]
        [DisplayName("Channel Owners")]
        [Description("Enter the upn of the Channel Owners you want to add as owner. The Users must be part of the Team! Multiple Members sepereated by semicolon.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> ChannelOwners { get; set; }

        /// <summary>
        /// Members are added to the channel with an empty roles list; an empty or null value adds
        /// nobody.
        /// </summary>
        [Category("Members")]
        [DisplayName("Channel Members")]
        [Description("Enter the upn of the Channel Members you want to add. The Users must be part of the Team! Multiple Members sepereated by semicolon.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> ChannelMembers { get; set; }


        // ACTIVITY OUTPUT PARAMETERS

        //------------------------------     Read-Only Output Categroy     ------------------------------------

        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Boolean> Success { get; set; }

        /// <summary>
        /// The flag is set because Execute creates a bookmark, and Windows Workflow requires an
        /// activity that creates bookmarks to report that it can induce idle.
        /// </summary>
        public PrivateChannelMembersAdd()
        {
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string; for any value other than "Yes" the activity does
            // nothing and Success is never assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The "as" cast gives null when the input is not a ConnectionToken, which
                    // sends execution to the else branch below instead of throwing.
                    var connectionToken = ConnectionToken.Get(context) as ConnectionToken;
                    var conn = new Connector(connectionToken);

                    var teamName = TeamName.Get(context);
                    var channelOwners = ChannelOwners.Get(context);
                    var channelMembers = ChannelMembers.Get(context);
                    var channelName = ChannelName.Get(context);
                    // Example: "u1;u2" splits into two entries and "u1" becomes a one-entry list;
                    // a trailing semicolon, as in "u1;", leaves an empty string as a second entry.
                    var channelOwnersList = new List<string>() { };
                    if (channelOwners != null && channelOwners != "")
                    {
                        if (channelOwners.Contains(";"))
                        {
                            channelOwnersList = channelOwners.Split(';').ToList();
                        }
                        else
                        {
                            channelOwnersList.Add(channelOwners);
                        }
                    }
                    var channelMembersList = new List<string>() { };
                    if (channelMembers != null && channelMembers != "")
                    {
                        if (channelMembers.Contains(";"))
                        {
                            channelMembersList = channelMembers.Split(';').ToList();
                        }
                        else
                        {
                            channelMembersList.Add(channelMembers);
                        }
                    }

                    //---------------------------------------    RUN    ----------------------------------------------------------

                    if (connectionToken != null)
                    {
                        // The bookmark lets the workflow wait while the Graph calls run on another
                        // thread; the closure captures the parsed lists and names read above,
                        // since context is not used inside it.
                        var bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                IMSTeams MSTeams = new MSTeam(connectionToken);

                                string team_id;
                                // Only the parse result matters; a GUID-shaped team name is taken
                                // as the team ID without checking that the team exists.
                                if (Guid.TryParse(teamName, out _))
                                {
                                    team_id = teamName;

                                }
                                else
                                {
                                    // The filter matches groups provisioned as Teams by exact
                                    // display name; single quotes are doubled for the OData string
                                    // literal, so "Bob's Team" becomes 'Bob''s Team'.
                                    var getTeamUrl = $"https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '{teamName.Replace("'", "''")}')&$select=id,displayName";
                                    var groups = JsonConvert.DeserializeObject<dynamic>(MSTeams.GetTeamsIdAsJson(getTeamUrl, teamName).Result);

                                    JArray teams = groups.value;
                                    // Two or more groups with the same display name cannot be told
                                    // apart, so the activity stops and asks for the ID instead.
                                    if (teams.Count > 1)
                                    {
                                        throw new Exception($"Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }
                                    // Takes the id of the one remaining match.
                                    team_id = teams[0]["id"].ToString();
                                }

                                string channel_id;
                                // A value containing both "19:" and "@thread.tacv2" is taken as a
                                // channel ID as it stands; anything else is looked up by name
                                // under the resolved team.
                                if (channelName.Contains("19:") && channelName.Contains("@thread.tacv2"))
                                {
                                    channel_id = channelName;
                                }
                                else
                                {
                                    var getChannelUrl = $"https://graph.microsoft.com/v1.0/teams/{team_id}/channels/";
                                    // The German name of the default channel is mapped to
                                    // "General" before the name lookup.
                                    if(channelName == "Allgemein")
                                    {
                                        channelName = "General";
                                    }
                                    channel_id = MSTeams.GetChannelId(getChannelUrl, channelName).Result;
                                }

                                // With both lists empty, no member calls are made and Success is
                                // left unassigned, though the bookmark is still resumed in the
                                // finally block.
                                if (channelOwnersList.Count > 0 || channelMembersList.Count > 0)
                                {
                                    var reqBodyAddMemberTeam = new Dictionary<string, object>();

                                    //Members-add
                                    var channelMembersUrl = $"https://graph.microsoft.com/v1.0/teams/{team_id}/channels/{channel_id}/members";
                                    


                                    // Owners are processed before members, each user making its
                                    // own sequence of blocking Graph calls.
                                    foreach (var member in channelOwnersList)
                                    {
                                        
                                        // The owner is first added to the parent team with no
                                        // roles when the membership check finds no team membership
                                        // for them.
                                        if (!IsTeamMember(member, team_id, MSTeams))
                                        {
                                            var reqBodyAddMember = AddMemberBody(member, "");
                                            var addMemberTeamUrl = $"https://graph.microsoft.com/v1.0/teams/{team_id}/members";
                                            var content = new StringContent(JsonConvert.SerializeObject(reqBodyAddMember, 
                                                                                                        new JsonSerializerSettings() { ContractResolver = new CamelCasePropertyNamesContractResolver() }),
                                                                                                        Encoding.UTF8, "application/json");
                                            var response = MSTeams.AddTeamMember(addMemberTeamUrl, content).Result;
                                        }
                                        // The channel membership request gives this user the
                                        // "owner" role; the response is not inspected here.
                                        var reqBodyAddMemberChannel = AddMemberBody(member, "owner");
                                        var content2 = new StringContent(JsonConvert.SerializeObject(reqBodyAddMemberChannel, 
                                                                                                     new JsonSerializerSettings() { ContractResolver = new CamelCasePropertyNamesContractResolver() }),
                                                                                                     Encoding.UTF8, "application/json");
                                        var response2 = MSTeams.AddChannelMember(channelMembersUrl, content2).Result;
                                    }
                                    // Same sequence as the owner loop, except that the channel
                                    // request carries an empty roles list.
                                    foreach (var member in channelMembersList)
                                    {

                                        if (!IsTeamMember(member, team_id, MSTeams))
                                        {
                                            var reqBodyAddMember = AddMemberBody(member, "");
                                            var addMemberTeamUrl = $"https://graph.microsoft.com/v1.0/teams/{team_id}/members";
                                            var content = new StringContent(JsonConvert.SerializeObject(reqBodyAddMember, 
                                                                                                        new JsonSerializerSettings() { ContractResolver = new CamelCasePropertyNamesContractResolver() }),
                                                                                                        Encoding.UTF8, "application/json");
                                            var response = MSTeams.AddTeamMember(addMemberTeamUrl, content).Result;
                                        }
                                        var reqBodyAddMemberChannel = AddMemberBody(member, "");
                                        var content2 = new StringContent(JsonConvert.SerializeObject(reqBodyAddMemberChannel, 
                                                                                                     new JsonSerializerSettings() { ContractResolver = new CamelCasePropertyNamesContractResolver() }),
                                                                                                     Encoding.UTF8, "application/json");
                                        var response2 = MSTeams.AddChannelMember(channelMembersUrl, content2).Result;
                                    }
                                    // Success is set to true only after every user in both lists
                                    // has gone through both loops without an exception.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, $"Private Channel Members were successfully added!");
                                    }
                                    BookmarkSetValue(bookmarkId, Success, true);
                                }

                            }
                            catch (Exception ex)
                            {
                                // The inner exception is reported when present because blocking on
                                // Task.Result wraps failures in an AggregateException whose own
                                // message is generic.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, $"ERROR: Did not execute successfully. |Exception -> {(ex.InnerException ?? ex).Message}");
                                }

                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Resuming in finally makes the workflow continue after both
                                // success and failure; without it the activity would stay idle on
                                // the bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // A missing or wrongly typed token is only tracked here: Success is not
                        // set and no exception is raised, even when StopOnError is "Yes".
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", $"ERROR: Could not add Private Channel Members. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Handles failures on the workflow thread, such as reading arguments; failures
                    // inside the background work are handled by the inner catch instead.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", e.Message, context);
                    }

                    // ThrowException is used only when StopOnError is "Yes"; otherwise the error
                    // is swallowed after the optional tracking.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        ThrowException(context, e, "Execute");
                    }
                }
            }
        }
        /// <summary>
        /// Builds the Graph conversation member payload that binds a user by the given value; an
        /// empty role gives an empty roles array, any other role a one-element array. The keys
        /// already begin with a lowercase letter or "@", so the camel-case serializer leaves them
        /// as written.
        /// </summary>
        private Dictionary<string, object> AddMemberBody(string member, string role)
        {
            if (role == "")
            {
                return new Dictionary<string, object>
                {
                    { "@odata.type", "#microsoft.graph.aadUserConversationMember" },
                    { "roles", new List<string> { } },
                    { "user@odata.bind", $"https://graph.microsoft.com/v1.0/users('{member}')" }
                };
            }
            else
            {
                return new Dictionary<string, object>
                {
                    { "@odata.type", "#microsoft.graph.aadUserConversationMember" },
                    { "roles", new List<string> { role } },
                    { "user@odata.bind", $"https://graph.microsoft.com/v1.0/users('{member}')" }
                };
            }
        }
        /// <summary>
        /// Makes two Graph GET requests: the first resolves the user object to read its id, and the
        /// second filters the team's members by that userId.
        /// </summary>
        private bool IsTeamMember(string user, string teamsId, IMSTeams msTeams)
        {
            var urlUser = $"https://graph.microsoft.com/v1.0/users/{user}";
            var responseUser = JsonConvert.DeserializeObject<dynamic>((msTeams.GetTeamMembers(urlUser).Result));
            // userUpn receives the id property of the user object, which the member filter below
            // compares against userId.
            string userUpn = responseUser.id;

            var urlMember = $"https://graph.microsoft.com/v1.0/teams/{teamsId}/members?$filter=(microsoft.graph.aadUserConversationMember/userId eq '{userUpn}')";
            var responseMember = JsonConvert.DeserializeObject<dynamic>((msTeams.GetTeamMembers(urlMember).Result));
            JArray users = responseMember.value;
            // A response without a value array counts as not a member; any match, one or more,
            // counts as a member.
            if (users != null)
            {
                return users.Count > 0 ? true : false;
            }
            return false;

        }

    }
}
