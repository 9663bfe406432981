/*
 * Looks up the members of one Teams channel through Microsoft Graph and returns them in two
 * parallel shapes: a collection of key/value collections and a collection of dictionaries. Execute
 * reads the inputs on the workflow thread, creates a bookmark and hands the network work to
 * BookmarkThread. The background lambda resolves the team ID, then the channel ID, then fetches
 * the channel members and, for each one, the user record that supplies its userPrincipalName. Both
 * outputs are set through the bookmark, and ResumeBookmark in the finally block lets the workflow
 * continue whether the lookup succeeded or failed.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;

//MS Teams Dev Doc: https://docs.microsoft.com/de-de/graph/teams-concept-overview


namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    /// <summary>
    /// The activity idles on a bookmark while the Graph requests run on another thread, so its
    /// outputs are only available after the bookmark is resumed.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Channel Members Get")]
    [CustomDescriptionAttribute("Returns a list of channel members. API Permissions (Application) via Channel ID: ChannelMember.Read.All, ChannelMember.ReadWrite.All.")]
    [ActivityTreePathAttribute("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(TokenGetDesigner))]

    public class ChannelMembersGet : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as Object and cast with "as" in Execute, so a value of any other type becomes null
        /// and is reported as a connection error rather than thrown.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> ConnectionToken { get; set; }

        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("Channel Name / ID")]
        [Description("Enter the Name or ID of the Channel. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ChannelName { get; set; }

        /// <summary>
        /// A value that parses as a Guid is used as the team ID directly; anything else is matched
        /// exactly against group display names, and more than one match fails the lookup.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> TeamName { get; set; }

        /// <summary>
        /// Each inner collection holds six pairs in a fixed order: id, roles, displayName, userId,
        /// email and userPrincipalName. It is set to null when any step of the background lookup
        /// throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Members as Collection")]
        [Description("Outputs collection (of collection (of keyvaluepair<string,string>)) of channel Members. The collection (of keyvaluepair<string,string>) include the user attributes id, roles, displayName, userId, email and can be accessed by the get keyvaluepair activity. The main collection can be accessed by the index or the custom for each activity.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<KeyValuePair<string, string>>>> Members { get; set; }

        /// <summary>
        /// Holds the same six keys per member as Members, built from the same values, and is
        /// likewise set to null on failure.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Members as Dictionary")]
        [Description("Outputs collection (of Dictionary<string,Object>) of channel Members. The Dictionary Values can be accessed by the Keyname / Propertyname example: variable(<index>)(\"Propertyname\"). The main collection can be accessed by the index or the custom for each activity.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Dictionary<string, string>>> MembersDictionary { get; set; }

        #region constructor

        public ChannelMembersGet()
        {
            // Marks the activity as able to go idle, which the bookmark created in Execute relies
            // on while the background lookup runs.
            _CanInduceIdle = true;
        }

        #endregion

        #region Execute

        /// <summary>
        /// Runs only when Enabled equals the string form of YesNo.Yes and ChannelName is not blank;
        /// otherwise it returns without touching the outputs.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !String.IsNullOrWhiteSpace(ChannelName.Get(context)) )
            {
                try
                {
                    // Any token object that is not a ConnectionToken yields null here and takes
                    // the else branch below.
                    var connectionToken = ConnectionToken.Get(context) as ConnectionToken;
                    var objconnector = new Connector(connectionToken);

                    // The inputs are read now because the activity context is only valid during
                    // Execute and cannot be used inside the lambda that runs later.
                    var channelName = ChannelName.Get(context);
                    var teamName = TeamName.Get(context);


                    // A null token creates no bookmark, so the workflow continues at once with the
                    // outputs unset.
                    if (connectionToken != null)
                    {

                        // The bookmark ID is the only link the background lambda has to this
                        // execution; every result goes back through BookmarkSetValue and
                        // BookmarkTrackData with it.
                        var bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {

                            try
                            {
                                IMSTeams objMSTeam = new MSTeam(connectionToken);

                                var teamId = "";
                                Guid teamGUID;
                                // A team name that is already a GUID string skips the display-name
                                // search entirely.
                                if (Guid.TryParse(teamName, out teamGUID))
                                {
                                    teamId = teamName;
                                }
                                else
                                {
                                    // Single quotes are doubled because the name is placed inside
                                    // an OData string literal, so "Sales's Team" becomes "Sales''s
                                    // Team".
                                    var escapedTeamName = teamName == null ? null : teamName.Replace("'", "''");
                                    string teamURL = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + escapedTeamName + "')&$select=id";
                                    // Blocking on Result is done on the background thread; the
                                    // response's "value" array lists the matching groups with only
                                    // their id selected.
                                    var jsonTeamId = JsonConvert.DeserializeObject(objMSTeam.GetTeamsIdAsJson(teamURL, teamName).Result);
                                    JArray teamidJ = ((dynamic)jsonTeamId).value;
                                    // Two or more matches throw here, and zero matches make the
                                    // index below throw; both cases end in the catch, which nulls
                                    // the outputs.
                                    if (teamidJ.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }
                                    teamId = teamidJ[0]["id"].ToString();
                                }


                                var channelId = "";
                                // The check is a plain substring test, so any name containing both
                                // markers is passed through as an ID unchanged.
                                if (channelName.Contains("19:") && channelName.Contains("@thread.tacv2"))
                                {
                                    channelId = channelName;
                                }
                                else
                                {
                                    string channelURL = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels/";
                                    // The name "Allgemein" is replaced with "General" before the
                                    // lookup; every other name is passed as given, and case
                                    // matters.
                                    if (channelName == "Allgemein")
                                        channelName = "General";
                                    channelId = objMSTeam.GetChannelId(channelURL, channelName).Result;
                                }


                                // The members request uses the resolved team and channel IDs, not
                                // the names the user entered.
                                string URL = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels/" + channelId + "/members";

                                //Convert GetMembers result to dotnet objects
                                var objJsonMemebers = JsonConvert.DeserializeObject(objMSTeam.GetChannelMembers(URL).Result);
                                // The members are read from the "value" array of the response.
                                JArray objMemberscol = ((dynamic)objJsonMemebers).value;

                                //Instantiate collection of collections with the required structure as KeyValuePair
                                Collection<Collection<KeyValuePair<string, string>>> colKeyValueMembers = new Collection<Collection<KeyValuePair<string, string>>>();

                                //Instantiate collection with the required structure as Dictionary<string,string>
                                Collection<Dictionary<string, string>> colDicMembers = new Collection<Dictionary<string, string>>();

                                //Iterate through the objects collection and store attributes in a generic dictionary and return it to the output variable.
                                foreach (JToken objmember in objMemberscol)
                                {
                                    // Each member costs one extra request for its user record, so
                                    // a channel of n members makes n user requests after the
                                    // members request.
                                    var userUrl = "https://graph.microsoft.com/v1.0/users/" + objmember["userId"].ToString();
                                    var objUser = JsonConvert.DeserializeObject(objMSTeam.GetTeamMembers(userUrl).Result);
                                    // userPrincipalName comes only from the user record, since the
                                    // member entry does not supply it here.
                                    var userPrincipal = (string)((dynamic)objUser).userPrincipalName;


                                    //Instantiate required collections per user to store the properties
                                    Collection<KeyValuePair<string, string>> colKeyValueMember = new Collection<KeyValuePair<string, string>>();
                                    Dictionary<string, string> colDicMember = new Dictionary<string, string>();

                                    //Add mandadtory keys
                                    colKeyValueMember.Add(new KeyValuePair<string, string>("id", objmember["id"].ToString()));
                                    // Joining a one-element array returns that element unchanged,
                                    // so roles holds the roles token's text exactly as
                                    // JToken.ToString renders it, for example a multi-line JSON
                                    // array.
                                    var roles = string.Join(",", new String[] { objmember["roles"].ToString() });
                                    colKeyValueMember.Add(new KeyValuePair<string, string>("roles", roles));
                                    colKeyValueMember.Add(new KeyValuePair<string, string>("displayName", objmember["displayName"].ToString()));
                                    colKeyValueMember.Add(new KeyValuePair<string, string>("userId", objmember["userId"].ToString()));
                                    // Each member must carry id, displayName, userId and email; a
                                    // missing one makes the indexer return null and ToString
                                    // throw, which fails the whole lookup.
                                    colKeyValueMember.Add(new KeyValuePair<string, string>("email", objmember["email"].ToString()));
                                    colKeyValueMember.Add(new KeyValuePair<string, string>("userPrincipalName", userPrincipal));

                                    colKeyValueMembers.Add(colKeyValueMember);


                                    //Add mandadtory keys
                                    colDicMember.Add("id", objmember["id"].ToString());
                                    // Keys are added in the same order as the key/value pairs
                                    // above, so both outputs describe each member identically.
                                    colDicMember.Add("roles", roles);
                                    colDicMember.Add("displayName", objmember["displayName"].ToString());
                                    colDicMember.Add("userId", objmember["userId"].ToString());
                                    colDicMember.Add("email", objmember["email"].ToString());
                                    colDicMember.Add("userPrincipalName", userPrincipal);

                                    colDicMembers.Add(colDicMember);

                                    // When tracking is on, each member is written as six "name :
                                    // value" lines followed by a separator line.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {

                                        BookmarkTrackData(bookmarkId, "id : " + objmember["id"].ToString());
                                        BookmarkTrackData(bookmarkId, "roles : " + roles);
                                        BookmarkTrackData(bookmarkId, "displayName : " + objmember["displayName"].ToString());
                                        BookmarkTrackData(bookmarkId, "userId : " + objmember["userId"].ToString());
                                        BookmarkTrackData(bookmarkId, "email : " + objmember["email"].ToString());
                                        BookmarkTrackData(bookmarkId, "userPrincipalName : " + userPrincipal);
                                        BookmarkTrackData(bookmarkId, "##############################");
                                    }
                                }

                                // The outputs are set only after every member has been processed,
                                // so a failure partway through discards any partial results.
                                BookmarkSetValue(bookmarkId, Members, colKeyValueMembers);
                                BookmarkSetValue(bookmarkId, MembersDictionary, colDicMembers);
                            }
                            catch (Exception except)
                            {
                                // The exception message is tracked only when TrackOutputs is Yes,
                                // while both outputs are always cleared.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                BookmarkTrackData(bookmarkId, "Couldn't retrive Channel Members sucessfully. | Exception -> " + except.Message);
                                BookmarkSetValue(bookmarkId, Members, null);
                                BookmarkSetValue(bookmarkId, MembersDictionary, null);
                            }
                            finally
                            {
                                // Resuming in finally ensures the workflow leaves its idle state
                                // on both success and failure.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // A missing token is only tracked and never thrown, even when StopOnError
                        // is Yes.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                    }

                }
                catch (Exception except)
                {
                    // This handles failures before the background thread starts, such as in the
                    // Connector constructor or argument reads. The exception is rethrown only when
                    // StopOnError is Yes and is otherwise swallowed after optional tracking.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        ThrowException(context, except, "Execute");
                }
            }
        }

        #endregion
    }
}
