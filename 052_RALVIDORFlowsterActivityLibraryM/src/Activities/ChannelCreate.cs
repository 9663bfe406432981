/*
 * Creates a Microsoft Teams channel through the Microsoft Graph API as a workflow activity.
 * Execute reads the bound arguments, splits the semicolon-separated owner and member lists, then
 * creates a bookmark and hands the remote work to a background thread started through the base
 * class. On that thread the team is resolved from an ID or a display name, listed users missing
 * from the team are optionally added to it, and the channel is posted with a body built by
 * CreateChannelBody. A channel mail address is provisioned on request, results flow back through
 * BookmarkSetValue, and the bookmark is resumed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Net.Http;
using System.Text;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using Newtonsoft.Json;

using System.Activities;
using System.Activities.Validation;
using System.Activities.XamlIntegration;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel.Design;
using System.Activities.Presentation.Model;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Toolbox;
using System.Activities.Presentation.View;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    /// <summary>
    /// Workflow activity whose yes/no style inputs (ChannelMail, AddMissingChannelMembers) are held
    /// as strings and compared case-insensitively against "true" and "false" at run time rather
    /// than parsed as booleans.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(TeamCreateDesigner))]
    [DisplayName("Channel Create")]
    [CustomDescription("Activity to create a new Teams Channel. API Permissions (Application): Channel.Create.Group , Channel.Create,  ChannelSettings.ReadWrite.All, TeamMember.ReadWrite.All, Teamwork.Migrate.All")]
    [ActivityTreePathAttribute("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    public class ChannelCreate : RALVIDORActivityBase
    {

        /// <summary>
        /// Typed as object so any workflow value can be bound; Execute casts it with "as", so a
        /// value that is not a ConnectionToken becomes null and the channel is never created.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// A value that parses as a GUID is used directly as the team ID; any other text is matched
        /// exactly against team display names through a Graph filter query.
        /// </summary>
        [Category("Channel Configuration")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team, where you want to add the Channel. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> TeamName { get; set; }

        /// <summary>
        /// Sent unchanged as the displayName of the new channel.
        /// </summary>
        [Category("Channel Configuration")]
        [DisplayName("Channel Name")]
        [Description("Enter the Name for the new Channel.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> ChannelName { get; set; }

        /// <summary>
        /// Sent unchanged as the description of the new channel.
        /// </summary>
        [Category("Channel Configuration")]
        [DisplayName("Channel Description")]
        [Description("Enter the Channel Description.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> ChannelDescription { get; set; }

        /// <summary>
        /// Defaults to "False". Execute treats only "false" (any casing) as no mail; every other
        /// non-null value, such as "True", triggers mail provisioning after creation.
        /// </summary>
        [Category("Channel Configuration")]
        [DisplayName("Channel Mail")]
        [Description("Create Mail Address for Channel.")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> ChannelMail { get; set; }

        /// <summary>
        /// Defaults to "True". Only "true" or "false" (any casing) change behavior when a listed
        /// user is missing from the team; other text neither adds the user nor records an error.
        /// </summary>
        [Category("Channel Members")]
        [DisplayName("Channel Members Add")]
        [Description("Add Members to the current Team, if they don't exist.")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> AddMissingChannelMembers { get; set; }

        /// <summary>
        /// Defaults to "Standard" and is copied unchanged into the membershipType field of the
        /// request body.
        /// </summary>
        [Category("Channel Configuration")]
        [DisplayName("Channel Membership Type")]
        [Description("Enter the Channel Description.")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditor.TeamsMembershipTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> ChannelMembershipType { get; set; }

        /// <summary>
        /// Semicolon-separated UPNs. Each entry is looked up in the team (and optionally added as
        /// team owner) and is also written into the channel body with the "Owner" role.
        /// </summary>
        [Category("Channel Owners")]
        [DisplayName("Channel Owners")]
        [Description("Enter the upn of the Channel Members you want to add as owner. The Users must be part of the organization! Multiple Members sepereated by semicolon.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> ChannelOwners { get; set; }

        /// <summary>
        /// Optional semicolon-separated UPNs, added to the channel body with an empty roles list,
        /// meaning plain members.
        /// </summary>
        [Category("Channel Members")]
        [DisplayName("Channel Members")]
        [Description("Enter the upn of the Channel Members you want to add. The Users must be part of the organization! Multiple Members sepereated by semicolon.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ChannelMembers { get; set; }

        /// <summary>
        /// Optional semicolon-separated UPNs, added to the team with role "guest" when missing and
        /// to the channel body with the "Guest" role.
        /// </summary>
        [Category("Channel Members")]
        [DisplayName("External Channel Members")]
        [Description("Enter the upn of the External Channel Members you want to add. The users must not be part of the organization and will be added as guest! Multiple Members sepereated by semicolon.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ExternalChannelMembers { get; set; }
      
        /// <summary>
        /// Set to true only after the channel, and the mail address if requested, were created; set
        /// to false when the background work throws. Left unset when the activity is disabled or
        /// the token is not a ConnectionToken.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Success { get; set; }

        /// <summary>
        /// Filled from the webUrl field of the channel creation response.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Channel Url")]
        [Description("Outputs the Weburl to the Channel.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ChannelUrl { get; set; }

        /// <summary>
        /// Filled from the email field of the provisionEmail response, and only when ChannelMail is
        /// not "false".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Channel E-Mail")]
        [Description("Outputs the E-Mail Address of the Channel, if creation was requested.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ChannelEmailResult { get; set; }

        /// <summary>
        /// Literal strings convert implicitly to InArgument&lt;string&gt;, so these lines give the
        /// designer its initial values.
        /// </summary>
        public ChannelCreate()
        {
            // The activity is marked as able to go idle, which Execute relies on when it creates a
            // bookmark and waits for the background thread.
            _CanInduceIdle = true;
            this.ChannelMembershipType = "Standard";
            this.ChannelMail  = "False";
            this.AddMissingChannelMembers = "True";
        }

        /// <summary>
        /// Runs only when the base Enabled flag is "Yes". All argument values are read here on the
        /// workflow thread, because the NativeActivityContext is valid only during Execute; the
        /// thread lambda captures the plain local copies instead.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled nothing runs and no output argument is written.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A token of any other type yields null after the "as" cast, which sends
                    // control to the else branch below instead of starting the thread.
                    var tokenObject = ConnectionToken.Get(context);
                    ConnectionToken connectionToken = tokenObject as ConnectionToken;
                    Connector connection = new Connector(connectionToken);
                    // These locals shadow the argument properties of the same name, so inside the
                    // lambda the names refer to the resolved strings, not to the InArgument
                    // objects.
                    string TeamName = this.TeamName.Get(context);
                    string ChannelName = this.ChannelName.Get(context);
                    string ChannelDescription = this.ChannelDescription.Get(context);
                    string ChannelOwners = this.ChannelOwners.Get(context);
                    string ChannelMembershipType = this.ChannelMembershipType.Get(context);
                    string ChannelMembers = this.ChannelMembers.Get(context);
                    string ExternalChannelMembers = this.ExternalChannelMembers.Get(context);
                    string ChannelMail = this.ChannelMail.Get(context);
                    string AddMissingChannelMembers = this.AddMissingChannelMembers.Get(context);

                    List<string> channelOwnersList = new List<string>();
                    if (ChannelOwners != null && ChannelOwners != "")
                    {
                        if (ChannelOwners.Contains(";"))
                        {
                            channelOwnersList = ChannelOwners.Split(';').ToList();
                        }
                        else
                        {
                            channelOwnersList.Add(ChannelOwners);
                        }
                    }
                    List<string> channelMembersList = new List<string>();
                    if (ChannelMembers != null && ChannelMembers != "")
                    {
                        if (ChannelMembers.Contains(";"))
                        {
                            channelMembersList = ChannelMembers.Split(';').ToList();
                        }
                        else
                        {
                            channelMembersList.Add(ChannelMembers);
                        }
                    }
                    // Same splitting for guest UPNs; an empty or null value gives an empty list,
                    // which later skips the guest sections of the bodies.
                    List<string> externalChannelMembersList = new List<string>();
                    if (ExternalChannelMembers != null && ExternalChannelMembers != "")
                    {
                        if (ExternalChannelMembers.Contains(";"))
                        {
                            externalChannelMembersList = ExternalChannelMembers.Split(';').ToList();
                        }
                        else
                        {
                            externalChannelMembersList.Add(ExternalChannelMembers);
                        }
                    }
                    // The bookmark ties the background thread to this activity instance: outputs
                    // and tracking messages are keyed by bookmarkId and the workflow continues
                    // once the bookmark is resumed.
                    if (connectionToken != null)
                    {
                        // The bookmark must exist before the thread starts, because the lambda
                        // uses its id for every output, tracking message and the final resume.
                        var bookmarkId = CreateBookmark(context);
                        base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            try
                            {
                                // Every Graph call below blocks on Task.Result, so the thread runs
                                // each request to completion in order; a failed task surfaces as
                                // an exception caught by the catch at the end of the lambda.
                                IMSTeams msTeams = new MSTeam(connectionToken);
                                string teamId; // id of the Team
                                // A GUID-shaped name skips the lookup request entirely, which is
                                // also the only way to target one of several teams sharing a
                                // display name.
                                if (Guid.TryParse(TeamName, out _))
                                {
                                    teamId = TeamName;
                                }
                                else
                                {
                                    // Single quotes are doubled for the OData string literal, so a
                                    // team named O'Hara is queried as 'O''Hara'. The filter
                                    // restricts groups to those provisioned as Teams and selects
                                    // only id and displayName.
                                    string teamIdRequstUri = @"https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + TeamName?.Replace("'", "''") + "')&$select=id,displayName";
                                    dynamic teamIdjson = JsonConvert.DeserializeObject(msTeams.GetTeamsIdAsJson(teamIdRequstUri, TeamName).Result);
                                    JArray idTeam = teamIdjson.value;
                                    // Two or more matches abort with a message asking for the ID.
                                    // Zero matches make idTeam[0] throw, and that exception is
                                    // caught below and reported through Success = false.
                                    if (idTeam.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }
                                    teamId = idTeam[0]["id"].ToString();
                                }

                                // Set whenever a listed user cannot be confirmed or added to the
                                // team; the channel request is still sent afterwards.
                                bool resultError = false;

                                // add members to team if they where not already added to the team
                                if (channelMembersList.Count > 0 || externalChannelMembersList.Count > 0)
                                {

                                    // Owners are only checked inside this block, that is, when at
                                    // least one member or external member list is non-empty. Each
                                    // UPN is first resolved to its user id, then the team member
                                    // list is filtered by that id; an empty result means the user
                                    // is not yet in the team.
                                    foreach (var member in channelOwnersList)
                                    {
                                        var membertRequstUri = @"https://graph.microsoft.com/v1.0/users/" + member;
                                        dynamic memberIdJson = JsonConvert.DeserializeObject(msTeams.GetTeamMembers(membertRequstUri).Result);
                                        string memberId = memberIdJson.id;

                                        var restriction = @"https://graph.microsoft.com/v1.0/teams/" + teamId + "/members?$filter=(microsoft.graph.aadUserConversationMember/userId eq '" + memberId + "')";
                                        dynamic getJsonResult = JsonConvert.DeserializeObject(msTeams.GetTeamMembers(restriction).Result);
                                        JArray result = getJsonResult.value;
                                        if (result != null)
                                        {
                                            // Missing owners are added to the team with role
                                            // "owner" when adding is allowed; the response of this
                                            // add is not inspected.
                                            if (result.Count <= 0 && AddMissingChannelMembers.ToLower() == "true")
                                            {
                                                Dictionary<string, object> addMemberBody = AddMemberBody(member, "owner");
                                                var addResourceUri = @"https://graph.microsoft.com/v1.0/teams/" + teamId + "/members";
                                                var json1 = new StringContent(JsonConvert.SerializeObject(addMemberBody), Encoding.UTF8, "application/json");
                                                var addResult = msTeams.AddTeamMember(addResourceUri, json1).Result;
                                            }
                                            else if (result.Count <= 0 && AddMissingChannelMembers.ToLower() == "false")
                                            {
                                                // With adding turned off, a missing owner is only
                                                // reported through tracking and flagged.
                                                BookmarkTrackData(bookmarkId, "The User " + member + " is not part of the Team and can't added to the Channel!");
                                                resultError = true;
                                            }
                                        }
                                        else
                                        {
                                            // A response without a value array is treated like a
                                            // user who is not in the team.
                                            BookmarkTrackData(bookmarkId, "The User " + member + " is not part of the Team and can't added to the Channel!");
                                            resultError = true;
                                        }
                                    }
                                    // Same lookup sequence as for owners, but missing users are
                                    // added with an empty role string, which AddMemberBody turns
                                    // into an empty roles list, meaning a plain member.
                                    foreach (var member in channelMembersList)
                                    {
                                        var membertRequstUri = @"https://graph.microsoft.com/v1.0/users/" + member;
                                        dynamic memberIdJson = JsonConvert.DeserializeObject(msTeams.GetTeamMembers(membertRequstUri).Result);
                                        string memberId = memberIdJson.id;

                                        var restriction = @"https://graph.microsoft.com/v1.0/teams/" + teamId + "/members?$filter=(microsoft.graph.aadUserConversationMember/userId eq '" + memberId + "')";
                                        dynamic getJsonResult = JsonConvert.DeserializeObject(msTeams.GetTeamMembers(restriction).Result);
                                        JArray result = getJsonResult.value;
                                        if (result != null)
                                        {
                                            if (result.Count <= 0 && AddMissingChannelMembers.ToLower() == "true")
                                            {
                                                Dictionary<string, object> addMemberBody = AddMemberBody(member, "");
                                                var addResourceUri = @"https://graph.microsoft.com/v1.0/teams/" + teamId + "/members";
                                                var json2 = new StringContent(JsonConvert.SerializeObject(addMemberBody), Encoding.UTF8, "application/json");
                                                // Any add response whose text contains "error" is
                                                // tracked and flagged, but the loop moves on to the
                                                // next member.
                                                if (msTeams.AddTeamMember(addResourceUri, json2).Result.Contains("error"))
                                                {
                                                    BookmarkTrackData(bookmarkId, "did NOT execute successfully. Could not add user " + member + " as Team Member!");
                                                    resultError = true;
                                                }
                                            }
                                            else if (result.Count <= 0 && AddMissingChannelMembers.ToLower() == "false")
                                            {
                                                BookmarkTrackData(bookmarkId, "The User " + member + " is not part of the Team and can't added to the Channel!");
                                                resultError = true;
                                            }
                                        }
                                        else
                                        {
                                            BookmarkTrackData(bookmarkId, "The User " + member + " is not part of the Team and can't added to the Channel!");
                                            resultError = true;
                                        }
                                    }
                                    // External users go through the same lookup and are added with
                                    // role "guest" when missing and adding is allowed.
                                    foreach (var member in externalChannelMembersList)
                                    {
                                        var membertRequstUri = @"https://graph.microsoft.com/v1.0/users/" + member;
                                        dynamic memberIdJson = JsonConvert.DeserializeObject(msTeams.GetTeamMembers(membertRequstUri).Result);
                                        string memberId = memberIdJson.id;

                                        var restriction = @"https://graph.microsoft.com/v1.0/teams/" + teamId + "/members?$filter=(microsoft.graph.aadUserConversationMember/userId eq '" + memberId + "')";
                                        dynamic getJsonResult = JsonConvert.DeserializeObject(msTeams.GetTeamMembers(restriction).Result);
                                        JArray result = getJsonResult.value;
                                        if (result != null)
                                        {
                                            if (result.Count <= 0 && AddMissingChannelMembers.ToLower() == "true")
                                            {
                                                Dictionary<string, object> addMemberBody = AddMemberBody(member, "guest");
                                                var addResourceUri = @"https://graph.microsoft.com/v1.0/teams/" + teamId + "/members";
                                                var json3 = new StringContent(JsonConvert.SerializeObject(addMemberBody), Encoding.UTF8, "application/json");
                                                // The add response is checked for the text "error"
                                                // just as for plain members.
                                                if (msTeams.AddTeamMember(addResourceUri, json3).Result.Contains("error"))
                                                {
                                                    BookmarkTrackData(bookmarkId, "Could not add user " + member + " as Team Member!");
                                                    resultError = true;
                                                }
                                            }
                                            else if (result.Count <= 0 && AddMissingChannelMembers.ToLower() == "false")
                                            {
                                                BookmarkTrackData(bookmarkId, "The User " + member + " is not part of the Team and can't added to the Channel!");
                                                resultError = true;
                                            }

                                        }
                                        else
                                        {
                                            // For external users a response without a value array
                                            // is tracked with the "could not add" message.
                                            BookmarkTrackData(bookmarkId, "Could not add user " + member + " as Team Member!");
                                        }
                                    }
                                }
                                // The same three lists used for the team checks are passed on, so
                                // every listed user also appears in the channel body with the
                                // matching channel role.
                                Dictionary<string, object> dictionaryCreateChannelBody = CreateChannelBody(ChannelMembershipType, ChannelDescription, ChannelName, channelOwnersList, channelMembersList, externalChannelMembersList);

                                // Channels are created under the resolved team ID, whether it came
                                // from the GUID input or from the display-name lookup.
                                var resourceUri = @"https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels";
                                // serialize the body in json format
                                var jsonSerializerSettings = new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() };
                                // The camel-case resolver also processes dictionary keys, but
                                // every key in these bodies already starts in lower case or with
                                // "@", so the keys are sent as written.
                                var json = new StringContent(JsonConvert.SerializeObject(dictionaryCreateChannelBody, jsonSerializerSettings), Encoding.UTF8, "application/json");
                                // The call blocks until Graph answers; the returned text is the
                                // raw JSON response.
                                var jsonResult = msTeams.ChannelCreate(resourceUri, json).Result;
                                // check on Error in result
                                if (jsonResult.Contains("error"))
                                {
                                    // Any response containing the text "error" becomes the
                                    // exception message, which the catch below tracks and turns
                                    // into Success = false.
                                    throw new Exception(jsonResult);
                                }
                                else
                                {
                                    // Deserialize the result from the Response
                                    dynamic result = JsonConvert.DeserializeObject(jsonResult);
                                    // Convert.ToString on the dynamic JSON token yields null if
                                    // the response has no webUrl field, and that null is written
                                    // to ChannelUrl.
                                    string channelWebUrl = Convert.ToString(result.webUrl);
                                    // get the channel id to create the email address afterwards
                                    string channelId = Convert.ToString(result.id);
                                    // Tracking messages are written only when TrackOutputs is
                                    // "Yes"; the output arguments are set either way.
                                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, "Channel successfully created");
                                        BookmarkTrackData(bookmarkId, "web URL: " + channelWebUrl);
                                    }
                                    //Set out arguments
                                    this.BookmarkSetValue(bookmarkId, this.ChannelUrl, channelWebUrl);
                                    // A null ChannelMail throws here after the channel already
                                    // exists, which the catch reports as Success = false.
                                    if (ChannelMail.ToLower() == "false")
                                    {
                                        // Without mail provisioning the activity succeeds right
                                        // after the channel is created, and ChannelEmailResult
                                        // stays unset.
                                        this.BookmarkSetValue(bookmarkId, this.Success, true);
                                    }
                                    else
                                    {
                                        //we try to provision the email after 2 seconds, because the channels needs time to be created when the mail address shall be provisioned (channel not found error)
                                        Thread.Sleep(2000);
                                        // provisionEmail is posted through the same ChannelCreate
                                        // call with null content, so the request carries no body.
                                        var resourceUriEmail = @"https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels/" + channelId + "/provisionEmail";
                                        var jsonResult2 = msTeams.ChannelCreate(resourceUriEmail, null).Result;
                                        // Deserialize the result from the Response
                                        dynamic resultMail = JsonConvert.DeserializeObject(jsonResult2);
                                        // The email field of the response becomes the output; a
                                        // missing field gives null.
                                        string channelEmailAdress = Convert.ToString(resultMail.email);
                                        //Set out arguments
                                        this.BookmarkSetValue(bookmarkId, this.ChannelEmailResult, channelEmailAdress);
                                        // Success is set only after the mail address was read, so
                                        // a failing provision call leaves the channel created but
                                        // reports false.
                                        this.BookmarkSetValue(bookmarkId, this.Success, true);
                                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            BookmarkTrackData(bookmarkId, "Channel Mail successfully created!");
                                            BookmarkTrackData(bookmarkId, "Channel Mail Address " + channelEmailAdress);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception on the thread, including the team lookup and Graph
                                // error responses, ends here; it never reaches the outer catch in
                                // Execute, and StopOnError is not applied to it.
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "ERROR: Did not execute successfully. |Exception -> " + ex.Message);
                                }
                                //Set out argument Success to false
                                this.BookmarkSetValue(bookmarkId, this.Success, false);
                                // The return still runs the finally block, so the bookmark is
                                // resumed on this path too.
                                return;
                            }
                            finally
                            {
                                // Runs after both success and failure, so the waiting workflow is
                                // resumed exactly once per started thread.
                                this.ResumeBookmark(bookmarkId);
                            }
                        }));
                    }
                    else if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Error", "ERROR: Could not be created. Please check your input parameters!", context);
                }
                catch (Exception ex)
                {
                    // Catches failures that happen before the thread starts, such as reading
                    // arguments or building the bookmark; they are tracked when TrackOutputs is
                    // "Yes" and rethrown through ThrowException only when StopOnError is "Yes".
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Error", ex.Message, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        ThrowException(context, ex, "Execute");
                }
            }
        }
        // Method to create the create channel request body
        Dictionary<string, object> CreateChannelBody(string membershipType, string description, string channelName, List<string> channelOwnersList, List<string> channelMembersList=null, List<string> externalChannelMembersList=null)
        {
            List<Dictionary<string, object>> members = new List<Dictionary<string, object>>();
            if (channelOwnersList.Count > 0)
            {
                foreach (var channelOwnerId in channelOwnersList)
                {
                    members.Add(
                        new Dictionary<string, object>
                        {
                            {"@odata.type", "#microsoft.graph.aadUserConversationMember"},
                            {"roles", new List <string>() {"Owner"} },
                            {"user@odata.bind", "https://graph.microsoft.com/v1.0/users" + "('" + channelOwnerId + "')"}
                        });
                }
            }
            // Plain members get an empty roles list, which marks them as standard channel members.
            if (channelMembersList.Count > 0)
            {
                foreach (var channelMembersId in channelMembersList)
                {
                    members.Add(
                        new Dictionary<string, object>
                        {
                            {"@odata.type", "#microsoft.graph.aadUserConversationMember"},
                            {"roles", new List <string>() },
                            {"user@odata.bind", "https://graph.microsoft.com/v1.0/users" + "('" + channelMembersId + "')"}
                        });
                }
            }
            // External users are bound the same way but with the "Guest" role.
            if (externalChannelMembersList.Count > 0)
            {
                foreach (var externalChannelMembersId in externalChannelMembersList)
                {
                    members.Add(
                        new Dictionary<string, object>
                        {
                            {"@odata.type", "#microsoft.graph.aadUserConversationMember"},
                            {"roles", new List <string>() {"Guest"} },
                            {"user@odata.bind", "https://graph.microsoft.com/v1.0/users" + "('" + externalChannelMembersId + "')"}
                        });
                }
            }
            //check if members where added to the channel creation
            Dictionary<string, object> dictionaryCreateChannelBody;
            // With at least one entry the body also carries the channel @odata.type and the
            // members array; otherwise only the three plain channel fields are sent.
            if (members.Count > 0)
            {
                dictionaryCreateChannelBody = new Dictionary<string, object>
                        {
                            {"@odata.type", "#Microsoft.Graph.channel"},
                            {"membershipType", membershipType},
                            {"displayName", channelName},
                            {"description", description},
                            {"members", members},
                        };
            }
            else
            {
                // Used when all three lists are empty, for example when ChannelOwners holds no
                // UPNs and no members were given.
                dictionaryCreateChannelBody = new Dictionary<string, object>
                {
                    {"membershipType", membershipType},
                    {"displayName", channelName},
                    {"description", description}
                };
            }
            // The caller serializes this dictionary to JSON and posts it to the team's channels
            // endpoint.
            return dictionaryCreateChannelBody;
        }
        // Method to create the add team member request body if someone is missing
        Dictionary<string, object> AddMemberBody(string member, string role)
        {
            // role = "" is a member, role = "owner" is a owner
            //Possible member roles include: owner | member | guest.
            if (role != "")
            {
                return
                    new Dictionary<string, object>
                    {
                        {"@odata.type", "#microsoft.graph.aadUserConversationMember"},
                        {"roles", new List<string>() {role}},
                        {"user@odata.bind", "https://graph.microsoft.com/v1.0/users" + "('" + member + "')"}
                    };
            }
            else
            {
                // An empty role yields an empty roles list, the shape used for plain team members.
                return
                    new Dictionary<string, object>
                    {
                        {"@odata.type", "#microsoft.graph.aadUserConversationMember"},
                        {"roles", new List<string>() },
                        {"user@odata.bind", "https://graph.microsoft.com/v1.0/users" + "('" + member + "')"}
                    };
            }
        }
    }
}
