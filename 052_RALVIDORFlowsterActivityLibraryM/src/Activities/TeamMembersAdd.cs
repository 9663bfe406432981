/*
 * Adds owners, members and guest users to an existing Microsoft Teams team through Microsoft
 * Graph, as a workflow activity. Execute reads the connection token, the team name or ID and three
 * semicolon-separated user lists. If the token is present, it creates a bookmark and passes the
 * Graph work to BookmarkThread. That delegate resolves a team name to its ID when needed, builds
 * one members/add request with AddMemberBody and posts it. It then tracks per-user failures,
 * writes Success through the bookmark and always resumes it. Failures before the bookmark go to
 * the outer catch, which honours TrackOutputs and StopOnError.
 */
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Threading;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Team Members Add")]
    [CustomDescriptionAttribute("Activity to add members to an existing Team. API Permissions (Application): TeamMember.ReadWrite.All")]
    [ActivityTreePathAttribute("Flowster Solutions/MSTeams")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(TeamCreateDesigner))]
    public class TeamMembersAdd : RALVIDORActivityBase
    {
        /// <summary>
        /// Read with an "as ConnectionToken" cast in Execute, so a value of any other type counts
        /// as no token and the Graph calls are skipped.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> ConnectionToken { get; set; }

        /// <summary>
        /// Parsed as a GUID first; any text that does not parse is used for an exact displayName
        /// lookup.
        /// </summary>
        [RequiredArgument]
        [Category("Team")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team, where you want to add the Members. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TeamName { get; set; }

        /// <summary>
        /// Each entry is sent with the "owner" role; the Members and External lists below use no
        /// role and "guest" respectively.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Team Owners")]
        [Description("Enter the upn of the Team Owners you want to add as owner. The Users must be part of the organization! Multiple Members sepereated by semicolon.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TeamOwners { get; set; }

        [Category("Parameters")]
        [DisplayName("Team Members")]
        [Description("Enter the upn of the Team Members you want to add. The Users must be part of the organization! Multiple Members sepereated by semicolon.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TeamMembers { get; set; }

        [Category("Parameters")]
        [DisplayName("External Team Members")]
        [Description("Enter the upn of the External Team Members you want to add. The users must not be part of the organization and will be added as guest! Multiple Members sepereated by semicolon.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ExternalTeamMembers { get; set; }

        /// <summary>
        /// Written only from inside the bookmark delegate: true after the add call finishes, false
        /// when it throws. It is not set when the activity is disabled or the token is missing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        public TeamMembersAdd()
            : base()
        {
            // Execute creates a bookmark and the workflow waits on it, and Workflow Foundation
            // only lets activities that can induce idle create bookmarks.
            _CanInduceIdle = true;
        }

        /// <summary>
        /// Builds one Graph conversation-member entry; single quotes in the UPN are doubled for the
        /// OData key literal, so "o'neil@x" becomes users('o''neil@x').
        /// </summary>
        private Dictionary<string, object> AddMemberBody (string member, string role)
        {
            switch(role)
            {
                // An empty role gives an empty roles array, which adds the user as a plain member.
                case "":
                    return (new Dictionary<string, object>()
                    {
                        {"@odata.type", "#microsoft.graph.aadUserConversationMember"},
                        {"roles", new List<string>() },
                        {"user@odata.bind", "https://graph.microsoft.com/v1.0/users('" + member.Replace("'", "''") + "')"},
                    }
                    );

                // Any other role, here "owner" or "guest", is sent as the single entry of the
                // roles array.
                default:
                    return (new Dictionary<string, object>()
                    {
                        {"@odata.type", "#microsoft.graph.aadUserConversationMember"},
                        {"roles", new List<string>() { role } },
                        {"user@odata.bind", "https://graph.microsoft.com/v1.0/users('" + member.Replace("'", "''") + "')"},
                    }
                    );
            }
        }

        /// <summary>
        /// The <para>Execute</para> method is the main method which is executed during the 
        /// <para>Execute-Phase</para> of the Workflow.
        /// </summary>
        /// <param name="context">Read and update values in the execution context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is not enabled nothing runs and no outputs are set.
            if (Enabled == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    // A null or differently typed argument gives null here, which the check
                    // further down routes to the error-tracking branch.
                    var connectionToken = ConnectionToken.Get(context) as ConnectionToken;
                    var connector = new Connector(connectionToken);
                    string teamName = TeamName.Get(context);

                    string owner = TeamOwners.Get(context);
                    string members = TeamMembers.Get(context);
                    string externalMembers = ExternalTeamMembers.Get(context);

                    // A non-empty string becomes a list: "a@x;b@x" gives two entries, "a@x" gives
                    // one. Entries are not trimmed, and empty segments from doubled or trailing
                    // semicolons are kept.
                    var teamOwnersList = new List<string>();
                    if (owner != null && owner != "")
                    {
                        if (owner.Contains(";"))
                        {
                            var list = owner.Split(';');
                            teamOwnersList = list.ToList();
                        }
                        else
                        {
                            teamOwnersList.Add(owner);
                        }
                    }

                    var teamMembersList = new List<string>();
                    if (members != null && members != "")
                    {
                        if (members.Contains(";"))
                        {
                            var list = members.Split(';');
                            teamMembersList = list.ToList();
                        }
                        else
                        {
                            teamMembersList.Add(members);
                        }
                    }

                    var externalTeamMembersList = new List<string>();
                    if (externalMembers != null && externalMembers != "")
                    {
                        if (externalMembers.Contains(";"))
                        {
                            var list = externalMembers.Split(';');
                            externalTeamMembersList = list.ToList();
                        }
                        else
                        {
                            externalTeamMembersList.Add(externalMembers);
                        }
                    }

                        // Without a token no bookmark is created, and the only effect is an
                        // optional tracked error message.
                        if (connectionToken != null )
                        {
                            // The rest runs in the delegate handed to BookmarkThread. Its results
                            // go through BookmarkSetValue and BookmarkTrackData keyed by
                            // bookmarkId, not through context.
                            string bookmarkId = CreateBookmark(context);
                            BookmarkThread(context.WorkflowInstanceId, bookmarkId,
                            new ThreadStart(() =>
                            {
                                try
                                {
                                    IMSTeams team = new MSTeam(connectionToken);

                                    //If the Team Name is not a GUID, then we have to look for the GUID.
                                    //Required for Addign the member API-Call.
                                    string teamId;
                                    Guid s;
                                    // A parsable GUID is taken as the team ID and no lookup call
                                    // is made.
                                    bool isGuid = Guid.TryParse(teamName, out s);


                                    if (isGuid)
                                    {
                                        teamId = teamName;
                                    }
                                    else
                                    {
                                        //Call API to get ID from Team Name.
                                        string requestUri = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + Uri.EscapeDataString((teamName ?? "").Replace("'", "''")) + "')&$select=id,displayName";
                                        // The filter limits groups to those provisioned as Teams
                                        // with exactly this display name. The name is
                                        // quote-doubled and URI-escaped, and .Result blocks until
                                        // the call completes.
                                        var jsonResultId = team.GetTeamsIdAsJson(requestUri, teamName).Result;

                                        dynamic jsonObj = JsonConvert.DeserializeObject(jsonResultId);
                                        // The Graph list response carries its matches in the
                                        // "value" array.
                                        JArray jsonArray = jsonObj.value;

                                        // More than one match cannot be resolved by name, so the
                                        // exception goes to the catch below and Success becomes
                                        // false.
                                        if (jsonArray.Count > 1)
                                        {
                                            //Multiple items returned. Teams allows same names for multiple teams. Visible on UI only.
                                            //Throw exception to inform user he must use the GUID instead of the name.
                                            throw new System.Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                        }

                                        // Exactly one match yields its id. With zero matches,
                                        // indexing the empty array throws, which also ends in
                                        // Success false.
                                        teamId = jsonArray[0]["id"].ToString();
                                    }

                                    // When all three lists are empty no add request is sent, yet
                                    // Success is still set to true.
                                    if (teamOwnersList.Count > 0 || teamMembersList.Count > 0 || externalTeamMembersList.Count > 0)
                                    {
                                        var memberBodies = new List<Dictionary<string , object>>();
                                        var jsonBody = new Dictionary<string, object>();
                                        

                                        // Entries are appended in a fixed order, owners first,
                                        // then members, then guests, all into one request body.
                                        foreach (string ownerMail in teamOwnersList)
                                        {
                                            memberBodies.Add(AddMemberBody(ownerMail, "owner"));
                                        }

                                        foreach(string memberMail in teamMembersList)
                                        {
                                            memberBodies.Add(AddMemberBody(memberMail, ""));
                                        }

                                        foreach (string externalMemberMail in externalTeamMembersList)
                                        {
                                            memberBodies.Add(AddMemberBody(externalMemberMail, "guest"));
                                        }

                                        // The body becomes {"values":[...]}, the shape the Graph
                                        // members/add action takes; the copied jsonBody adds no
                                        // keys.
                                        Dictionary<string, object> body = new Dictionary<string, object>(jsonBody);
                                        body.Add("values", memberBodies);

                                        var requestUriAddMember = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/members/add";
                                        // Every dictionary key already starts lowercase or with
                                        // "@", so camel casing leaves the keys as written.
                                        StringContent content = new StringContent(JsonConvert.SerializeObject(body, new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() }), UnicodeEncoding.UTF8, "application/json");
                                        // One batched call adds all users; .Result blocks the
                                        // delegate's thread until Graph answers.
                                        string jsonResultAddMember = team.AddTeamMember(requestUriAddMember, content).Result;


                                        //Track if there are non user ids in body
                                        dynamic jsonAddMemberAnalyze = JsonConvert.DeserializeObject(jsonResultAddMember);
                                        // The add response lists one result per submitted user
                                        // under "value".
                                        JArray jsonArrayAddMemberAnalyze = jsonAddMemberAnalyze.value;

                                        // A result that passes the error check has its userId and
                                        // error code and message tracked. The loop does not stop,
                                        // and Success stays true.
                                        foreach (JToken value in jsonArrayAddMemberAnalyze)
                                        {
                                            if(value["error"].ToString()!=null && value["error"].ToString().Contains("null"))
                                        {
                                                BookmarkTrackData(bookmarkId, "Could not add UserID " + value["userId"].ToString() + ", because of " + value["error"]["code"]?.ToString() + " | " + value["error"]["message"]?.ToString());
                                            }
                                        }
                                    }

                                    // Reached only if no step above threw, including the name
                                    // lookup and the add call.
                                    BookmarkSetValue(bookmarkId, Success, true);
                                }
                                catch (Exception ex)
                                {
                                    // Inner failures are tracked only when TrackOutputs is Yes.
                                    // StopOnError is not consulted here, so they never stop the
                                    // workflow.
                                    if (TrackOutputs == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                                    {
                                        BookmarkTrackData(bookmarkId,
                                           "ERROR: Did not execute successfully. |" +
                                           "Exception -> " + ex.Message
                                        );
                                    }
                                    BookmarkSetValue(bookmarkId, Success, false);
                                }
                                finally
                                {
                                    // Runs on every path, so the workflow waiting on the bookmark
                                    // always continues, whatever the result.
                                    ResumeBookmark(bookmarkId);
                                }
                            }));
                        }
                        else
                        {
                            if (TrackOutputs == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                            {
                                TrackData("Error", "ERROR: Could not be created. Please check your input parameters!", context);
                            }
                        }
                    

                }
                catch (Exception ex)
                {
                    // Handles exceptions thrown before the bookmark delegate starts, such as while
                    // reading arguments. Exceptions inside the delegate are caught there and never
                    // reach this point.
                    if (TrackOutputs == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                    {
                        TrackData("Error", ex.Message, context);
                    }

                    // Only with StopOnError set to Yes is the exception rethrown through
                    // ThrowException; otherwise the activity ends quietly, and Success keeps
                    // whatever value it had.
                    if (StopOnError == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                    {
                        ThrowException(context, ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }
                }
            }
        }

        
    }
}
