/*
 * Archives a Microsoft Teams team through Microsoft Graph as a workflow activity. Execute checks
 * the Enabled flag and the team input, casts the connection token, creates a bookmark and hands
 * the Graph calls to BookmarkThread so the workflow can idle meanwhile. The delegate turns a
 * display name into a team ID unless the input is already a GUID. It then calls the archive
 * endpoint, writes Success and tracking data through the bookmark, and resumes the bookmark in its
 * finally block.
 */
#region
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using Newtonsoft.Json.Linq;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{

    [DisplayName("Team Archive")]
    [CustomDescription("Activity to archive Team. API Permissions (Application): TeamSettings.ReadWrite.All")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_save_16x16.png")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(TeamArchiveDesigner))]
    public class TeamArchive : RALVIDORActivityBase
    {
        /// <summary>
        /// Set before any Execute call, because an activity may only create a bookmark when it
        /// reports that it can go idle.
        /// </summary>
        public TeamArchive()
        {
            this._CanInduceIdle = true;
        }

        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// Input in GUID format is taken as the team ID as it stands; anything else must match a
        /// group display name exactly.
        /// </summary>
        [RequiredArgument]
        [Category("Channel Configuration")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team, which should be archived. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> TeamName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled or the name is null, empty or whitespace, Execute
            // returns without touching Success.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(this.TeamName.Get(context)))
            {
                try
                {
                    // Any bound value that is not a ConnectionToken becomes null here and takes
                    // the not-connected branch instead of throwing.
                    ConnectionToken connectionToken = (this.ConnectionToken.Get(context) as ConnectionToken);

                    Connector connector = new Connector(connectionToken);

                    if (connectionToken != null)
                    {
                        string teamName = this.TeamName.Get(context);

                        string bookmarkId = this.CreateBookmark(context);

                        // The delegate has its own catch, so Graph failures inside it only set
                        // Success to false and never reach the StopOnError handling below.
                        this.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                string teamId;

                                IMSTeams teamsMgmt = new MSTeam(connectionToken);

                                Guid isGuid = new Guid();

                                if (Guid.TryParse(teamName, out isGuid)) teamId = teamName;
                                else
                                {
                                    // Quotes are doubled to escape them inside the OData string
                                    // literal before percent-encoding, so Bob's Team becomes
                                    // Bob''s Team. The filter keeps only groups provisioned as
                                    // Teams, and $select asks for just the id.
                                    string uri = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + Uri.EscapeDataString(teamName.Replace("'", "''")) + "')&$select=id";

                                    dynamic responseValues = JsonConvert.DeserializeObject<dynamic>(teamsMgmt.GetTeamsIdAsJson(uri, teamName).Result);

                                    JArray teamIds = responseValues.value;

                                    if (teamIds.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }

                                    // When no group matches, the value array is empty, indexing it
                                    // throws, and the catch reports the failure.
                                    teamId = teamIds[0]["id"].ToString();
                                }

                                string startMeetingUri = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/archive";

                                // .Result blocks until the request completes. If the task faults
                                // it rethrows here, so the lines below run only after the call has
                                // returned.
                                var success = teamsMgmt.UnarchiveTeam(startMeetingUri).Result;

                                this.BookmarkSetValue(bookmarkId, this.Success, true);

                                // This success message is tracked whatever TrackOutputs says,
                                // whereas the failure message below needs TrackOutputs set to Yes.
                                this.BookmarkTrackData(bookmarkId, "Team " + teamName + " was successfully archived!");
                            }
                            catch (Exception ex)
                            {
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    this.BookmarkTrackData(bookmarkId, "Couldn't archive Team " + teamName + " sucessfully. | Exception -> " + ex.Message);
                                }

                                this.BookmarkSetValue(bookmarkId, this.Success, false);
                            }
                            finally
                            {
                                this.ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex1)
                {
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Error", "Could not delete the Team. Please check your input parameters!", context);
                    }

                    // Only errors raised before the delegate is handed off end up here. With
                    // StopOnError set to Yes they go to the base ThrowException; otherwise they
                    // are dropped after optional tracking.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.ThrowException(context, ex1, "Execute");
                    }
                }
            }
        }
    }
}
