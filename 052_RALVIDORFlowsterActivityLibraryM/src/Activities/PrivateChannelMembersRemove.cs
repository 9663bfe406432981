/*
 * Removes users from a private Microsoft Teams channel through Microsoft Graph, as a workflow
 * activity that waits on a bookmark. Execute reads the arguments on the workflow thread and splits
 * the member list. When a token is present, it creates a bookmark and hands the Graph work to a
 * delegate passed to BookmarkThread. The delegate resolves the team ID and channel ID, turns each
 * address into a channel membership ID, removes it, and records the outcome in Success. It then
 * resumes the bookmark, so the workflow continues only after that delegate has finished.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Net.Http;
using System.Activities;
using System.Collections.Generic;

using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{    
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(true)]
    [CustomDescriptionAttribute("Activity to remove members of an existing private Channel. API Permissions (Application): ChannelMember.ReadWrite.All")]
    [System.ComponentModel.Designer(typeof(TeamDeleteDesigner))]
    [System.ComponentModel.DisplayName("Private Channel Members Remove")]
    public class PrivateChannelMembersRemove : RALVIDORActivityBase
    {
        /// <summary>
        /// The activity creates a bookmark and then waits for it to be resumed, and the workflow
        /// runtime only lets activities that can induce idle create bookmarks, so this flag is
        /// turned on here.
        /// </summary>
        public PrivateChannelMembersRemove()
        {
            this._CanInduceIdle = true;
        }

        #region Properties


        /// <summary>
        /// Typed as Object and cast with "as" in Execute, so a value of any other type becomes null
        /// and takes the error-tracking branch instead of throwing.
        /// </summary>
        [RequiredArgument]        
        [ShowDropDown(true)]
        [System.ComponentModel.Category("Connection")]
        [System.ComponentModel.DisplayName("Connection Token")]
        [System.ComponentModel.Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> ConnectionToken { get; set; }


        /// <summary>
        /// Accepted either as a GUID, which is used directly, or as a display name that must match
        /// exactly one team; two or more matches throw inside the background delegate.
        /// </summary>
        [RequiredArgument]
        [ShowDropDown(true)]
        [System.ComponentModel.Category("Channel Infos")]
        [System.ComponentModel.DisplayName("Team Name / ID")]
        [System.ComponentModel.Description("Enter the Name or ID of the Team, where you want to remove the Members. Upper/Lower case is important!")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TeamName { get; set; }


        [RequiredArgument]
        [ShowDropDown(true)]
        [System.ComponentModel.Category("Channel Infos")]
        [System.ComponentModel.DisplayName("Channel Name / ID")]
        [System.ComponentModel.Description("Enter the Name or ID of the Channel, to which new members are to be added. . Upper/Lower case is important!")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ChannelName { get; set; }


        [RequiredArgument]
        [ShowDropDown(true)]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Channel Members")]
        [System.ComponentModel.Description("Enter the upn of the private Channel Members you want to remove. Multiple Members sepereated by semicolon.")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ChannelMembers { get; set; }


        /// <summary>
        /// Written only by the background delegate, so it stays unset when the activity is disabled
        /// or the token is missing.
        /// </summary>
        [ShowDropDown(true)]
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Success")]
        [System.ComponentModel.Description("Outputs a boolean with the result. True if successful.")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        #endregion


        protected override void Execute(NativeActivityContext context)
        {
            // With any value other than Yes, the activity does nothing at all.
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ConnectionToken connectionToken = this.ConnectionToken.Get(context) as ConnectionToken;
                    Connector connector = new Connector(connectionToken);
                    string teamName = this.TeamName.Get(context);
                    string memenrsString = this.ChannelMembers.Get(context);
                    string channelName = this.ChannelName.Get(context);

                    List<string> channelMembersList = new List<string>();
                    // A null or empty list leaves channelMembersList empty; the delegate still
                    // resolves team and channel, removes nobody, and reports Success as true.
                    if (memenrsString != null && memenrsString != "")
                    {
                        if (memenrsString.Contains(";"))
                        {
                            channelMembersList = memenrsString.Split(';').ToList();
                        } else
                        {
                            channelMembersList.Add(memenrsString);
                        }
                    }

                    // A missing token, or one of the wrong type, gets no bookmark, so Success is
                    // never set.
                    if (connectionToken != null)
                    {
                        // The delegate refers to the pending work only through this ID, using it
                        // to set outputs, track messages and resume the workflow.
                        string bookmarkId = CreateBookmark(context);

                        // The delegate uses only the locals read above, not the context, and
                        // blocks on each Graph call with .Result.
                        base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                IMSTeams teams = new MSTeam(connectionToken);

                                //--> check if teamName is guid. If not -> Search for ID
                                string teamId;
                                if (Guid.TryParse(teamName, out _))
                                {
                                    teamId = teamName;
                                } else
                                {
                                    // Single quotes are doubled to escape them inside the OData
                                    // string literal, e.g. "Bob's Team" becomes 'Bob''s Team'.
                                    string url = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + teamName?.Replace("'", "''") + "')&$select=id,displayName";

                                    var rep = JsonConvert.DeserializeObject<dynamic>(teams.GetTeamsIdAsJson(url, teamName).Result);

                                    JArray jsonResult = rep.value;

                                    // When nothing matches, jsonResult[0] below throws instead,
                                    // which also ends in the catch with Success false.
                                    if (jsonResult.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }

                                    teamId = jsonResult[0]["id"].ToString();
                                }

                                string channelId;
                                if (channelName.Contains("19:") && channelName.Contains("@thread.tacv2"))
                                {
                                    channelId = channelName;
                                } else
                                {
                                    string urlChannel = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels/";
                                    //--> if German 'Allgemein' --> Translate to 'General'
                                    if (channelName == "Allgemein") { channelName = "General"; }

                                    channelId = teams.GetChannelId(urlChannel, channelName).Result;
                                }

                                

                                if (channelMembersList.Count > 0)
                                {
                                    // Declared outside the loop, but every path that reaches the
                                    // removal URL assigns it for the current member first.
                                    string newUserId = "";
                                    foreach (string member in channelMembersList)
                                    {
                                        string url;
                                        // Only entries containing '@' are treated as user
                                        // principal names.
                                        if (member.Contains("@"))
                                        {
                                            //--> check user and get team member ID
                                            string userUrl = ("https://graph.microsoft.com/v1.0/users/" + member);
                                            // Reads the user's object ID, which the membership
                                            // filter below needs.
                                            var userResp = JsonConvert.DeserializeObject<dynamic>(teams.GetTeamMembers(userUrl).Result);
                                            string userId = userResp.id;
                                            // A channel membership has its own ID, distinct from
                                            // the user ID, and the delete URL needs that
                                            // membership ID, so the channel's members are filtered
                                            // by userId.
                                            string teamMemberIdUrl = ("https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels/" + channelId + "/members?$filter=(microsoft.graph.aadUserConversationMember/userId eq '" + userId + "')");
                                            var resp = JsonConvert.DeserializeObject<dynamic>(teams.GetTeamMembers(teamMemberIdUrl).Result);

                                            JArray jsonResult = resp.value;

                                            // A user who is not a channel member makes this index
                                            // throw; that stops the loop, leaves members already
                                            // removed as they are, and sets Success to false.
                                            newUserId = jsonResult[0]["id"].ToString();
                                        }
                                        else
                                        {
                                            // This skip message is tracked whether or not
                                            // TrackOutputs is Yes.
                                            base.BookmarkTrackData(bookmarkId, "User " + member + " skiped. User doesn't match the search syntax!");
                                            continue;
                                        }

                                        url = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels/" + channelId + "/members/" + newUserId;
                                        // The returned value is not examined; only an exception
                                        // from the call is treated as failure.
                                        var response = teams.RemoveMember(url).Result;

                                        //--> Track Data
                                        if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            base.BookmarkTrackData(bookmarkId, "User " + member + " was successfully removed!");
                                        }
                                    }
                                }

                                // True as soon as the loop finishes, even if some entries were
                                // skipped.
                                base.BookmarkSetValue(bookmarkId, Success, true);
                            }
                            catch (Exception ex)
                            {
                                // Any exception in resolving IDs or removing members lands here.
                                if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    base.BookmarkTrackData(bookmarkId, "ERROR: Did not execute successfully. |Exception -> " + ex.Message);
                                }
                                base.BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Runs after both success and failure, so the waiting workflow is
                                // always resumed.
                                base.ResumeBookmark(bookmarkId);
                            }
                        });
                    } else if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Error", "ERROR: Could not be executed. Please check your input parameters!", context);
                    }
                }
                catch (Exception ex)
                {
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Error", ex.Message, context);
                    }
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only with StopOnError set to Yes does the error reach the workflow;
                        // otherwise it is at most tracked.
                        base.ThrowException(context, ex, "Execute");
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Graph conversation-member body that binds the user by the given string; an
        /// empty role gives an empty roles list, while any other value, null included, becomes a
        /// one-element list.
        /// </summary>
        private Dictionary<string, object> AddMemberBody(string member, string role)
        {
            if (role == "")
            {
                return new Dictionary<string, object>()
                {
                    { "@odata.type", "#microsoft.graph.aadUserConversationMember" },
                    { "roles", new List<string>()},
                    { "user@odata.bind", ("https://graph.microsoft.com/v1.0/users('" + member + "')")}
                };
            } else
            {
                return new Dictionary<string, object>()
                {
                    { "@odata.type", "#microsoft.graph.aadUserConversationMember" },
                    { "roles", new List<string>() {role}},
                    { "user@odata.bind", ("https://graph.microsoft.com/v1.0/users('" + member + "')")}
                };
            }
        }
    }
}
