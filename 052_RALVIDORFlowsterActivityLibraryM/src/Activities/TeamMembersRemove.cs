/*
 * Removes users from a Microsoft Teams team through Microsoft Graph as a workflow activity.
 * Execute reads the token, the team name or ID and a semicolon-separated member list, then creates
 * a bookmark and hands the Graph calls to BookmarkThread, so the work runs off the workflow
 * thread. That work resolves the team to its ID, maps each UPN to the team membership ID, and
 * deletes that membership. Its result goes back to Success through BookmarkSetValue, and
 * ResumeBookmark is called last. Errors raised before the background work starts are tracked and
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [DisplayName("Team Members Remove")]
    [Designer(typeof(TeamDeleteDesigner))]
    [ShowInToolbox(true)]
    [CustomDescription("Activity to remove members of an existing Team. API Permissions (Application): TeamMember.ReadWrite.All")]
    public class TeamMembersRemove : RALVIDORActivityBase
    {
        #region Arguments
        // Inputs
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// A value that parses as a GUID is used as the team ID directly; any other value is
        /// matched exactly against a team's displayName.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team, where you want to remove the Members. Upper/Lower case is important!")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> TeamName { get; set; }
        /// <summary>
        /// Entries are split on ';' and used as they are, without trimming, so spaces around a
        /// semicolon stay part of the UPN.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Team Members")]
        [Description("Enter the upn of the Team Members you want to remove. Multiple Members sepereated by semicolon.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> TeamMembers { get; set; }

        // Outputs
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<bool> Success { get; set; }
        #endregion


        public TeamMembersRemove()
        {
            // Set because Execute returns while a bookmark is still pending, leaving the activity
            // waiting for the background work.
            this._CanInduceIdle = true;
        }

        /// <summary>
        /// When implemented, executes the activity when the activity is scheduled and the input parameters are validated and transformed by the runtime.
        /// </summary>
        /// <param name="context">The execution context in which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {

            // Enabled holds the string form of YesNo; when it is not "Yes" nothing runs and
            // Success is never assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The 'as' cast yields null when the argument is not a ConnectionToken, which
                    // routes execution to the else branch below.
                    ConnectionToken connectionToken = ConnectionToken.Get(context) as ConnectionToken;
                    Connector connector = new Connector(connectionToken);

                    string teamName = TeamName.Get(context);
                    string teamMembers = TeamMembers.Get(context);
                    List<string> teamMembersList = new List<string>();

                    if (teamMembers != null && teamMembers !="")
                    {
                        if (teamMembers.Contains(";"))
                        {
                            teamMembersList = teamMembers.Split(';').ToList();
                        }
                        else
                        {
                            teamMembersList.Add(teamMembers);
                        }
                    }
                    // Execute
                    if (connectionToken != null)
                    {
                        // The bookmark is created before the thread starts so the lambda can write
                        // Success and resume the workflow through its ID.
                        string bookmarkId = CreateBookmark(context);

                        this.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                IMSTeams msTeams = new MSTeam(connectionToken);                                
                                // First we need to find the group id for the team 
                                //create our query
                                string groupQuery;
                                string teamId;
                                // The parsed GUID is discarded; only whether teamName parses
                                // decides whether the name lookup is skipped.
                                if (Guid.TryParse(teamName, out _))
                                {
                                    teamId = teamName;
                                }
                                else
                                {
                                    // Single quotes are doubled to escape them inside the OData
                                    // string literal, so "O'Brien" becomes "O''Brien". The filter
                                    // keeps only groups provisioned as teams and selects just id
                                    // and displayName.
                                    groupQuery = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + (teamName ?? "").Replace("'", "''") + "')&$select=id,displayName";
                                    dynamic groupGet = JsonConvert.DeserializeObject<dynamic>(msTeams.GetTeamsIdAsJson(groupQuery, teamName).Result);
                                    JArray groupArray = groupGet.value;
                                    // A duplicate name ends in the inner catch with Success false.
                                    // A result with no matches makes groupArray[0] throw, which
                                    // ends there too.
                                    if (groupArray.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }
                                    teamId = groupArray[0]["id"].ToString();
                                }

                                // remove our users
                                if (teamMembersList.Count > 0)
                                {
                                    // Find the id from the upn    
                                    string userId = "";
                                    foreach (string member in teamMembersList)
                                    {
                                        // Entries without "@", including empty ones from a
                                        // trailing semicolon, are reported and skipped. That
                                        // message is tracked even when TrackOutputs is not Yes.
                                        if (member.Contains("@"))
                                        {
                                            string userQuery = "https://graph.microsoft.com/v1.0/users/" + member;
                                            // The first call turns the UPN into the directory user
                                            // ID. The second finds the team membership whose
                                            // userId matches it, because the delete URL needs the
                                            // membership ID, not the user ID.
                                            dynamic userGet = JsonConvert.DeserializeObject<dynamic>(msTeams.GetTeamMembers(userQuery).Result);
                                            string membersQuery = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/members?$filter=(microsoft.graph.aadUserConversationMember/userId eq '" + userGet.id + "')";
                                            dynamic membersGet = JsonConvert.DeserializeObject<dynamic>(msTeams.GetTeamMembers(membersQuery).Result);
                                            JArray membersArray = membersGet.value;
                                            // Only the first matching membership is taken.
                                            userId = membersArray[0]["id"].ToString();
                                        }
                                        else
                                        {
                                            BookmarkTrackData(bookmarkId, "User " + member + " skiped. User doesn't match the search syntax!");
                                            continue;
                                        }
                                        string removeQuery = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/members/" + userId;
                                        // Blocks the background thread until the delete completes.
                                        // The success message below depends only on TrackOutputs,
                                        // not on the returned value.
                                        bool result = msTeams.RemoveMember(removeQuery).Result;
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            BookmarkTrackData(bookmarkId, "User " + member + " was successfully removed!");
                                        }
                                    }
                                }

                                // Output Success
                                BookmarkSetValue(bookmarkId, Success, true);
                            }
                            catch (Exception ex)
                            {
                                // Any failure here stops the loop, so members already removed stay
                                // removed and later ones are not attempted. Success is then set to
                                // false.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "ERROR: Did not execute successfully. |Exception -> " + ex.Message);
                                }
                                // Output Fail
                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Runs on both success and failure, so the workflow always resumes
                                // from the bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        });

                    }
                    else
                    {
                        // With no usable token, no bookmark is created, Success is not assigned
                        // and nothing is thrown.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "ERROR: Could not be executed. Please check your input parameters!", context);
                        }
                    }

                }
                //Exception handling
                catch (Exception ex)
                {
                    // Catches only failures before the background work starts, such as reading
                    // arguments. Exceptions inside the lambda go to its own catch instead.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", ex.Message, context);
                    }
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        ThrowException(context, ex, "Execute");
                    }
                }
            }
        }

        /// <summary>
        /// Create body for adding members with specific roles
        /// </summary>
        /// <param name="member"> The member to add </param>
        /// <param name="role"> The Role to add the user with in the group </param>
        /// <returns> A list with the body content </returns>
        private Dictionary<string, object> AddMemberBody(string member, string role)
        {
            // Builds a Graph aadUserConversationMember body that binds the user by UPN or ID. An
            // empty role gives an empty roles array, and "owner" gives ["owner"].
            if (role == "")
            {
                return new Dictionary<string, object>
                {
                    {"@odata.type", "#microsoft.graph.aadUserConversationMember"},
                    {"roles", new List<string>()},
                    {"user@odata.bind", "https://graph.microsoft.com/v1.0/users('"+ member +"')"}
                };
            }
            else
            {
                return new Dictionary<string, object>
                {
                    {"@odata.type", "#microsoft.graph.aadUserConversationMember"},
                    {"roles", new List<string>(){role}},
                    {"user@odata.bind", "https://graph.microsoft.com/v1.0/users('"+ member +"')"}
                };
            }
        }
    }
}
