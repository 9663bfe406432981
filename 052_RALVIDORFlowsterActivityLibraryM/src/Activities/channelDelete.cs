/*
 * Deletes a channel from a Microsoft Teams team through Microsoft Graph. Execute reads the token,
 * channel and team values on the workflow thread, creates a bookmark and passes a delegate to
 * BookmarkThread. The delegate resolves the team to an ID, and resolves the channel name to a
 * channel ID unless an ID was given. It then calls DeleteChannel and stores the returned boolean
 * as Success. The bookmark is resumed in a finally block, and an exception inside the delegate
 * sets Success to false instead of faulting the workflow.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Channel Delete")]
    [CustomDescription("Activity to send a messaga to a Teams channel or chat. API Permissions (Application) via Channel ID: Channel.Delete.Group, Channel.Delete.All. ")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(TeamDeleteDesigner))]
    public class ChannelDelete : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// Typed as object so it can bind to the token activity's object output; a null value or
        /// one that is not a ConnectionToken ends in the "Could not connect" tracking branch.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// Takes an exact channel name or a channel ID; a blank value makes Execute skip
        /// everything.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("Channel Name / ID")]
        [Description("Enter the Name or ID of the Channel which you want to delete. Upper/Lower case is important!")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ChannelName { get; set; }

        /// <summary>
        /// Always resolved, even when the channel is given by ID, because the delete URL has the
        /// form teams/{teamId}/channels/{channelId}. Execute does not check it for blank, so a null
        /// value is looked up as an empty display name.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team where you want to delete the Channel. This information is needed, when you enter a Channel Name instead of a Channel Id. Upper/Lower case is important!")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> TeamName { get; set; }


        #endregion

        #region Outputs
        /// <summary>
        /// Holds the boolean returned by DeleteChannel, or false if anything in the worker throws;
        /// it stays unset when the activity is skipped or the token is missing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<bool> Success { get; set; }

        #endregion

        public ChannelDelete()
        {
            // Needed because Execute creates a bookmark and waits until the worker delegate
            // resumes it.
            _CanInduceIdle = true;
        }

        /// <summary>
        /// Activity Execution
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            ConnectionToken MSTeams;
            string myTeamName;
            string myChannelName;

            // Only ChannelName is checked for blank here; TeamName is read without a check.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString() && !String.IsNullOrWhiteSpace(ChannelName.Get(context)))
            {
                try
                {
                    MSTeams = ConnectionToken.Get(context) as ConnectionToken;
                    new Connector(MSTeams);

                    myChannelName = ChannelName.Get(context);
                    // Both values are read on the workflow thread, so the worker delegate works
                    // with plain strings instead of the activity context.
                    myTeamName = TeamName.Get(context);

                    if (MSTeams != null)
                    {
                        //Set a bookmark
                        var bookmarkId = CreateBookmark(context);

                        //Spin off new thread
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, delegate
                        {
                            try
                            {

                                // Create the action
                                IMSTeams myTeam = new MSTeam(MSTeams);

                                string teamId = "";

                                // A GUID-shaped team value skips the lookup. Guid.TryParse returns
                                // false for null, so a null team name goes on to the name lookup.
                                if (Guid.TryParse(myTeamName, out _))
                                {
                                    teamId = myTeamName;
                                }
                                else
                                {
                                    string teamNames;
                                    // Matches teams with exactly this display name. Single quotes
                                    // are doubled for OData, the value is then URL-escaped, and a
                                    // null name becomes an empty string.
                                    string teamsFilter = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + Uri.EscapeDataString((myTeamName ?? String.Empty).Replace("'", "''")) + "')&$select=id";

                                    // .Result blocks the worker until Graph answers; any failure
                                    // ends in the catch below.
                                    teamNames = myTeam.GetTeamsIdAsJson(teamsFilter, myTeamName).Result;

                                    dynamic id = JsonConvert.DeserializeObject<dynamic>(teamNames);
                                        JArray item = id.value;

                                    // More than one match throws here, and zero matches makes
                                    // item[0] throw; in both cases the catch sets Success to
                                    // false.
                                    if (item.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }

                                    teamId = item[0]["id"].ToString();
                                }

                                //get channel id
                                string channelEndPoint;
                                if (myChannelName.Contains("19:") && myChannelName.Contains("@thread.tacv2"))
                                {
                                    channelEndPoint = myChannelName;
                                }
                                else
                                {
                                    string channelsFilter = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels/";
                                    // "Allgemein" is replaced with "General" before the lookup.
                                    // This reassigns the captured variable, so the tracked
                                    // messages then show "General".
                                    if (myChannelName == "Allgemein") { myChannelName = "General"; }
                                    // GetChannelId receives the team's channels endpoint and the
                                    // name, and its result becomes the last path segment of the
                                    // delete URL.
                                    channelEndPoint = myTeam.GetChannelId(channelsFilter, myChannelName).Result;
                                }

                                //get channel url
                                string teamSendPath = "https://graph.microsoft.com/v1.0/teams/" + teamId+"/channels/"+channelEndPoint;
                                // The boolean this call returns, not just the absence of an
                                // exception, is what becomes Success.
                                var result = myTeam.DeleteChannel(teamSendPath).Result;

                                // Tracked without checking TrackOutputs, while the failure message
                                // below is gated on it.
                                BookmarkTrackData(bookmarkId, "Channel " + myChannelName + ", was successfully delteted!");
                                BookmarkSetValue(bookmarkId, Success, result);

                            }
                            catch (Exception ex)
                            {
                                // The failure message is tracked only when TrackOutputs is Yes;
                                // Success is set to false either way.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "Couldn't delete Channel " + myChannelName + " sucessfully. | Exception -> " + ex.Message);
                                }

                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Resuming in finally keeps the workflow from staying idle on the
                                // bookmark after any outcome.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // Reached when the token cast produced null; no bookmark is created, so
                        // Success stays unset and the workflow continues at once.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers errors on the workflow thread before the worker starts. It tracks the
                    // same "Could not connect" text as the null-token branch, and only StopOnError
                    // = Yes turns the error into a fault.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                    }

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        ThrowException(context, ex, "Execute");
                    }
                }
            }
        }
    }
}
